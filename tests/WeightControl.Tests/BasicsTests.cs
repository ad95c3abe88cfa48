/*
 * Checks helpers that need no devices: the logger's time-named file, two CashBoxData classes
 * decoding one hand-built byte dump to the same listing, XML save and reload of a StatusData
 * packet, and the packets' ToString text.
 */
using ClassLibrary2;
using PayModule.Packages;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace WeightControl.Tests
{
    public class BasicsTests
    {
        [Fact]
        public void LogToFileWritesIntoAFileNamedByTheTime()
        {
            // The file name carries the second of writing, so the test tries the three seconds
            // from one before the call onward; Single fails if none or several of them exist.
            DateTime before = DateTime.Now.AddSeconds(-1);
            Logger.LogToFile("Hiba a lecsukáskor");

            string file = Enumerable.Range(0, 3).Select(s => before.AddSeconds(s).ToString("yyyyMMddHHmmss") + "log.txt").Single(File.Exists);
            Assert.Equal("Hiba a lecsukáskor", File.ReadAllText(file));
            File.Delete(file);
        }

        private static List<byte> CashBoxDump()
        {
            byte[] dump = new byte[600 + 2 * 80];
            void Put(int offset, byte[] bytes) => bytes.CopyTo(dump, offset);

            // The item at offset 0 holds 10000 and 7 and the one at 32 holds 100000 and 12; the
            // assertions expect them listed with values 100 and 1000 and counts 7 and 12.
            Put(0, BitConverter.GetBytes(10000u));
            Put(4, BitConverter.GetBytes((ushort)7));
            dump[16] = 0b0100000;
            dump[19] = 1;
            Put(20, System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes("Érme"));
            // Detail pairs at 680 for the first item: 5000 with 3 and 20000 with 9, expected as
            // denominations 50 and 200.
            Put(600 + 80, BitConverter.GetBytes(5000u));
            Put(600 + 80 + 4, BitConverter.GetBytes(3u));
            Put(600 + 80 + 8, BitConverter.GetBytes(20000u));
            Put(600 + 80 + 12, BitConverter.GetBytes(9u));

            Put(32, BitConverter.GetBytes(100000u));
            Put(36, BitConverter.GetBytes((ushort)12));
            Put(52, System.Text.Encoding.ASCII.GetBytes("Bankjegy"));
            return dump.ToList();
        }

        [Fact]
        public void CashBoxDataDecodesTheDumpAndListsIt()
        {
            PayModule.Packages.CashBoxData data = PayModule.Packages.CashBoxData.FromData(CashBoxDump());

            Assert.Equal(15, data.Items.Count);
            Assert.True(data.Items[0].CashBox);
            Assert.Equal(new[] { 50m, 200m }, data.Items[0].DetailTable.Take(2).Select(d => d.Denom));
            Assert.Empty(data.Items[1].DetailTable);
            string text = data.ToString();
            Assert.StartsWith("CashBox:\t Name\t\tValue\tCount \r\n"
                + "\t Érme        \t 100\t 7\r\n\t\t\t\tRészletező: 50: 3\r\n\t\t\t\tRészletező: 200: 9\r\n"
                + "\t Bankjegy    \t 1000\t 12\r\n", text);
            // The zero-filled rest of the detail area must not be listed.
            Assert.DoesNotContain("Részletező: 0:", text);
            // The class in the other namespace must give identical text for the same dump.
            Assert.Equal(text, WeightControlApplication.Services.CashBoxData.FromData(CashBoxDump()).ToString());
        }

        [Fact]
        public void SaveToXmlThenDeserializeGivesTheObjectBack()
        {
            StatusData status = new StatusData { Input = 3, PayTask = StatusData.PayTaskEnum.PayinEnd, Fee = 1200, Paid = 2000, NeedPayOut = 800, PaidOut = 800 };

            status.SaveToXml("status.xml");

            Assert.Equal(status.ToString(), ModelExt.Deserialize(typeof(StatusData), "status.xml").ToString());
            // A missing file is expected to give null rather than an exception.
            Assert.Null(ModelExt.Deserialize(typeof(StatusData), "missing.xml"));
        }

        [Fact]
        public void PacketsGiveTheirText()
        {
            StatusData status = new StatusData { Input = 3, PayTask = StatusData.PayTaskEnum.PayinEnd, Fee = 1200, Paid = 2000, NeedPayOut = 800, PaidOut = 800 };

            Assert.Equal("Inp:3 PTask:[PayinEnd]  Fee:1200 Paid:2000  NeedPayOut:800 PaidOut:800", status.ToString());
            Assert.Equal("Code: 5", new StartPayInData { Code = 5 }.ToString());
        }
    }
}
