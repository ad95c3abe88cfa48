using System;
using System.Linq;
using RestSharp;
using PayModule.WCF.Models;
using System.Net;
using StateMachine.PayModul.Exceptions;
using ClassLibrary2.Repositories;
using Newtonsoft.Json;

namespace StateMachine
{
    public static class PayModuleService
    {
        public static int TransactionID { get; private set; }

        /// <summary>
        /// Default pay-in fee, used when no positive custom fee is given.
        /// </summary>
        public static decimal Fee { get; } = 1200;

        public static int FillUpFee { get; } = 20000;

        private static string Address { get; } = "http://localhost:7777/";

        public static GetScaleResponse GetScale()
        {
            // Returns null Data when the call or deserialization fails, and callers must allow for
            // that.
            var client = new RestClient(Address + "GetScale");
            var request = new RestRequest(Method.GET);
            var response = client.Execute<GetScaleResponse>(request);
            return response.Data;
        }
        public static PayInStatusResponse GetStatus()
        {
            var client = new RestClient(Address + "GetStatus");
            var request = new RestRequest(Method.POST);
            var response = client.Execute<PayInStatusResponse>(request);
            return response.Data;
        }

        /// <summary>
        /// Returns the cash table with the counts saved at the last emptying subtracted.
        /// </summary>
        /// <returns></returns>
        public static GetCashTableResponse GetCashTable()
        {
            var client = new RestClient(Address + "GetCashTable");
            var request = new RestRequest(Method.GET);
            var response = client.Execute<GetCashTableResponse>(request);

            using (var db = new WeightControlDbContextContainer())
            {
                // Max yields null when the table is empty or holds no dated rows, so the
                // subtraction is skipped and raw counts are returned.
                if (db.EmptiesSet.Max(e=>e.EmptyDateTime).HasValue)
                {
                    var lastempty = db.EmptiesSet.OrderByDescending(x => x.EmptyDateTime).FirstOrDefault();
                    // A failed module call leaves response.Data null, and null is returned as it is.
                    if (lastempty != null && response.Data != null)
                    {
                        var coins = response.Data.Data;
                        // The snapshot is the JSON that SaveEmpty stored, so the two methods must
                        // keep the same response shape.
                        var tableRP = JsonConvert.DeserializeObject<GetCashTableResponse>(lastempty.cashPieces);
                        var tableRP2 = tableRP.Data;
                        // Rows are matched by exact name and denomination, so a renamed row on the
                        // module side silently drops out of the subtraction.
                        var b1 = coins.FirstOrDefault(l=>l.Value == 5 && l.Name== "Érme végtár");
                        var b2 = coins.FirstOrDefault(l=>l.Value == 10 && l.Name== "Érme végtár");
                        var b3 = coins.FirstOrDefault(l=>l.Value == 20 && l.Name== "Érme végtár");
                        var b4 = coins.FirstOrDefault(l=>l.Value == 50 && l.Name== "Érme végtár");
                        var b5 = coins.FirstOrDefault(l=>l.Value == 100 && l.Name== "Érme végtár");
                        var b6 = coins.FirstOrDefault(l=>l.Value == 200 && l.Name== "Érme végtár");
                        var b7 = coins.FirstOrDefault(l=>l.Value == 500 && l.Name== "Bankjegy");
                        var b8 = coins.FirstOrDefault(l=>l.Value == 1000 && l.Name== "Bankjegy");
                        var b9 = coins.FirstOrDefault(l=>l.Value == 2000 && l.Name== "Bankjegy");
                        var b10 = coins.FirstOrDefault(l=>l.Value == 5000 && l.Name== "Bankjegy");
                        var b11 = coins.FirstOrDefault(l=>l.Value == 10000 && l.Name== "Bankjegy");
                        var b12 = coins.FirstOrDefault(l=>l.Value == 20000 && l.Name== "Bankjegy");

                        var b1payin = tableRP2.FirstOrDefault(l => l.Value == 5 && l.Name == "Érme végtár");
                        var b2payin = tableRP2.FirstOrDefault(l => l.Value == 10 && l.Name == "Érme végtár");
                        var b3payin = tableRP2.FirstOrDefault(l => l.Value == 20 && l.Name == "Érme végtár");
                        var b4payin = tableRP2.FirstOrDefault(l => l.Value == 50 && l.Name == "Érme végtár");
                        var b5payin = tableRP2.FirstOrDefault(l => l.Value == 100 && l.Name == "Érme végtár");
                        var b6payin = tableRP2.FirstOrDefault(l => l.Value == 200 && l.Name == "Érme végtár");
                        var b7payin = tableRP2.FirstOrDefault(l => l.Value == 500 && l.Name == "Bankjegy");
                        var b8payin = tableRP2.FirstOrDefault(l => l.Value == 1000 && l.Name == "Bankjegy");
                        var b9payin = tableRP2.FirstOrDefault(l => l.Value == 2000 && l.Name == "Bankjegy");
                        var b10payin = tableRP2.FirstOrDefault(l => l.Value == 5000 && l.Name == "Bankjegy");
                        var b11payin = tableRP2.FirstOrDefault(l => l.Value == 10000 && l.Name == "Bankjegy");
                        var b12payin = tableRP2.FirstOrDefault(l => l.Value == 20000 && l.Name == "Bankjegy");

                        // Count is uint, so a current count below the stored one wraps to a huge
                        // number; for example, 3 minus 5 does not give -2.
                        if (b1 != null && b1payin != null)
                            b1.Count -= b1payin.Count;
                        if (b2 != null && b2payin != null)
                            b2.Count -= b2payin.Count;
                        if (b3 != null && b3payin != null)
                            b3.Count -= b3payin.Count;
                        if (b4 != null && b4payin != null)
                            b4.Count -= b4payin.Count;
                        if (b5 != null && b5payin != null)
                            b5.Count -= b5payin.Count;
                        if (b6 != null && b6payin != null)
                            b6.Count -= b6payin.Count;
                        if (b7 != null && b7payin != null)
                            b7.Count -= b7payin.Count;
                        if (b8 != null && b8payin != null)
                            b8.Count -= b8payin.Count;
                        if (b9 != null && b9payin != null)
                            b9.Count -= b9payin.Count;
                        if (b10 != null && b10payin != null)
                            b10.Count -= b10payin.Count;
                        if (b11 != null && b11payin != null)
                            b11.Count -= b11payin.Count;
                        if (b12 != null && b12payin != null)
                            b12.Count -= b12payin.Count;
                    }
                }
                // The adjusted rows are changed in place on response.Data and then returned.
                return response.Data;
            }
        }


        /// <summary>
        /// Records the current cash table as the new baseline for GetCashTable, stamped with local
        /// time.
        /// </summary>
        public static void SaveEmpty()
        {
            var client = new RestClient(Address + "GetCashTable");
            var request = new RestRequest(Method.GET);
            var response = client.Execute<GetCashTableResponse>(request);

            // A failed module call raises BadRequestExeption, so no empty snapshot is stored.
            if (response.StatusCode != HttpStatusCode.OK || response.Data == null)
            {
                throw new BadRequestExeption();
            }

            // Save empty to database
            using (var db = new WeightControlDbContextContainer())
            {
                var empty = new Empties()
                {
                    EmptyDateTime = DateTime.Now,
                    cashPieces = Newtonsoft.Json.JsonConvert.SerializeObject(response.Data)
                };
                db.EmptiesSet.Add(empty);
                db.SaveChanges();
            }
        }

        public static void StartPayInTransaction(int transactionID, int? customFee = null)
        {
            int fee = (int)Fee;
            // A null or non-positive custom fee falls back to the default, because a comparison
            // with null is false.
            if (customFee > 0)
            {
                fee = customFee.Value;
            }
            var client = new RestClient(Address + "StartPayIn");
            var request = new RestRequest("", Method.POST, DataFormat.Json);
            // Fee is sent as a whole number, so the decimal default is truncated.
            request.AddJsonBody(new { TransactionId = transactionID, Fee = fee });
            var response = client.Execute(request);

            // Any non-200 status, including a failed connection, raises BadRequestExeption.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new BadRequestExeption();
            }
        }

        public static void EndPayIn()
        {
            var client = new RestClient(Address + "EndPayIn");
            var request = new RestRequest(Method.POST);
            var response = client.Execute(request);

            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new BadRequestExeption();
            }
        }

        public static void CancelPayIn()
        {
            var client = new RestClient(Address + "CancelPayIn");
            var request = new RestRequest(Method.POST);
            var response = client.Execute(request);

            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new BadRequestExeption();
            }
        }

        public static void StartPayOut(int transactionID, int amount)
        {
            var client = new RestClient(Address + "StartPayOut");
            var request = new RestRequest(Method.POST);
            // Lower-case property names here, unlike in StartPayIn, so this depends on the module
            // matching names without regard to case.
            request.AddJsonBody(new { transactionId = transactionID, amount = (int)amount });
            var response = client.Execute(request);

            if (response.StatusCode != HttpStatusCode.OK)
            {
              throw new BadRequestExeption();
            }
        }
    }
}
namespace StateMachine.PayModul.Exceptions
{
    public class BadRequestExeption : Exception
    {
    }
}
