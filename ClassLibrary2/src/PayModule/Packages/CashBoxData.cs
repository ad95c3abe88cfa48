/*
 * Parses a raw byte block into fifteen cash box entries and renders them as a tab-separated text
 * table. FromData reads each entry from a fixed 32-byte record. For entries flagged as cash box or
 * escrow, it also reads a ten-row detail table further into the buffer, at a position chosen by
 * the entry's index byte. ToString prints every entry and, only for cash box entries, the detail
 * rows whose denomination is above zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PayModule.Packages
{
    public class CashBoxData
    {
        public CashBoxData()
        {
        }

        public List<CashBoxDataItem> Items = new List<CashBoxDataItem>();

        public override string ToString()
        {
            var result = $"CashBox:\t Name\t\tValue\tCount \r\n";
            foreach (var item in Items)
            {
                result += $"\t {item.Name.PadRight(12,' ')}\t {item.Value}\t {item.Count}\r\n";
                if (item.CashBox)
                {
                    // Escrow-only entries get a filled DetailTable from FromData, but their rows
                    // are not printed here.
                    foreach (var d in item.DetailTable.Where(f=>f.Denom>0))
                    {
                        result += $"\t\t\t\tRészletező: {d.Denom}: {d.Count}\r\n";
                    }
                }
            }

            return result;
        }

        public class DetailItem
        {
            public decimal Denom { get; set; }

            public uint Count { get; set; }
        }

        public class CashBoxDataItem
        {
            public CashBoxDataItem()
            {
            }

            public decimal Value { get; set; }
            public ushort Count { get; set; }
            public string Name { get; set; }

            public List<CashBoxData.DetailItem> DetailTable { get; set; } = new List<CashBoxData.DetailItem>();
            public byte DetailIdx { get; set; }

            public bool CashBox { get; set; }
            public bool Escrow { get; set; }
        }

        /// <summary>
        /// The buffer must hold 480 bytes of records (15 times 32) plus every detail table an entry
        /// points to, or BitConverter throws. Multi-byte fields are read in the machine's byte
        /// order.
        /// </summary>
        public static CashBoxData FromData(List<byte> ds)
        {
            var result = new CashBoxData();
            byte[] ba = ds.ToArray();
            
            for (int i = 0; i < 15; i++)
            {
                var item = new CashBoxDataItem();
                int startIdx = i * 32;
                // Amounts are stored as whole hundredths, so a raw 50000 becomes 500.00.
                item.Value = (decimal)(BitConverter.ToUInt32(ba, startIdx))/100;
                item.Count = BitConverter.ToUInt16(ba, startIdx + 4);
                var b = ba[startIdx + 16];
                // Byte 16 of the record carries both flags: mask 32 sets CashBox and mask 64 sets
                // Escrow, and either or both may be on.
                item.CashBox = ((b & 0b0100000) > 0);
                item.Escrow = ((b & 0b1000000) > 0);

                item.DetailIdx = ba[startIdx + 19];

                var latin1 = System.Text.Encoding.GetEncoding("ISO-8859-1");
                // The name is 12 Latin-1 bytes starting at offset 20, with NUL padding and
                // surrounding spaces removed.
                item.Name = latin1.GetString(ba, startIdx + 20, 12).Trim('\0').Trim();

                if (item.Escrow || item.CashBox)
                {
                    // For DetailIdx 2 the table starts at 760 and its ten 8-byte rows sit at 760,
                    // 768, ..., 832, each holding an amount in hundredths and then a 4-byte count.
                    var tableStart = 600 + (item.DetailIdx * 80);
                    for (int j = 0; j < 10; j++)
                    {
                        var entryStart = tableStart + j * 8;
                        var detail = new DetailItem();
                        detail.Denom = (decimal)(BitConverter.ToUInt32(ba, entryStart))/100;
                        detail.Count = BitConverter.ToUInt32(ba, entryStart + 4);
                        item.DetailTable.Add(detail);
                    }
                }

                result.Items.Add(item);
            }

            return result;
        }
    }
}
