/*
 * A payment or cash-box session with start and end times, amounts paid in and back, change, status
 * and type; MeasurementService creates it in START and later copies updates onto it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace ClassLibrary2.Repositories
{
    public enum TransactionStatus
    {
        START, END, CANCEL
    }

    public enum TransactionTypes
    {
        PAY_WITH_CASH, PAY_WITH_CARD, EMPTY_CBOX, FILL_UP_CBOX
    }

    public class Transactions
    {
        public int ID { set; get; }

        public DateTime Start { set; get; }

        public DateTime? End { set; get; }

        public decimal? PayedIn { set; get; }

        public decimal? PayedBack { set; get; }

        public TransactionStatus Status { set; get; }

        public string PayerCardNumber { set; get; }

        public decimal? Change { set; get; }

        /// <summary>
        /// Nullable, though GetNewTransaction sets it on every transaction it creates.
        /// </summary>
        public TransactionTypes? Type { set; get; }

        public virtual Measurements Measurements { set; get; }
    }
}
