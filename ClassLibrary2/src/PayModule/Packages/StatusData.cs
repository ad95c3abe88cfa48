/*
 * Holds one status snapshot: an input byte, the current pay task, and four money amounts. ToString
 * turns the snapshot into one line for logging.
 */
namespace PayModule.Packages
{
    public class StatusData
    {
        /// <summary>
        /// Values run from 0 to 18. In ToString a known value prints by name, so 1 shows as
        /// "PTask:[Payin]", while a value outside the list prints as its number.
        /// </summary>
        public enum PayTaskEnum
        {
            Idle = 0,
            Payin = 1,
            PayOut = 2,
            Error = 3,
            NoteFill = 4,
            PayinEnd = 5,
            PayInCancelReturn = 6,
            PayOutCancel = 7,
            PayInWait = 8,
            PayInStore = 9,
            PayInReturn = 10,
            PayInPayOut = 11,
            PayInCancelStore = 12,
            FloatNote = 13,
            HopperEmpty = 14,

            Error_wait = 15,
            PayInCancel = 16,
            MDB_Escrow = 17,
            Init = 18
        }

        public byte Input { get; set; }

        public PayTaskEnum PayTask { get; set; }

        public decimal Fee { get; set; }

        public decimal Paid { get; set; }

        public decimal NeedPayOut { get; set; }

        public decimal PaidOut { get; set; }

        public override string ToString()
        {
            return $"Inp:{Input} PTask:[{PayTask}]  Fee:{Fee} Paid:{Paid}  NeedPayOut:{NeedPayOut} PaidOut:{PaidOut}";
        }
    }
}
