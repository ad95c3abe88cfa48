/*
 * One weighing record: weight, front and rear plates, billing details, a serial number and a
 * password set by MeasurementService, plus its transaction, axles and an optional link to an
 * earlier measurement.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace ClassLibrary2.Repositories
{
    public class Measurements
    {
        public Measurements()
        {
            Axes = new HashSet<Axes>();
        }

        public int Id { set; get; }

        public int Weight { set; get; }
        public string LicencePlate { set; get; }
        public string ProductName { set; get; }
        public string BillingName { set; get; }
        public string BillingAddress { set; get; }
        public string TaxNumber { set; get; }
        public DateTime Datetime { set; get; }
        public string Password { set; get; }
        /// <summary>
        /// Stays null unless the transaction had money paid in, when SaveMeasurementData assigns a
        /// yearly serial.
        /// </summary>
        public string No { set; get; }
        public string LicencePlateRear { set; get; }

        public virtual Transactions Transactions { set; get; }
        /// <summary>
        /// SaveCollectedData sets this to the measurement whose Password matches the one supplied.
        /// </summary>
        public virtual Measurements Previous { set; get; }
        public virtual ICollection<Axes> Axes { set; get; }
    }
}
