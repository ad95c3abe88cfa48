// Stand-in: the pay module with its scale (localhost:7777), the front and rear plate cameras
// (127.0.0.1:8081 and :8082) and the barrier relay (127.0.0.1:8083), as one small HTTP program.
// It answers only the calls the kiosk makes. The scale reading, the plates, the cash table and
// the money paid in come from a JSON state file read on every request; the pay-in state comes
// from the calls themselves.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Devices
{
    public static class DeviceStandIns
    {
        private static readonly XNamespace plateNamespace = "http://www.hikvision.com/ver20/XMLSchema";
        private static HttpListener listener;
        private static string stateFile;

        private static int transactionId;
        private static decimal fee;
        private static bool finished;
        private static decimal paidOut;

        /// <summary>
        /// Each barrier request as "out0=N" followed by its Authorization header.
        /// </summary>
        public static List<string> BarrierRequests { get; } = new List<string>();

        /// <summary>
        /// Each camera request's port followed by its Authorization header.
        /// </summary>
        public static List<string> CameraRequests { get; } = new List<string>();

        public static void Main(string[] args)
        {
            Start(args.Length > 0 ? args[0] : "state.json");
            Console.WriteLine("Device stand-ins answering; state file: " + stateFile);
            Thread.Sleep(Timeout.Infinite);
        }

        public static void Start(string file)
        {
            stateFile = Path.GetFullPath(file);
            listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:7777/");
            listener.Prefixes.Add("http://127.0.0.1:8081/");
            listener.Prefixes.Add("http://127.0.0.1:8082/");
            listener.Prefixes.Add("http://127.0.0.1:8083/");
            listener.Start();
            HttpListener current = listener;
            new Thread(() =>
            {
                while (current.IsListening)
                {
                    try
                    {
                        Answer(current.GetContext());
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public static void Stop()
        {
            listener.Close();
        }

        private static void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            int port = request.Url.Port;
            int status = 200;
            string answer;

            try
            {
                answer = Answer(request, port, ref status);
            }
            catch (Exception ex)
            {
                // A state file caught half-written, say: the caller sees a failed request.
                status = 500;
                answer = ex.Message;
            }

            byte[] bytes = Encoding.UTF8.GetBytes(answer);
            context.Response.StatusCode = status;
            context.Response.ContentType = port == 7777 ? "application/json" : "application/xml";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static string Answer(HttpListenerRequest request, int port, ref int status)
        {
            JObject state = JObject.Parse(File.ReadAllText(stateFile));
            string body = new StreamReader(request.InputStream).ReadToEnd();
            string path = request.Url.AbsolutePath.Trim('/');

            if (port == 8083 && path == "outs.cgi")
            {
                string authorization = request.Headers["Authorization"];
                lock (BarrierRequests)
                {
                    BarrierRequests.Add("out0=" + request.QueryString["out0"] + " " + authorization);
                }
                Console.WriteLine("Barrier out0=" + request.QueryString["out0"]);
                status = authorization != null && authorization.StartsWith("Basic ") ? 200 : 401;
                return "out0=" + request.QueryString["out0"];
            }
            // Any path on a camera port gets the full plate list, and the Authorization header is
            // only recorded, never checked, while a real Hikvision camera answers 401 to a request
            // without valid credentials.
            if (port == 8081 || port == 8082)
            {
                lock (CameraRequests)
                {
                    CameraRequests.Add(port + " " + request.Headers["Authorization"]);
                }
                return new XElement(plateNamespace + "Plates",
                    ((JArray)state["Cameras"]?[port.ToString()] ?? new JArray()).Select(p => new XElement(plateNamespace + "Plate",
                        new XElement(plateNamespace + "captureTime", (string)p["captureTime"]),
                        new XElement(plateNamespace + "plateNumber", (string)p["plateNumber"])))).ToString();
            }
            return PayModule(path, state, body, ref status);
        }

        private static string PayModule(string path, JObject state, string body, ref int status)
        {
            JObject request = body.Length > 0 ? JObject.Parse(body) : new JObject();
            JObject answer = new JObject { ["Status"] = "OK" };
            decimal paid = (decimal?)state["Paid"] ?? 0;

            switch (path)
            {
                case "GetScale":
                    answer.Merge(state["Scale"]);
                    break;
                case "GetCashTable":
                    answer["Data"] = state["CashTable"];
                    break;
                case "StartPayIn":
                    transactionId = (int)request["TransactionId"];
                    fee = (decimal)request["Fee"];
                    finished = false;
                    paidOut = 0;
                    break;
                case "GetStatus":
                    answer["TransactionId"] = transactionId;
                    answer["Fee"] = fee;
                    answer["Paid"] = paid;
                    answer["NeedPayOut"] = Math.Max(0, paid - fee);
                    answer["PaidOut"] = paidOut;
                    answer["Finished"] = finished;
                    break;
                case "EndPayIn":
                    finished = true;
                    break;
                case "CancelPayIn":
                    finished = true;
                    paidOut = paid;
                    break;
                case "StartPayOut":
                    paidOut += (decimal)request["amount"];
                    break;
                default:
                    status = 404;
                    break;
            }

            return answer.ToString(Formatting.None);
        }
    }
}
