/*
 * Drives a barrier by sending an authenticated HTTP GET to a configured host, with the command's
 * numeric value appended as a query parameter. An open command is sent at once. A close command
 * first polls the scale through PayModuleService every second until the scale reports OK and less
 * than 300 kg, then waits three more seconds before sending. Any other command value returns
 * without a request.
 */
using System;
using System.Net.Http;
using System.Text;
using StateMachine;

namespace ClassLibrary2.Services
{
    public static class BarrierService
    {
        private const string path = "outs.cgi?out0=";

        public static void SetBarrierState(BarrierCommand command)
        {
            switch (command)
            {
                case BarrierCommand.OPEN:
                    SendBarrierStateRequest(command);
                    return;
                case BarrierCommand.CLOSE:
                    break;
                default:
                    return;
            }

            // The loop ends only after a qualifying reading is followed by a successful send, so
            // the calling thread blocks until then.
            bool run = true;

            while (run)
            {
                try
                {
                    var result = PayModuleService.GetScale();

                    // If GetScale returns null, this property access throws, the catch logs it,
                    // and the loop polls again after a second.
                    if ((result.CurrentValueKg < 300 && result.Status == PayModule.WCF.Models.StatusResult.OK))
                    {
                        System.Threading.Thread.Sleep(3000);
                        SendBarrierStateRequest(command);
                        run = false;
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // Logged failures include a non-200 answer from the barrier itself, so a
                    // refused close is retried on the next pass.
                    Logger.LogToFile("Hiba a lecsukáskor: " + ex.Message);
                }
                System.Threading.Thread.Sleep(1000);
            }
        }

        private static void SendBarrierStateRequest(BarrierCommand command)
        {
            using (var httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(
                    "Basic", Convert.ToBase64String(System.Text.ASCIIEncoding.ASCII.GetBytes(
                    $"{Properties.Settings.Default.username}:{Properties.Settings.Default.password}")));

                httpClient.Timeout = new TimeSpan(0, 0, 10);
                // Blocks on the async call; any status other than 200 throws, while the ten-second
                // timeout surfaces as an exception from Result.
                var res = httpClient.GetAsync(GetRequestURL((int)command)).Result;
                if (res.StatusCode != System.Net.HttpStatusCode.OK) throw new Exception();
            }
        }

        private static string GetRequestURL(int command)
        {
            // For a command value of 1 this gives "{Host}outs.cgi?out0=1".
            return $"{Properties.Settings.Default.Host}{path}{command}";
        }
    }
}
