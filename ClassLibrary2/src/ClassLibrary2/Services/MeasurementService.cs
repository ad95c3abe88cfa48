/*
 * Static steps for a weighing session, each opening its own context. GetNewTransaction inserts a
 * START transaction whose database ID later calls use to find the stored row. SetTransactionStatus
 * copies payment fields back onto it. SaveMeasurementData records the weighing with axles, a
 * yearly serial when money was paid in, and a password. SaveCollectedData adds billing details and
 * can link an earlier measurement by its password.
 */
using ClassLibrary2.Repositories;
using ClassLibrary2.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ClassLibrary2.Services
{
    public static class MeasurementService
    {

        public static Measurements SaveLicensePlate(string licensePlate, Transactions transaction)
        {
            using (WeightControlDbContextContainer context = new WeightControlDbContextContainer())
            {
                Measurements meas = new Measurements();
                meas.LicencePlate = licensePlate;
                // Looks the transaction up in this context so the stored row is linked instead of
                // the passed object being inserted; an unknown ID leaves the measurement unlinked.
                meas.Transactions = context.Transactions.FirstOrDefault(t => t.ID == transaction.ID);
                context.MeasurementsSet.Add(meas);
                context.SaveChanges();

                return meas;
            }
        }

        public static Transactions GetNewTransaction(TransactionTypes type)
        {
            using (WeightControlDbContextContainer context = new WeightControlDbContextContainer())
            {
                Transactions transaction = new Transactions();
                transaction.Start = DateTime.Now;
                transaction.Status = TransactionStatus.START;
                transaction.Type = type;

                context.Transactions.Add(transaction);
                context.SaveChanges();

                // SaveChanges fills ID from the database; any value below 1 is rejected with an
                // exception.
                if(transaction?.ID < 1)
                {
                    throw new Exception();
                }

                return transaction;
            }
        }

        /// <summary>
        /// Copies payment fields, status, start and end from a detached transaction onto the stored
        /// row; Type is not copied.
        /// </summary>
        public static void SetTransactionStatus(Transactions transaction)
        {
            using (WeightControlDbContextContainer context = new WeightControlDbContextContainer())
            {
                Transactions trans = context.Transactions.FirstOrDefault(t => t.ID == transaction.ID);

                if (trans != null)
                {
                    trans.PayedBack = transaction.PayedBack;
                    trans.PayedIn = transaction.PayedIn;
                    trans.PayerCardNumber = transaction.PayerCardNumber;
                    trans.Start = transaction.Start;
                    trans.Status = transaction.Status;
                    trans.Change = transaction.Change;
                    trans.End = transaction.End;
                }
                // With an unknown ID nothing is changed, so this save writes nothing.
                context.SaveChanges();
            }
        }

        public static Measurements SaveMeasurementData(Transactions transaction, int weight, 
                                               string licensePlate, string licensePlateRear, 
                                               List<Axes> axes)
        {
            using (WeightControlDbContextContainer context = new WeightControlDbContextContainer())
            {
                Measurements meas = new Measurements();
                // Links the stored transaction rather than the argument; with no match the
                // measurement is saved without one.
                Transactions trans = context.Transactions.FirstOrDefault(t => t.ID == transaction.ID);
                if (trans != null)
                {
                    meas.Transactions = trans;
                }

                meas.Weight = weight;
                meas.Datetime = DateTime.Now;
                meas.LicencePlate = licensePlate;
                meas.LicencePlateRear = licensePlateRear;

                // Only payments above zero get a serial; a null PayedIn compares false and skips
                // it.
                if (transaction.PayedIn > 0)
                {
                    DateTime startD = new DateTime(meas.Datetime.Year, 1, 1);
                    DateTime endD = new DateTime(meas.Datetime.Year + 1, 1, 1);
                    var ms = context.MeasurementsSet.Where(m => m.Datetime >= startD && m.Datetime <= endD && m.No != null).ToList();
                    // The serial is 1000000 plus the number of measurements in the year that
                    // already carry a No; with 2 such rows this one gets 1000002.
                    int no = 1000000 + ms.Count();

                    // Builds the year, then "/A/", then the serial, such as YYYY/A/1000002.
                    meas.No = DateTime.Now.Year.ToString() + "/A/" + no.ToString();
                }

                //axes
                if (axes?.Count() > 0)
                {
                    // Each supplied axle is added to the new measurement, so it is saved with this
                    // measurement's Id as MeasurementsId.
                    foreach (var axle in axes)
                    {
                        meas.Axes.Add(axle);
                    }
                }

                context.MeasurementsSet.Add(meas);
                // The first save assigns meas.Id, which the password needs, so the two saves must
                // stay in this order.
                context.SaveChanges();

                // e.g. Id 42 yields "42" followed by five characters from PasswordGenerator.
                meas.Password = meas.Id + PasswordGenerator.GeneratePassword(true, false, true, false, false, 5);
                context.SaveChanges();

                return meas;
            }
        }

        /// <summary>
        /// Returns the axles stored for the measurement, or an empty list when it has none.
        /// </summary>
        public static List<Axes> GetAxes(int measurementID)
        {
            using (WeightControlDbContextContainer context = new WeightControlDbContextContainer())
            {
                return context.AxesSet.Where(a => a.MeasurementsId == measurementID).ToList();
            }
        }

        public static Measurements SaveCollectedData(Measurements existMeasurement, 
                                                     string buyerName, 
                                                     string buyerAddress, 
                                                     string BuyerTaxNumber,
                                                     string product,
                                                     string previousPassword = null)
        {
            using (WeightControlDbContextContainer context = new WeightControlDbContextContainer())
            {
                // If the Id is not in the database, meas is null and the assignments below throw
                // NullReferenceException.
                var meas = context.MeasurementsSet.FirstOrDefault(m => m.Id == existMeasurement.Id);
                meas.BillingAddress = buyerAddress;
                meas.BillingName = buyerName;
                meas.TaxNumber = BuyerTaxNumber;
                meas.ProductName = product;

                // A blank or missing password leaves Previous unchanged; otherwise the first
                // measurement with that password becomes Previous, or null if none matches.
                if (!string.IsNullOrWhiteSpace(previousPassword))
                {
                    var prevMeas = context.MeasurementsSet.FirstOrDefault(m => m.Password == previousPassword);
                    meas.Previous = prevMeas;
                }

                context.SaveChanges();
                return meas;
            }
        }


    }
}
