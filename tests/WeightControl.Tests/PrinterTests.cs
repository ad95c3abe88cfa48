/*
 * Prints tickets, invoices and cash-box slips through PrinterLib and asserts on the text that
 * pdftotext extracts from the resulting PDF. Each test goes through PrintAndRead, which clears the
 * PDF folder, runs the print, waits for a single PDF and re-reads it until its text is complete.
 * Tare supplies the shared measurement, and the slip tests print a second time with a crop to
 * check where the heading lands.
 */
using ClassLibrary2.Repositories;
using PayModule.WCF.Models;
using PrinterLib;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace WeightControl.Tests
{
    /// <summary>
    /// Prints on the default printer, CUPS with cups-pdf, and reads the PDF's text back.
    /// </summary>
    public class PrinterTests
    {
        private static readonly string pdfFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

        /// <summary>
        /// pdftotext's crop to the page's top 100 points: a slip printed again on the same
        /// instance must start there too.
        /// </summary>
        private const string TopOfThePage = "-W 600 -H 100";

        /// <summary>
        /// Options go before the file name on pdftotext's command line, so they can carry crop
        /// flags such as TopOfThePage.
        /// </summary>
        private static string PrintAndRead(Action print, string options = "")
        {
            Directory.CreateDirectory(pdfFolder);
            // Old PDFs are removed so that Single below sees only this print's file.
            foreach (string old in Directory.GetFiles(pdfFolder, "*.pdf")) File.Delete(old);

            print();

            // Waits up to 300 × 100 ms, about 30 seconds; if no PDF appears by then, Single
            // throws.
            for (int i = 0; i < 300 && Directory.GetFiles(pdfFolder, "*.pdf").Length == 0; i++) Thread.Sleep(100);
            string pdf = Directory.GetFiles(pdfFolder, "*.pdf").Single();
            string text = "";
            // pdftotext ends each page with a form feed, so output without one means the PDF is
            // still being written; after 50 tries the last output is returned anyway.
            for (int i = 0; i < 50 && !text.Contains("\f"); i++)
            {
                Thread.Sleep(200);
                Process pdftotext = Process.Start(new ProcessStartInfo("pdftotext", $"{options} \"{pdf}\" -") { RedirectStandardOutput = true, UseShellExecute = false });
                text = pdftotext.StandardOutput.ReadToEnd();
                pdftotext.WaitForExit();
            }
            return text;
        }

        /// <summary>
        /// Its Weight of 7200 is printed as the tare when Previous is set and as the gross weight
        /// otherwise.
        /// </summary>
        private static Measurements Tare()
        {
            return new Measurements
            {
                Weight = 7200, LicencePlate = "ABC123", LicencePlateRear = "ABC124", Datetime = new DateTime(2026, 12, 13, 11, 30, 0),
                Password = "12ab3c4", No = "2026/A/1000001", BillingName = "Minta Bt.", BillingAddress = "1111 Budapest, Fo utca 1.", TaxNumber = "12345678-1-42",
            };
        }

        [Fact]
        public void InvoiceForCashWithAnEarlierMeasurement()
        {
            Measurements tare = Tare();
            // The earlier measurement gives the gross weight: 18400 − 7200 = 11200 net, as
            // asserted below.
            tare.Previous = new Measurements { Weight = 18400, Datetime = new DateTime(2026, 12, 13, 10, 15, 0) };

            string text = PrintAndRead(() => new PrintInvoice().Print(new Transactions(), tare,
                new List<Axes> { new Axes { Name = "1", Value = 3600 } }, new List<Axes> { new Axes { Name = "1", Value = 6200 } }));

            Assert.Contains("számlaszám: 2026/A/1000001", text);
            Assert.Contains("Minta Bt.\n1111 Budapest, Fo utca 1.\nAdószám: 12345678-1-42", text);
            Assert.Contains("Bruttó súly:18400 Kg\nBruttó tengely1 súly:6200 Kg", text);
            Assert.Contains("Tara súly:7200kg\nTara tengely1 súly:3600 Kg", text);
            Assert.Contains("Nettó súly:11200kg", text);
            Assert.Contains("Mérlegjegy száma:12ab3c4", text);
        }

        [Fact]
        public void TicketWithCardAndWithoutAnEarlierMeasurement()
        {
            // Without Previous, the 7200 weight and the one 3600 axle are printed as gross, and no
            // tare or net lines appear.
            string text = PrintAndRead(() => new PrintInvoice().Print(new Transactions { PayerCardNumber = "C-1" }, Tare(),
                new List<Axes> { new Axes { Name = "1", Value = 3600 } }, null));

            Assert.DoesNotContain("számlaszám", text);
            Assert.Contains("Bruttó súly:7200kg\nBruttó tengely1 súly:3600 Kg", text);
            Assert.DoesNotContain("Tara", text);
            Assert.DoesNotContain("Nettó", text);
            Assert.Contains("Mérlegjegy száma:12ab3c4", text);
        }

        [Fact]
        public void EmptySlipListsTheCashAndTheChangeLeft()
        {
            GetCashTableResponse table = new GetCashTableResponse();
            // Value × Count gives 4000, 12000, 5000 and 500; the expected 16500 withdrawn is every
            // row except the Hopper one, whose 5000 is the change left in the machine.
            table.Data.Add(new CashDataRow { Name = "Érme végtár", Value = 100, Count = 40 });
            table.Data.Add(new CashDataRow { Name = "Bankjegy", Value = 1000, Count = 12 });
            table.Data.Add(new CashDataRow { Name = "Hopper 200 Ft", Value = 200, Count = 25 });
            table.Data.Add(new CashDataRow { Name = "Ft tartalék", Value = 50, Count = 10 });

            PrintEmpty slip = new PrintEmpty();
            Transactions empty = new Transactions { ID = 42, Start = new DateTime(2026, 12, 13, 10, 15, 0) };
            string text = PrintAndRead(() => slip.Print(table, empty));

            Assert.Contains("Érme végtár", text);
            Assert.DoesNotContain("Hopper", text);
            Assert.Contains("Összesen kivett pénzkészlet: 16500", text);
            Assert.Contains("Összesen váltópénz a gépben: 5000", text);
            Assert.Contains("Dátum: 2026-12-13 10:15:00", text);
            Assert.Contains("Ürítési szám: 42", text);
            // Prints again with the same slip object and reads only the page top, so state kept
            // from the first print must not push the heading down.
            Assert.Contains("Kivett pénzkészlet", PrintAndRead(() => slip.Print(table, empty), TopOfThePage));
        }

        [Fact]
        public void FillUpSlipGivesTheAmount()
        {
            PrintFillUp slip = new PrintFillUp();
            Transactions fillUp = new Transactions { ID = 43, PayedIn = 20000, Start = new DateTime(2026, 12, 13, 10, 15, 0) };
            string text = PrintAndRead(() => slip.Print(fillUp));

            Assert.Contains("Összesen feltöltött pénzkészlet: 20000 Ft", text);
            Assert.Contains("Dátum: 2026-12-13 10:15:00", text);
            Assert.Contains("Feltöltési szám: 43", text);
            Assert.Contains("Feltöltött pénzkészlet", PrintAndRead(() => slip.Print(fillUp), TopOfThePage));
        }
    }
}
