/*
 * Shows the scale's total and per-axle weights and the plates read by a front and a rear camera,
 * lets the operator correct the plates, and then saves the measurement. GetLicensePlateAndScale
 * queries the scale and both cameras on a background thread and passes every control update to the
 * UI through ChangeUI. Its finally block re-enables the controls and clears recognisationIsActive.
 * The key handlers check that flag: F4 cancels at any time, while F5 (Forward), F6 and F7 respond
 * only once recognition is over. Forward needs a non-empty front plate, writes the plates and the
 * saved measurement into MainForm's static fields, and then raises LicensePlateApprovedEvent.
 */
using Camera.Hikvision.Tool;
using Camera.Hikvision.Tool.Model;
using ClassLibrary2;
using ClassLibrary2.Repositories;
using ClassLibrary2.Services;
using PayModule.WCF.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Weight.Control.WinForm
{
    public partial class ThisIsYourLicensePlate : UCBase
    {
        /// <summary>
        /// Set on the background thread from the front camera's result, then copied into
        /// tbLicencePlate inside ChangeUI.
        /// </summary>
        private string plateNumber;
        private string plateNumberRear;
        /// <summary>
        /// Set to true on the calling thread before the worker starts, and reset to false on the UI
        /// thread in the worker's finally block.
        /// </summary>
        private bool recognisationIsActive = false;
        /// <summary>
        /// Whole kilograms, because the cast truncates: a scale reading of 12345.9 is stored as
        /// 12345 and is passed to SaveMeasurementData by Forward.
        /// </summary>
        private int weight;
        /// <summary>
        /// One entry is appended per axle on every call of GetLicensePlateAndScale, and this class
        /// never removes entries.
        /// </summary>
        private List<Axes> axes = new List<Axes>();

        /// <summary>
        /// Raised by Forward only after the measurement is saved. When nothing is subscribed,
        /// Forward does nothing past its empty-plate check.
        /// </summary>
        public event LicensePlateApproved LicensePlateApprovedEvent;

        /// <summary>
        /// Starts with every input disabled and the recognition label visible. The controls stay
        /// locked until the finally block of GetLicensePlateAndScale enables them.
        /// </summary>
        public ThisIsYourLicensePlate()
        {
            InitializeComponent();

            btNo.Enabled = false;
            btNoRear.Enabled = false;
            tbLicencePlate.Enabled = false;
            tbLicencePlateRear.Enabled = false;
            btApproval.Enabled = false;

            lbRecogniseIsActive.Visible = true;
            btNo.Focus();
        }

        public void GetLicensePlateAndScale()
        {
            recognisationIsActive = true;
            tbLicencePlate.Enabled = false;
            tbLicencePlateRear.Enabled = false;

            // The scale and camera calls run off the UI thread, so every control change below is
            // passed through ChangeUI.
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    try
                    {
                        GetScaleResponse scale = StateMachine.PayModuleService.GetScale();

                        weight = (int)scale.CurrentValueKg;

                        ChangeUI(new Action(() => lbSumValue.Text = weight + " Kg"));

                        // The axle weight is copied into a local inside the loop, so each queued
                        // lambda keeps its own value. Index i maps to label row i+1, so i = 0
                        // fills lbWeight1. Axles past the eighth are still added to axes but get
                        // no label.
                        if (scale.Axles.Count() > 0)
                        {
                            for (int i = 0; i < scale.Axles.Count(); i++)
                            {
                                // Name comes from the scale's own axle Index, not from i. Value is
                                // truncated, so 5432.7 kg is shown as 5432.7 in the label but
                                // saved as 5432.
                                axes.Add(new Axes() { Name = scale.Axles[i].Index.ToString(), Value = (int)scale.Axles[i].ValueKg });

                                decimal axleWeight = scale.Axles[i].ValueKg;
                                switch (i)
                                {
                                    case 0:
                                        ChangeUI(new Action(() =>
                                        {
                                            lbWeight1.Visible = true;
                                            lbWeight1Value.Text = axleWeight + " Kg";
                                        }));
                                        break;

                                    case 1:
                                        ChangeUI(new Action(() =>
                                        {
                                            lbWeight2.Visible = true;
                                            lbWeight2Value.Text = axleWeight + " Kg";
                                        }));
                                        break;

                                    case 2:
                                        ChangeUI(new Action(() =>
                                        {
                                            lbWeight3.Visible = true;
                                            lbWeight3Value.Text = axleWeight + " Kg";
                                        }));
                                        break;

                                    case 3:
                                        ChangeUI(new Action(() =>
                                        {
                                            lbWeight4.Visible = true;
                                            lbWeight4Value.Text = axleWeight + " Kg";
                                        }));
                                        break;

                                    case 4:
                                        ChangeUI(new Action(() =>
                                        {
                                            lbWeight5.Visible = true;
                                            lbWeight5Value.Text = axleWeight + " Kg";
                                        }));
                                        break;

                                    case 5:
                                        ChangeUI(new Action(() =>
                                        {
                                            lbWeight6.Visible = true;
                                            lbWeight6Value.Text = axleWeight + " Kg";
                                        }));
                                        break;

                                    case 6:
                                        ChangeUI(new Action(() =>
                                        {
                                            lbWeight7.Visible = true;
                                            lbWeight7Value.Text = axleWeight + " Kg";
                                        }));
                                        break;

                                    case 7:
                                        ChangeUI(new Action(() =>
                                        {
                                            lbWeight8.Visible = true;
                                            lbWeight8Value.Text = axleWeight + " Kg";
                                        }));
                                        break;

                                    default:
                                        break;
                                }
                            }
                        }

                        // Query the front and rear cameras for the last recognized plates
                        HikvisionCamera hikvisionCamera = new HikvisionCamera(Properties.Settings.Default.CameraUsername, Properties.Settings.Default.CameraPassword, Properties.Settings.Default.CameraHost, Properties.Settings.Default.CameraPort, Camera.Hikvision.Tool.ProtocolType.HTTP);
                        // If either camera call throws, the remaining steps are skipped. A failure
                        // on the rear camera leaves plateNumber set, but neither text box is
                        // filled, because that happens only at the end of the try block.
                        Plate plate = hikvisionCamera.GetLastRecognizedPlate();
                        plateNumber = plate.PlateNumber;

                        HikvisionCamera hikvisionCameraRear = new HikvisionCamera(Properties.Settings.Default.CameraUsername, Properties.Settings.Default.CameraPassword, Properties.Settings.Default.CameraRearHost, Properties.Settings.Default.CameraRearPort, Camera.Hikvision.Tool.ProtocolType.HTTP);
                        Plate plateRear = hikvisionCameraRear.GetLastRecognizedPlate();
                        plateNumberRear = plateRear.PlateNumber;

                        ChangeUI(new Action(() =>
                        {
                            tbLicencePlate.Text = plateNumber;
                            tbLicencePlateRear.Text = plateNumberRear;
                        }));
                    }
                    catch (Exception ex)
                    {
                        // The error is only logged. The finally block still unlocks the controls,
                        // so the operator can type the plates by hand.
                        Logger.LogToFile(ex.Message + " GetLicensePlate()");
                    }
                    finally
                    {
                        // Runs on success and on failure, so the controls are always re-enabled
                        // and the F5–F7 keys are released.
                        ChangeUI(new Action(() =>
                        {
                            recognisationIsActive = false;
                            btNo.Enabled = true;
                            btNoRear.Enabled = true;
                            tbLicencePlate.Enabled = true;
                            tbLicencePlateRear.Enabled = true;
                            btApproval.Enabled = true;
                            lbRecogniseIsActive.Visible = false;
                            btNo.Focus();
                        }));
                    }
                }));

            thread.Start();
            btNo.Focus();
        }

        /// <summary>
        /// Pre-fills both plates but leaves the controls enabled and recognisationIsActive false.
        /// The weight stays 0 and axes stays empty unless GetLicensePlateAndScale is called later.
        /// </summary>
        public ThisIsYourLicensePlate(string plateNumber, string plateNumberRear)
        {
            InitializeComponent();
            tbLicencePlate.Text = plateNumber;
            tbLicencePlateRear.Text = plateNumberRear;
            btNo.Focus();
        }

        /// <summary>
        /// Wired to the control and to all three buttons. F4 is not gated by recognisationIsActive,
        /// so cancelling works even while recognition is in progress.
        /// </summary>
        private void ThisIsYourLicensePlate_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4)
            {
                FireCancelEvent();
            }

            if (e.KeyCode == Keys.F5 && !recognisationIsActive)
            {
                Forward();
            }

            if (e.KeyCode == Keys.F6 && !recognisationIsActive)
            {
                tbLicencePlate.Focus();
            }

            if (e.KeyCode == Keys.F7 && !recognisationIsActive)
            {
                tbLicencePlateRear.Focus();
            }
        }

        /// <summary>
        /// Shared by both plate text boxes and uses the same key mapping as the control-level
        /// handler.
        /// </summary>
        private void tbLicencePlate_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4)
            {
                FireCancelEvent();
            }

            if (e.KeyCode == Keys.F5 && !recognisationIsActive)
            {
                Forward();
            }

            if (e.KeyCode == Keys.F6 && !recognisationIsActive)
            {
                tbLicencePlate.Focus();
            }

            if (e.KeyCode == Keys.F7 && !recognisationIsActive)
            {
                tbLicencePlateRear.Focus();
            }
        }

        private void Forward()
        {
            // Only the front plate is required; an empty rear plate is saved as-is. The warning
            // label is shown here but is not hidden again in this class.
            if (tbLicencePlate.Text.Length == 0)
            {
                lbWarningMessage.Visible = true;
            }
            else
            {
                if (LicensePlateApprovedEvent != null)
                {
                    try
                    {
                        // The static plate fields are set before saving so that
                        // SaveMeasurementData receives them. If the save throws, these fields are
                        // already overwritten, actualMeasurement keeps its previous value, and the
                        // event is not raised.
                        MainForm.licensePlate = tbLicencePlate.Text;
                        MainForm.licensePlateRear = tbLicencePlateRear.Text;
                        MainForm.actualMeasurement = MeasurementService.SaveMeasurementData(MainForm.actualTransaction, weight, MainForm.licensePlate, MainForm.licensePlateRear, axes);
                        LicensePlateApprovedEvent();
                    }
                    catch (Exception ex)
                    {
                        Logger.LogToFile(ex.Message + "ThisIsYourLicensePlate, saveLicensePlate");
                    }
                }
            }
        }

        /// <summary>
        /// Empty handler.
        /// </summary>
        private void ThisIsYourLicensePlate_Load(object sender, EventArgs e)
        {
        }
    }
}
