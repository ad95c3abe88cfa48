/*
 * Prints a weighing ticket, preceded by a simplified invoice block when the transaction has no
 * payer card number. Print stores the transaction, the measurement and both axle lists in fields,
 * then creates a regular 10-point and a bold 14-point font. It starts a PrintDocument whose page
 * handler passes the drawing to AttachInvoice, and disposes the fonts once printing returns.
 * AttachInvoice moves yPos down by the height of the font just used before drawing each row. With
 * a Previous measurement it prints gross, tare and net weights; without one it prints the current
 * weight as gross only.
 */
using ClassLibrary2.Repositories;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace PrinterLib
{
    /// <summary>
    /// Kimenő számlát nyomtat
    /// </summary>
    public class PrintInvoice
    {
        /// <summary>
        /// Betű
        /// </summary>
        Font printFont;
        /// <summary>
        /// Vastag betű
        /// </summary>
        Font bolderPrintFont;
        /// <summary>
        /// Jelenlegi ügylet
        /// </summary>
        Transactions actualTransaction;
        /// <summary>
        /// Jelenlegi mérés
        /// </summary>
        Measurements actualMeasurement;
        /// <summary>
        /// Jelenlegi mérés tengelyei
        /// </summary>
        List<Axes> actualAxes;
        /// <summary>
        /// Előző mérés tengelyei
        /// </summary>
        List<Axes> previousAxes;

        #region változók
        /// <summary>
        /// Betűk
        /// </summary>
        float linesPerPage = 0;
        /// <summary>
        /// Y pozíció
        /// </summary>
        float yPos = 0;
        /// <summary>
        /// Y pozíció
        /// </summary>
        float yPos1 = 0;
        /// <summary>
        /// Y pozíció
        /// </summary>
        float yPos2 = 0;
        /// <summary>
        /// Sor
        /// </summary>
        int count = 0;
        /// <summary>
        /// Margó
        /// </summary>
        float leftMargin = 5;
        /// <summary>
        /// Margó
        /// </summary>
        float topMargin = 0;
        /// <summary>
        /// Sor
        /// </summary>
        String line = null;
        #endregion

        public PrintInvoice()
        {

        }

        /// <summary>
        /// Nyomtatás
        /// </summary>
        /// <param name="actualTransaction">Jelenlegi ügylet</param>
        /// <param name="actualMeasurement">Jelenlegi mérés</param>
        /// <param name="actualAxes">Jelenlegi mérés tengelyei</param>
        /// <param name="previousAxes">Előző mérés tengelyei</param>
        public void Print(Transactions actualTransaction, Measurements actualMeasurement, List<Axes> actualAxes, List<Axes> previousAxes)
        {
            // AttachInvoice reads all four fields during pd.Print(), so they are set first.
            // previousAxes is read only when actualMeasurement.Previous is non-null, but
            // actualAxes is read on both paths, so a null actualAxes throws on either one.
            this.actualMeasurement = actualMeasurement;
            this.actualTransaction = actualTransaction;
            this.actualAxes = actualAxes;
            this.previousAxes = previousAxes;
            try
            {
                // The bold font is used only for the two section headings. Because its line is
                // taller, the row after each heading advances by the bold height instead of the
                // regular one.
                printFont = new Font("Tahoma", 10); //new Font can be different
                bolderPrintFont = new Font("Tahoma", 14, FontStyle.Bold);

                using (PrintDocument pd = new PrintDocument())
                {
                    pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                    // Print() returns only after the page handler has finished, so the fonts are
                    // still alive while AttachInvoice draws.
                    pd.Print();
                }
            }
            finally
            {
                // The null-conditional call keeps the finally block from throwing when a Font
                // constructor failed before its field was assigned.
                printFont?.Dispose();
                bolderPrintFont?.Dispose();
            }
        }

        /// <summary>
        /// Nyomtat
        /// </summary>
        /// <param name="sender">Küldő</param>
        /// <param name="ev">Nyomtatás</param>
        private void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {
            linesPerPage = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);
            linesPerPage = 360;
            // AttachInvoice resets yPos to topMargin on entry, so each page is laid out from the
            // top and no position carries over from an earlier call.
            AttachInvoice(ev);

            if (line != null)
                ev.HasMorePages = true;
            else
                ev.HasMorePages = false;
        }

        /// <summary>
        /// Számla csatolása
        /// </summary>
        /// <param name="ev">Nyomtatás</param>
        private void AttachInvoice(PrintPageEventArgs ev)
        {
            // yPos advances before the first row as well, so text starts one regular line below
            // topMargin. If a regular line is 16 units high, the first seller row sits at 16 and
            // the sixth at 96.
            yPos = topMargin;
            yPos += printFont.GetHeight(ev.Graphics);
            ev.Graphics.DrawString("Eladó: Minta Kft.", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            yPos += printFont.GetHeight(ev.Graphics);
            ev.Graphics.DrawString($"Cégjegyzékszám: 00-00-000000", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            yPos += printFont.GetHeight(ev.Graphics);
            ev.Graphics.DrawString($"Adószám: 00000000-0-00", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            yPos += printFont.GetHeight(ev.Graphics);
            ev.Graphics.DrawString($"SzékhelyMinta utca 1", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            yPos += printFont.GetHeight(ev.Graphics);
            ev.Graphics.DrawString($"1234 Mintaváros, \"MINTA\"", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            yPos += printFont.GetHeight(ev.Graphics);
            ev.Graphics.DrawString($"Telephely 1.A.ép", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            // A null PayerCardNumber selects the invoice block with buyer data. Otherwise, three
            // empty rows only push the weighing ticket down three lines.
            if (actualTransaction.PayerCardNumber == null)
            {
                yPos += printFont.GetHeight(ev.Graphics);
                // yPos advanced by a regular height above this heading, then by the bold height
                // below it, so the invoice number starts clear of the taller text.
                ev.Graphics.DrawString("--Egyszerűsített számla--", bolderPrintFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += bolderPrintFont.GetHeight(ev.Graphics);
                // The invoice number, the buyer name, address and tax number, and the date come
                // from the measurement. The quantity, unit price, VAT and total rows below are
                // fixed text.
                ev.Graphics.DrawString("számlaszám: " + actualMeasurement.No, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("Vevő:", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString(actualMeasurement.BillingName, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString(actualMeasurement.BillingAddress, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("Adószám: " + actualMeasurement.TaxNumber, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("----------------------------------------", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("Mennyiség * Egységár", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("Megnevezés:", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);

                ev.Graphics.DrawString("----------------------------------------", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("Ipari mérlegelés", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("1.000db      1 200 Ft/Db", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("----------------------------------------", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("Áfa tartalom 21,26%", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("----------------------------------------", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("Összesen:     1 200 Ft", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                // Concatenation uses DateTime's default ToString, so this date follows the current
                // culture, unlike the fixed "yyyy-MM-dd HH:mm" format used in the weighing
                // section.
                ev.Graphics.DrawString("Dátum: " + actualMeasurement.Datetime, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            }
            else
            {
                yPos += printFont.GetHeight(ev.Graphics);
                // An empty string draws nothing, so each of these rows only moves yPos down by one
                // regular line.
                ev.Graphics.DrawString("", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            }
            yPos += printFont.GetHeight(ev.Graphics);
            // The weighing-ticket heading is printed on both payment paths, directly below either
            // the invoice block or the three blank rows.
            ev.Graphics.DrawString("----------Mérlegjegy---------", bolderPrintFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            yPos += bolderPrintFont.GetHeight(ev.Graphics);
            ev.Graphics.DrawString("Jármű rendszáma:" + actualMeasurement.LicencePlate, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            yPos += printFont.GetHeight(ev.Graphics);
            ev.Graphics.DrawString("Jármű hátsó rendszáma:" + actualMeasurement.LicencePlateRear, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());

            // A non-null Previous means two weighings: Previous gives the gross weight with
            // previousAxes, the current measurement gives the tare with actualAxes, and net is
            // gross minus tare. Otherwise the current measurement alone is shown as gross.
            if (actualMeasurement.Previous != null) //ha van Tara
            {
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("Bruttó súly:" + actualMeasurement.Previous.Weight + " Kg", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                // The Count test only skips an empty loop; a null list still throws here when
                // Count is read.
                if (previousAxes.Count > 0)
                {
                    foreach (var axle in previousAxes)
                    {
                        yPos += printFont.GetHeight(ev.Graphics);
                        // axle.Name is appended right after the label with no space, so Name "1"
                        // and Value 5200 print "Bruttó tengely1 súly:5200 Kg".
                        ev.Graphics.DrawString("Bruttó tengely" + axle.Name + " súly:" + axle.Value + " Kg", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                    }
                }
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("Bruttó mérés dátuma: ", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                // Both dates in this section use the fixed "yyyy-MM-dd HH:mm" format, so seconds
                // are dropped.
                ev.Graphics.DrawString(actualMeasurement.Previous.Datetime.ToString("yyyy-MM-dd HH:mm"), printFont, Brushes.Black, leftMargin, yPos, new StringFormat());

                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("Tara mérés:", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("Tara súly:" + actualMeasurement.Weight + "kg", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                // The tare axle rows come from actualAxes, the same list that the single-weighing
                // branch below labels as gross.
                if (actualAxes.Count > 0)
                {
                    foreach (var axle in actualAxes)
                    {
                        yPos += printFont.GetHeight(ev.Graphics);
                        ev.Graphics.DrawString("Tara tengely" + axle.Name + " súly:" + axle.Value + " Kg", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                    }
                }
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("Tara mérés dátuma: ", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString(actualMeasurement.Datetime.ToString("yyyy-MM-dd HH:mm"), printFont, Brushes.Black, leftMargin, yPos, new StringFormat());

                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("----------Nettó súly---------", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                // Net weight is Previous.Weight minus Weight: a gross of 18000 and a tare of 7500
                // print "Nettó súly:10500kg".
                ev.Graphics.DrawString("Nettó súly:" + (actualMeasurement.Previous.Weight - actualMeasurement.Weight) + "kg", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());

            }
            else
            {
                yPos += printFont.GetHeight(ev.Graphics);
                // With no earlier weighing, the current Weight and actualAxes are labelled gross,
                // and no tare or net rows follow.
                ev.Graphics.DrawString("Bruttó súly:" + actualMeasurement.Weight + "kg", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                if (actualAxes.Count > 0)
                {
                    foreach (var axle in actualAxes)
                    {
                        yPos += printFont.GetHeight(ev.Graphics);
                        ev.Graphics.DrawString("Bruttó tengely" + axle.Name + " súly:" + axle.Value + " Kg", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                    }
                }
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("Bruttó mérés dátuma: ", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString(actualMeasurement.Datetime.ToString("yyyy-MM-dd HH:mm"), printFont, Brushes.Black, leftMargin, yPos, new StringFormat());

            }
            yPos += printFont.GetHeight(ev.Graphics);
            // The ticket-number row and the closing text below are printed on both paths, after
            // the weight section.
            ev.Graphics.DrawString("Mérlegjegy száma:" + actualMeasurement.Password, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());

            yPos += printFont.GetHeight(ev.Graphics);
            ev.Graphics.DrawString("", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());

            yPos += printFont.GetHeight(ev.Graphics);
            ev.Graphics.DrawString("SFlowSystem Önkiszolgáló Mérlegrendszer", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            // The PayerCardNumber test from the top is repeated here, so only the invoice variant
            // gets three extra blank rows after the closing line.
            if (actualTransaction.PayerCardNumber == null)
            {
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                yPos += printFont.GetHeight(ev.Graphics);
                ev.Graphics.DrawString("", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            }

            // These two empty rows end every ticket; they draw nothing and only extend the printed
            // area by two regular lines below the last text.
            yPos += printFont.GetHeight(ev.Graphics);
            ev.Graphics.DrawString("", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            yPos += printFont.GetHeight(ev.Graphics);
            ev.Graphics.DrawString("", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());

        }
    }
}
