/*
 * Prints a cash-removal slip from a cash table and a transaction. Print stores both inputs in
 * fields, creates two Tahoma fonts and starts a PrintDocument whose PrintPage handler reads those
 * fields, so the handler works only while Print is running. The fonts are disposed once printing
 * returns. The handler lists every table row that is not a change row and totals it. Rows whose
 * name has "Ft" after the first character are not listed and are totalled separately. It then adds
 * the date, the transaction ID and the closing lines.
 */
using ClassLibrary2.Repositories;
using PayModule.WCF.Models;
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace PrinterLib
{
    /// <summary>
    /// Pénz kiürítésű számlát nyomtat ki
    /// </summary>
    public class PrintEmpty
    {
        /// <summary>
        /// Betű forma
        /// </summary>
        Font printFont;
        /// <summary>
        /// Betű forma margóval
        /// </summary>
        Font printFontMargin;
        /// <summary>
        /// Pénz tábla
        /// </summary>
        GetCashTableResponse table;
        /// <summary>
        /// Kiürítés
        /// </summary>
        Transactions transaction;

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

        public PrintEmpty()
        {

        }

        /// <summary>
        /// Nyomtat
        /// </summary>
        /// <param name="table">Pénz tábla</param>
        /// <param name="transaction">Kiürítés</param>
        public void Print(GetCashTableResponse table, Transactions transaction)
        {
            // pd_PrintPage reads table and transaction, so both must be set before pd.Print()
            // raises the page event.
            this.table = table;
            this.transaction = transaction;
            try
            {
                // printFont draws the text, while the 12-point printFontMargin only measures row
                // height, which leaves a gap under each 10-point line.
                printFont = new Font("Tahoma", 10); //new Font can be different
                printFontMargin = new Font("Tahoma", 12); //new Font can be different

                using (PrintDocument pd = new PrintDocument())
                {
                    pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                    // Print() returns only after the page handler has run, so the fonts disposed
                    // in the finally block are still usable while drawing.
                    pd.Print();
                }
            }
            finally
            {
                // The null-conditional call keeps the finally block from throwing when a Font
                // constructor failed before its field was assigned.
                printFont?.Dispose();
                printFontMargin?.Dispose();
            }
        }

        /// <summary>
        /// Nyomtat
        /// </summary>
        /// <param name="sender">Küldő</param>
        /// <param name="ev">Nyomtatás</param>
        private void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {
            linesPerPage = ev.MarginBounds.Height / printFontMargin.GetHeight(ev.Graphics);
            count = 0;

            // Each row sits at topMargin + count × 12-point height, and count starts from 0 on
            // every page.
            yPos = topMargin + count * printFontMargin.GetHeight(ev.Graphics);
            ev.Graphics.DrawString("----------Kivett pénzkészlet-----------", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;

            yPos = topMargin + count * printFontMargin.GetHeight(ev.Graphics);
            ev.Graphics.DrawString("\t Neve\t\tÉrtéke\tDarab \r\n", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;

            // sum totals the listed rows and sum2 the skipped ones, each as Value × Count with
            // both cast to int before multiplying.
            int sum = 0;
            int sum2 = 0;
            foreach (var item in table.Data)
            {
                // IndexOf returns -1 when "Ft" is absent and 0 when the name starts with it, so
                // both of those rows are printed. For example, a row named "500 Ft" with Value 500
                // and Count 4 is not printed and adds 2000 to sum2. A null Name throws here.
                if (item.Name.IndexOf("Ft") > 0)
                {
                    sum2 = sum2 + ((int)item.Value * (int)item.Count);
                    continue;
                }
                yPos = topMargin + count * printFontMargin.GetHeight(ev.Graphics);
                // PadRight(12) pads shorter names to 12 characters and leaves longer names as they
                // are.
                ev.Graphics.DrawString($"\t {item.Name.PadRight(12, ' ')}\t ({item.Value}):\t {item.Count}\r\n", printFont, Brushes.Black, leftMargin,
                     yPos, new StringFormat());
                count++;

                sum = sum + ((int)item.Value * (int)item.Count);
            }
            yPos = topMargin + count * printFontMargin.GetHeight(ev.Graphics);
            // With the two header rows at counts 0 and 1 and three listed items, this total lands
            // at count 5.
            ev.Graphics.DrawString($"Összesen kivett pénzkészlet: {sum}", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;
            yPos = topMargin + count * printFontMargin.GetHeight(ev.Graphics);
            ev.Graphics.DrawString($"Összesen váltópénz a gépben: {sum2}", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;
            yPos = topMargin + count * printFontMargin.GetHeight(ev.Graphics);
            ev.Graphics.DrawString("Dátum: " + transaction.Start.ToString("yyyy-MM-dd HH:mm:ss"), printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;
            yPos = topMargin + count * printFontMargin.GetHeight(ev.Graphics);
            ev.Graphics.DrawString($"Ürítési szám: {transaction.ID}", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;
            yPos = topMargin + count * printFontMargin.GetHeight(ev.Graphics);
            ev.Graphics.DrawString("----------ÜRÍTÉS VÉGE-----------", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;
            yPos = topMargin + count * printFontMargin.GetHeight(ev.Graphics);
            ev.Graphics.DrawString(" ", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;
            yPos = topMargin + count * printFontMargin.GetHeight(ev.Graphics);
            ev.Graphics.DrawString(" ", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;


            if (line != null)
                ev.HasMorePages = true;
            else
                ev.HasMorePages = false;

        }
    }
}
