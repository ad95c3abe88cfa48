using ClassLibrary2.Repositories;
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace PrinterLib
{
    /// <summary>
    /// Feltöltést jelző számlát nyomtat ki
    /// </summary>
    public class PrintFillUp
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
        /// Feltöltés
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

        public PrintFillUp()
        {

        }

        /// <summary>
        /// Nyomtat
        /// </summary>
        /// <param name="transaction">Feltöltés</param>
        public void Print(Transactions transaction)
        {
            // Print keeps the transaction in a field because pd_PrintPage reads it from there, and
            // pd.Print raises that handler during the call. The field must be set before pd.Print
            // runs.
            this.transaction = transaction;
            try
            {
                printFont = new Font("Tahoma", 10); //new Font can be different
                printFontMargin = new Font("Tahoma", 12); //new Font can be different

                // A new PrintDocument on each call keeps pd_PrintPage attached exactly once, and
                // the slip goes to the default printer settings.
                using (PrintDocument pd = new PrintDocument())
                {
                    pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                    pd.Print();
                }
            }
            finally
            {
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

            // Rows are spaced by the 12-point font height while the text is drawn at 10 points,
            // which leaves a gap under each row. Row n starts at topMargin + n × height: with a
            // height of 20 units, the date row (count 2) starts at 40. count starts from 0 on
            // every page, so each slip starts at the top.
            yPos = topMargin + count * printFontMargin.GetHeight(ev.Graphics);
            ev.Graphics.DrawString("----------Feltöltött pénzkészlet-----------", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;
            yPos = topMargin + count * printFontMargin.GetHeight(ev.Graphics);
            ev.Graphics.DrawString($"Összesen feltöltött pénzkészlet: {transaction.PayedIn} Ft", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;
            yPos = topMargin + count * printFontMargin.GetHeight(ev.Graphics);
            ev.Graphics.DrawString("Dátum: " + transaction.Start.ToString("yyyy-MM-dd HH:mm:ss"), printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;
            yPos = topMargin + count * printFontMargin.GetHeight(ev.Graphics);
            ev.Graphics.DrawString($"Feltöltési szám: {transaction.ID}", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;
            yPos = topMargin + count * printFontMargin.GetHeight(ev.Graphics);
            ev.Graphics.DrawString("----------Feltöltés VÉGE-----------", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;
            yPos = topMargin + count * printFontMargin.GetHeight(ev.Graphics);
            // A single space leaves no mark. These six rows only push the footer six row heights
            // further down the paper.
            ev.Graphics.DrawString(" ", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;
            yPos = topMargin + count * printFontMargin.GetHeight(ev.Graphics);
            ev.Graphics.DrawString(" ", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;
            yPos = topMargin + count * printFontMargin.GetHeight(ev.Graphics);
            ev.Graphics.DrawString(" ", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;
            yPos = topMargin + count * printFontMargin.GetHeight(ev.Graphics);
            ev.Graphics.DrawString(" ", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;
            yPos = topMargin + count * printFontMargin.GetHeight(ev.Graphics);
            ev.Graphics.DrawString(" ", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;
            yPos = topMargin + count * printFontMargin.GetHeight(ev.Graphics);
            ev.Graphics.DrawString(" ", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;
            yPos = topMargin + count * printFontMargin.GetHeight(ev.Graphics);
            ev.Graphics.DrawString("SFlowSystem Önkiszolgáló Mérlegrendszer", printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;

            // line is never assigned in this class, so HasMorePages is always false and the slip
            // is a single page.
            if (line != null)
                ev.HasMorePages = true;
            else
                ev.HasMorePages = false;
        }
    }
}
