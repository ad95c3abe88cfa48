/*
 * Plain record of one payment transaction: its id, start and end times, and a status.
 */
using System;
using PayModule.WCF.Models;
using PayModule.Packages;

namespace StateMachine.Models
{
    public class PayTransaction
    {
        public int ID { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public TransactionStatus Status { get; set; }
    }
}
