using ClassLibrary2.Repositories;
using ClassLibrary2.Services;
using System;
using System.Windows.Forms;

namespace Weight.Control.WinForm
{
    /// <summary>
    /// The kiosk's main window. It holds the weighing in progress and shows its screen.
    /// </summary>
    public class MainForm : Form
    {
        public static string licensePlate;
        public static string licensePlateRear;
        public static Measurements actualMeasurement;
        public static Transactions actualTransaction;

        public MainForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            Bounds = Screen.PrimaryScreen.Bounds;
            Load += (sender, e) => StartWeighing();
        }

        /// <summary>
        /// Opens a new transaction and shows the weighing screen for it; runs again after each
        /// approval or cancel.
        /// </summary>
        private void StartWeighing()
        {
            actualTransaction = MeasurementService.GetNewTransaction(TransactionTypes.PAY_WITH_CASH);

            ThisIsYourLicensePlate screen = new ThisIsYourLicensePlate();
            screen.Dock = DockStyle.Fill;
            screen.LicensePlateApprovedEvent += StartWeighing;
            screen.CancelEvent += StartWeighing;

            Controls.Clear();
            Controls.Add(screen);
            screen.GetLicensePlateAndScale();
        }
    }

    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
