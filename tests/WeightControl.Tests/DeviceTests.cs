/*
 * Drives the pay module, camera and barrier clients against the local HTTP server in
 * Devices.DeviceStandIns, shared through DevicesFixture. Each test writes the JSON state that
 * server reads on every request, calls a client and checks its parsed answer or the requests the
 * server recorded. Tests that need a failing endpoint stop the listener and restart it on the same
 * state file in finally, so later tests still reach it.
 */
using Camera.Hikvision.Tool;
using Camera.Hikvision.Tool.Model;
using ClassLibrary2.Services;
using PayModule.WCF.Models;
using StateMachine;
using StateMachine.PayModul.Exceptions;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;
using Xunit;

namespace WeightControl.Tests
{
    public class DeviceTests : IClassFixture<DevicesFixture>
    {
        private static object Scale(int kg)
        {
            // Two axles that always sum to the total: 6200 and kg - 6200, so 18400 gives 6200 and
            // 12200.
            return new { Scale = new { CurrentValueKg = kg, Axles = new[] { new { Index = 1, ValueKg = 6200 }, new { Index = 2, ValueKg = kg - 6200 } } } };
        }

        private static object Cash(uint coins, uint notes)
        {
            return new
            {
                CashTable = new[]
                {
                    new { Name = "Érme végtár", Value = 100, Count = coins },
                    new { Name = "Bankjegy", Value = 1000, Count = notes },
                }
            };
        }

        [Fact]
        public void PayModuleAnswersScaleAndPayIn()
        {
            TestSupport.WriteState(Scale(18400));

            GetScaleResponse scale = PayModuleService.GetScale();
            Assert.Equal(18400m, scale.CurrentValueKg);
            Assert.Equal(new[] { 6200m, 12200m }, scale.Axles.Select(a => a.ValueKg));

            // The server echoes the fee it was sent: no fee gives 1200, 3000 passes through and 0
            // falls back to 1200.
            PayModuleService.StartPayInTransaction(5);
            Assert.Equal(5, PayModuleService.GetStatus().TransactionId);
            Assert.Equal(1200m, PayModuleService.GetStatus().Fee);
            PayModuleService.StartPayInTransaction(6, 3000);
            Assert.Equal(3000m, PayModuleService.GetStatus().Fee);
            PayModuleService.StartPayInTransaction(7, 0);
            Assert.Equal(1200m, PayModuleService.GetStatus().Fee);

            // These only have to succeed; the server's pay-in state is not checked afterwards.
            PayModuleService.EndPayIn();
            PayModuleService.CancelPayIn();
            PayModuleService.StartPayOut(7, 800);
        }

        [Fact]
        public void PayModuleCallsThrowWhenNothingAnswers()
        {
            Devices.DeviceStandIns.Stop();
            try
            {
                // With nothing listening each call is expected to throw BadRequestExeption.
                Assert.Throws<BadRequestExeption>(() => PayModuleService.StartPayInTransaction(1));
                Assert.Throws<BadRequestExeption>(() => PayModuleService.EndPayIn());
                Assert.Throws<BadRequestExeption>(() => PayModuleService.CancelPayIn());
                Assert.Throws<BadRequestExeption>(() => PayModuleService.StartPayOut(1, 100));
            }
            finally
            {
                Devices.DeviceStandIns.Start(TestSupport.StateFile);
            }
        }

        [Fact]
        public void CashTableIsCountedFromTheLastEmptying()
        {
            // A fresh database means no emptying is stored yet, so the raw counts 40 and 12 come
            // back.
            TestSupport.CreateDatabase();
            TestSupport.WriteState(Cash(40, 12));
            Assert.Equal(new uint[] { 40, 12 }, PayModuleService.GetCashTable().Data.Select(r => r.Count));

            PayModuleService.SaveEmpty();
            TestSupport.WriteState(Cash(55, 15));

            // After SaveEmpty stores 40 and 12, the new raw counts read as differences: 55 - 40 =
            // 15 and 15 - 12 = 3.
            Assert.Equal(new uint[] { 15, 3 }, PayModuleService.GetCashTable().Data.Select(r => r.Count));

            Devices.DeviceStandIns.Stop();
            try
            {
                Assert.Throws<BadRequestExeption>(() => PayModuleService.SaveEmpty());
            }
            finally
            {
                Devices.DeviceStandIns.Start(TestSupport.StateFile);
            }
            // The failed SaveEmpty must not have moved the baseline, so the counts stay 15 and 3.
            Assert.Equal(new uint[] { 15, 3 }, PayModuleService.GetCashTable().Data.Select(r => r.Count));
        }

        [Fact]
        public void CameraGivesAllPlatesAndTheLatest()
        {
            TestSupport.WriteState(new { Cameras = new Dictionary<string, object>
            {
                ["8081"] = new[]
                {
                    new { plateNumber = "OLD111", captureTime = "20261213T101500+0100" },
                    new { plateNumber = "NEW222", captureTime = "20261213T101700+0100" },
                    new { plateNumber = "MID333", captureTime = "20261213T101600+0100" },
                }
            } });
            HikvisionCamera camera = new HikvisionCamera("admin", "secret", "127.0.0.1", 8081, ProtocolType.HTTP);

            Assert.Equal(new[] { "OLD111", "NEW222", "MID333" }, camera.GetAllRecognizedPlates().Plate.Select(p => p.PlateNumber));
            // The list keeps the camera's order, but the latest is chosen by capture time: NEW222
            // at 10:17, not MID333, which comes last.
            Assert.Equal("NEW222", camera.GetLastRecognizedPlate().PlateNumber);
        }

        [Fact]
        public void BarrierOpensAtOnceAndClosesWhenTheScaleIsClear()
        {
            ApplicationSettingsBase settings = TestSupport.ClassLibrarySettings;
            string password = (string)settings["password"];
            // The client's barrier password is swapped for a known one so the expected Basic
            // header can be built, and put back after the last check.
            settings["password"] = "kiosk-barrier";
            string authorization = "Basic " + Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("admin:kiosk-barrier"));
            Devices.DeviceStandIns.BarrierRequests.Clear();

            BarrierService.SetBarrierState(BarrierCommand.OPEN);
            Assert.Equal(new[] { "out0=1 " + authorization }, Devices.DeviceStandIns.BarrierRequests);

            // The close is held while the scale reads 300 kg: after 2.5 s only the open request
            // exists; at 299 kg it goes out within 10 s.
            TestSupport.WriteState(Scale(300));
            Thread closing = new Thread(() => BarrierService.SetBarrierState(BarrierCommand.CLOSE));
            closing.Start();
            Thread.Sleep(2500);
            Assert.Single(Devices.DeviceStandIns.BarrierRequests);

            TestSupport.WriteState(Scale(299));
            Assert.True(closing.Join(TimeSpan.FromSeconds(10)));
            Assert.Equal("out0=0 " + authorization, Devices.DeviceStandIns.BarrierRequests.Last());
            settings["password"] = password;
        }
    }
}
