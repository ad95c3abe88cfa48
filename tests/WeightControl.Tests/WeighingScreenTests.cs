using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Weight.Control.WinForm;
using Xunit;

namespace WeightControl.Tests
{
    /// <summary>
    /// The weighing screen as MainForm shows it, under Xvfb, with the device stand-ins answering.
    /// </summary>
    public class WeighingScreenTests : IClassFixture<DevicesFixture>
    {
        /// <summary>
        /// xunit builds a new instance per test, so each test starts from an empty database; the
        /// axle weights 6200 + 6100 + 6100 add up to the 18400 total.
        /// </summary>
        public WeighingScreenTests()
        {
            TestSupport.CreateDatabase();
            TestSupport.WriteState(new Dictionary<string, object>
            {
                ["Scale"] = new { CurrentValueKg = 18400, Axles = new[] { new { Index = 1, ValueKg = 6200 }, new { Index = 2, ValueKg = 6100 }, new { Index = 3, ValueKg = 6100 } } },
                ["Cameras"] = new Dictionary<string, object>
                {
                    ["8081"] = new[] { new { plateNumber = "ABC123", captureTime = "20261213T101500+0100" } },
                    ["8082"] = new[] { new { plateNumber = "ABC124", captureTime = "20261213T101502+0100" } },
                },
            });
        }

        private static Control Find(Control screen, string name)
        {
            // Searches all nested controls; if none has the name, indexing the empty result
            // throws.
            return screen.Controls.Find(name, true)[0];
        }

        private static void KeyUp(Control screen, Keys key)
        {
            // OnKeyUp is protected, so it is invoked by reflection to run the screen's key
            // handling without a focused window or a real keyboard.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, new object[] { new KeyEventArgs(key) });
        }

        /// <summary>
        /// Pumps the UI until the screen's reading has finished.
        /// </summary>
        private static ThisIsYourLicensePlate ReadScreen(MainForm form)
        {
            // Up to 1000 rounds of 20 ms, about 20 seconds, before TimeoutException; DoEvents lets
            // queued UI work run on this thread meanwhile.
            for (int i = 0; i < 1000; i++)
            {
                Application.DoEvents();
                if (form.Controls.Count > 0 && Find(form.Controls[0], "btApproval").Enabled)
                {
                    return (ThisIsYourLicensePlate)form.Controls[0];
                }
                Thread.Sleep(20);
            }
            throw new TimeoutException();
        }

        [Fact]
        public void ScreenShowsTheReadingsAndF5SavesTheMeasurement()
        {
            ApplicationSettingsBase settings = TestSupport.ProgramSettings;
            string password = (string)settings["CameraPassword"];
            // The original value is put back right after the reading, so only the camera requests
            // made during it use this one.
            settings["CameraPassword"] = "kiosk-camera";
            // Cleared so that only this form's requests are compared below.
            Devices.DeviceStandIns.CameraRequests.Clear();
            using (MainForm form = new MainForm())
            {
                form.Show();
                ThisIsYourLicensePlate screen = ReadScreen(form);
                settings["CameraPassword"] = password;

                // HTTP Basic credentials for user admin; each camera port must have been asked
                // exactly once, 8081 before 8082.
                string authorization = "Basic " + Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("admin:kiosk-camera"));
                Assert.Equal(new[] { "8081 " + authorization, "8082 " + authorization }, Devices.DeviceStandIns.CameraRequests);

                Assert.Equal("18400 Kg", Find(screen, "lbSumValue").Text);
                Assert.Equal(new[] { "6200 Kg", "6100 Kg", "6100 Kg", "" }, new[] { 1, 2, 3, 4 }.Select(i => Find(screen, "lbWeight" + i + "Value").Text));
                Assert.Equal(new[] { true, true, true, false }, new[] { 1, 2, 3, 4 }.Select(i => Find(screen, "lbWeight" + i).Visible));
                Assert.Equal("ABC123", Find(screen, "tbLicencePlate").Text);
                Assert.Equal("ABC124", Find(screen, "tbLicencePlateRear").Text);

                bool approved = false;
                screen.LicensePlateApprovedEvent += () => approved = true;
                KeyUp(screen, Keys.F5);

                Assert.True(approved);
                Assert.True(MainForm.actualMeasurement.Id > 0);
                Assert.Equal(18400, TestSupport.Query("SELECT Weight FROM MeasurementsSet WHERE LicencePlate = 'ABC123' AND LicencePlateRear = 'ABC124'"));
                Assert.Equal(3, TestSupport.Query("SELECT COUNT(*) FROM AxesSet WHERE MeasurementsId = " + MainForm.actualMeasurement.Id));
                // After approval the form replaces the screen, so a second ReadScreen returns a
                // new instance.
                Assert.NotSame(screen, ReadScreen(form));
            }
        }

        [Fact]
        public void F6F7MoveToThePlatesF5WithoutFrontPlateWarnsAndF4Cancels()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                ThisIsYourLicensePlate screen = ReadScreen(form);

                KeyUp(screen, Keys.F7);
                Assert.True(Find(screen, "tbLicencePlateRear").Focused);
                KeyUp(screen, Keys.F6);
                Assert.True(Find(screen, "tbLicencePlate").Focused);

                // With the front plate cleared, F5 shows the warning and saves nothing; the count
                // of 0 holds because the constructor recreated the database.
                Find(screen, "tbLicencePlate").Text = "";
                KeyUp(screen, Keys.F5);
                Assert.True(Find(screen, "lbWarningMessage").Visible);
                Assert.Equal(0, TestSupport.Query("SELECT COUNT(*) FROM MeasurementsSet"));

                bool cancelled = false;
                screen.CancelEvent += () => cancelled = true;
                // F4 raises CancelEvent and, as with approval, the form moves on to a new screen.
                KeyUp(screen, Keys.F4);
                Assert.True(cancelled);
                Assert.NotSame(screen, ReadScreen(form));
            }
        }

        [Fact]
        public void ScreenMadeWithPlatesShowsThem()
        {
            // Built directly, with no form or devices, to check that the plates given to the
            // constructor fill the two boxes.
            ThisIsYourLicensePlate screen = new ThisIsYourLicensePlate("ABC123", "ABC124");

            Assert.Equal("ABC123", Find(screen, "tbLicencePlate").Text);
            Assert.Equal("ABC124", Find(screen, "tbLicencePlateRear").Text);
        }
    }
}
