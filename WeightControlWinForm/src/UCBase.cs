using System;
using System.Windows.Forms;

namespace Weight.Control.WinForm
{
    /// <summary>
    /// Raised when the driver confirms the plates and the measurement is saved.
    /// </summary>
    public delegate void LicensePlateApproved();

    /// <summary>
    /// Raised when the driver cancels the screen with F4.
    /// </summary>
    public delegate void Cancel();

    /// <summary>
    /// Base class of the kiosk's screens.
    /// </summary>
    public class UCBase : UserControl
    {
        public event Cancel CancelEvent;

        /// <summary>
        /// Runs the action on the UI thread; worker threads call this for every control update.
        /// </summary>
        public void ChangeUI(Action action)
        {
            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }

        public void FireCancelEvent()
        {
            if (CancelEvent != null)
            {
                CancelEvent();
            }
        }
    }
}
