/*
 * Exercises CardService and MeasurementService on a database that the constructor rebuilds before
 * each test, since xUnit makes a new instance per test. Results are checked through the services,
 * through raw SQL via TestSupport.Query, or by reading rows back with a new
 * WeightControlDbContextContainer, so they must have been saved, not just held in memory.
 */
using ClassLibrary2.Repositories;
using ClassLibrary2.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace WeightControl.Tests
{
    public class DatabaseTests
    {
        public DatabaseTests()
        {
            TestSupport.CreateDatabase();
        }

        [Fact]
        public void UploadCardCreatesTheCardThenAddsToIt()
        {
            // The first upload for an unknown number creates the card and the second adds to it:
            // 500 + 200 = 700, with one credit row per upload. An unknown number gives null.
            CardService.UploadCard("C-1", 500);
            Cards card = CardService.UploadCard("C-1", 200);

            Assert.Equal(700, card.AvailableCredit);
            Assert.Equal(700, CardService.GetCard("C-1").AvailableCredit);
            Assert.Equal(2, TestSupport.Query("SELECT COUNT(*) FROM CardCreditsSet WHERE CardsId = " + card.Id));
            Assert.Null(CardService.GetCard("unknown"));
        }

        [Fact]
        public void CreateCardAndSaveCardStoreTheCard()
        {
            Cards card = CardService.CreateCard("C-2");
            card.AvailableCredit = 300;
            CardService.SaveCard(card);

            // Saving assigns the database Id, and the credit is read back from storage.
            Assert.True(card.Id > 0);
            Assert.Equal(300, CardService.GetCard("C-2").AvailableCredit);
        }

        [Fact]
        public void SetTransactionStatusStoresPaymentAndLeavesType()
        {
            Transactions transaction = MeasurementService.GetNewTransaction(TransactionTypes.PAY_WITH_CARD);
            Assert.True(transaction.ID > 0);
            Assert.Equal(TransactionStatus.START, transaction.Status);

            transaction.PayedIn = 2000;
            transaction.PayedBack = 800;
            transaction.Change = 800;
            transaction.PayerCardNumber = "C-3";
            transaction.Status = TransactionStatus.END;
            transaction.End = DateTime.Now;
            // The type is changed only to show that SetTransactionStatus leaves it alone: the
            // stored row still says PAY_WITH_CARD while the payment fields and status do change.
            transaction.Type = TransactionTypes.EMPTY_CBOX;
            MeasurementService.SetTransactionStatus(transaction);

            using (WeightControlDbContextContainer context = new WeightControlDbContextContainer())
            {
                Transactions stored = context.Transactions.Single(t => t.ID == transaction.ID);
                Assert.Equal(2000m, stored.PayedIn);
                Assert.Equal(800m, stored.PayedBack);
                Assert.Equal(800m, stored.Change);
                Assert.Equal("C-3", stored.PayerCardNumber);
                Assert.Equal(TransactionStatus.END, stored.Status);
                Assert.NotNull(stored.End);
                Assert.Equal(TransactionTypes.PAY_WITH_CARD, stored.Type);
            }
        }

        [Fact]
        public void SaveMeasurementDataLinksTransactionSavesAxlesAndNumbersPaidOnes()
        {
            Transactions paid = MeasurementService.GetNewTransaction(TransactionTypes.PAY_WITH_CASH);
            paid.PayedIn = 1200;
            // Both measurements on the transaction with money paid in get numbers; the second is
            // expected as year/A/1000001, while the measurement on an unpaid transaction gets
            // none.
            MeasurementService.SaveMeasurementData(paid, 18000, "AAA111", "AAA112", null);
            Measurements second = MeasurementService.SaveMeasurementData(paid, 18400, "ABC123", "ABC124",
                new List<Axes> { new Axes { Name = "1", Value = 6200 }, new Axes { Name = "2", Value = 12200 } });
            Measurements unpaid = MeasurementService.SaveMeasurementData(MeasurementService.GetNewTransaction(TransactionTypes.PAY_WITH_CASH), 7200, "ABC123", "", null);

            Assert.Equal(DateTime.Now.Year + "/A/1000001", second.No);
            Assert.Null(unpaid.No);
            // The password is the measurement Id followed by five lower-case letters or digits,
            // e.g. Id 42 gives 42 then something like k3x9a.
            Assert.Matches("^" + second.Id + "[a-z0-9]{5}$", second.Password);
            Assert.Equal(paid.ID, TestSupport.Query("SELECT Transactions_ID FROM MeasurementsSet WHERE Id = " + second.Id));
            // Axle order from storage is not relied on, so values are sorted; passing null axes
            // saves none.
            Assert.Equal(new[] { 6200, 12200 }, MeasurementService.GetAxes(second.Id).Select(a => a.Value).OrderBy(v => v));
            Assert.Empty(MeasurementService.GetAxes(unpaid.Id));
        }

        [Fact]
        public void SaveCollectedDataStoresBuyerAndLinksPrevious()
        {
            Measurements gross = MeasurementService.SaveMeasurementData(MeasurementService.GetNewTransaction(TransactionTypes.PAY_WITH_CASH), 18400, "ABC123", "", null);
            Measurements tare = MeasurementService.SaveMeasurementData(MeasurementService.GetNewTransaction(TransactionTypes.PAY_WITH_CASH), 7200, "ABC123", "", null);

            // The last argument is the gross measurement's password, which is how the tare one
            // gets linked to it as Previous.
            MeasurementService.SaveCollectedData(tare, "Minta Bt.", "1111 Budapest, Fő utca 1.", "12345678-1-42", "Homok", gross.Password);

            using (WeightControlDbContextContainer context = new WeightControlDbContextContainer())
            {
                // Include loads the Previous navigation so its Id can be read after the query.
                Measurements stored = context.MeasurementsSet.Include("Previous").Single(m => m.Id == tare.Id);
                Assert.Equal("Minta Bt.", stored.BillingName);
                Assert.Equal("1111 Budapest, Fő utca 1.", stored.BillingAddress);
                Assert.Equal("12345678-1-42", stored.TaxNumber);
                Assert.Equal("Homok", stored.ProductName);
                Assert.Equal(gross.Id, stored.Previous.Id);
            }
        }

        [Fact]
        public void SaveLicensePlateSavesTheMeasurementForTheTransaction()
        {
            Transactions transaction = MeasurementService.GetNewTransaction(TransactionTypes.PAY_WITH_CASH);

            Measurements measurement = MeasurementService.SaveLicensePlate("ABC123", transaction);

            Assert.True(measurement.Id > 0);
            // The row is found by plate alone, which works because the rebuilt database holds only
            // this test's measurement.
            Assert.Equal(transaction.ID, TestSupport.Query("SELECT Transactions_ID FROM MeasurementsSet WHERE LicencePlate = 'ABC123'"));
        }
    }
}
