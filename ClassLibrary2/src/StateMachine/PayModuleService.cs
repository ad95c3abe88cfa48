/*
 * Wraps a pay module HTTP service at a fixed local address, with one RestSharp request per call.
 * Query calls return the deserialized body, which is null when the call fails. Command calls throw
 * BadRequestExeption on any non-200 status. GetCashTable and SaveEmpty share the Empties table:
 * SaveEmpty stores the current cash table as JSON with a timestamp, and GetCashTable subtracts the
 * newest snapshot from the live counts. As a result, counts read as what has accumulated since the
 * last emptying.
 */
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
        /// Default fee for StartPayInTransaction; it is cast to int there and sent as 1200.
        /// </summary>
        public static decimal Fee { get; } = 1200;

        public static int FillUpFee { get; } = 20000;

        private static string Address { get; } = "http://localhost:7777/";

        /// <summary>
        /// Neither the status code nor errors are checked, so a failed or unparsable reply yields
        /// null for the caller to handle.
        /// </summary>
        public static GetScaleResponse GetScale()
        {
            var client = new RestClient(Address + "GetScale");
            var request = new RestRequest(Method.GET);
            var response = client.Execute<GetScaleResponse>(request);
            return response.Data;
        }
        public static PayInStatusResponse GetStatus()
        {
            var client = new RestClient(Address + "GetStatus");
            // Sent as a POST with no body.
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
                // Max over a nullable date is null when the set is empty or holds only null dates,
                // so with no emptying recorded the live table is returned unadjusted.
                if (db.EmptiesSet.Max(e=>e.EmptyDateTime).HasValue)
                {
                    // Takes the most recent emptying; older snapshots are ignored.
                    var lastempty = db.EmptiesSet.OrderByDescending(x => x.EmptyDateTime).FirstOrDefault();
                    // A failed module call leaves response.Data null, and null is returned as it is.
                    if (lastempty != null && response.Data != null)
                    {
                        var rows = response.Data.Data;
                        // The stored JSON is the raw table written by SaveEmpty, deserialized back
                        // into the same response shape.
                        var emptiedTable = JsonConvert.DeserializeObject<GetCashTableResponse>(lastempty.cashPieces);
                        var emptiedRows = emptiedTable.Data;
                        // Only these twelve denominations are matched, by exact Value and Name.
                        // Rows with any other value or name pass through unchanged, and if several
                        // rows match, only the first is adjusted.
                        var coin5 = rows.FirstOrDefault(l=>l.Value == 5 && l.Name== "Érme végtár");
                        var coin10 = rows.FirstOrDefault(l=>l.Value == 10 && l.Name== "Érme végtár");
                        var coin20 = rows.FirstOrDefault(l=>l.Value == 20 && l.Name== "Érme végtár");
                        var coin50 = rows.FirstOrDefault(l=>l.Value == 50 && l.Name== "Érme végtár");
                        var coin100 = rows.FirstOrDefault(l=>l.Value == 100 && l.Name== "Érme végtár");
                        var coin200 = rows.FirstOrDefault(l=>l.Value == 200 && l.Name== "Érme végtár");
                        var note500 = rows.FirstOrDefault(l=>l.Value == 500 && l.Name== "Bankjegy");
                        var note1000 = rows.FirstOrDefault(l=>l.Value == 1000 && l.Name== "Bankjegy");
                        var note2000 = rows.FirstOrDefault(l=>l.Value == 2000 && l.Name== "Bankjegy");
                        var note5000 = rows.FirstOrDefault(l=>l.Value == 5000 && l.Name== "Bankjegy");
                        var note10000 = rows.FirstOrDefault(l=>l.Value == 10000 && l.Name== "Bankjegy");
                        var note20000 = rows.FirstOrDefault(l=>l.Value == 20000 && l.Name== "Bankjegy");

                        // A denomination missing from either the live table or the snapshot is
                        // left as read.
                        var coin5AtEmpty = emptiedRows.FirstOrDefault(l => l.Value == 5 && l.Name == "Érme végtár");
                        var coin10AtEmpty = emptiedRows.FirstOrDefault(l => l.Value == 10 && l.Name == "Érme végtár");
                        var coin20AtEmpty = emptiedRows.FirstOrDefault(l => l.Value == 20 && l.Name == "Érme végtár");
                        var coin50AtEmpty = emptiedRows.FirstOrDefault(l => l.Value == 50 && l.Name == "Érme végtár");
                        var coin100AtEmpty = emptiedRows.FirstOrDefault(l => l.Value == 100 && l.Name == "Érme végtár");
                        var coin200AtEmpty = emptiedRows.FirstOrDefault(l => l.Value == 200 && l.Name == "Érme végtár");
                        var note500AtEmpty = emptiedRows.FirstOrDefault(l => l.Value == 500 && l.Name == "Bankjegy");
                        var note1000AtEmpty = emptiedRows.FirstOrDefault(l => l.Value == 1000 && l.Name == "Bankjegy");
                        var note2000AtEmpty = emptiedRows.FirstOrDefault(l => l.Value == 2000 && l.Name == "Bankjegy");
                        var note5000AtEmpty = emptiedRows.FirstOrDefault(l => l.Value == 5000 && l.Name == "Bankjegy");
                        var note10000AtEmpty = emptiedRows.FirstOrDefault(l => l.Value == 10000 && l.Name == "Bankjegy");
                        var note20000AtEmpty = emptiedRows.FirstOrDefault(l => l.Value == 20000 && l.Name == "Bankjegy");

                        // With 40 live and 25 saved, the result is 15. Count is unsigned, so in an
                        // unchecked context a saved count larger than the live one wraps around: 3
                        // minus 5 gives 4294967294.
                        if (coin5 != null && coin5AtEmpty != null)
                            coin5.Count -= coin5AtEmpty.Count;
                        if (coin10 != null && coin10AtEmpty != null)
                            coin10.Count -= coin10AtEmpty.Count;
                        if (coin20 != null && coin20AtEmpty != null)
                            coin20.Count -= coin20AtEmpty.Count;
                        if (coin50 != null && coin50AtEmpty != null)
                            coin50.Count -= coin50AtEmpty.Count;
                        if (coin100 != null && coin100AtEmpty != null)
                            coin100.Count -= coin100AtEmpty.Count;
                        if (coin200 != null && coin200AtEmpty != null)
                            coin200.Count -= coin200AtEmpty.Count;
                        if (note500 != null && note500AtEmpty != null)
                            note500.Count -= note500AtEmpty.Count;
                        if (note1000 != null && note1000AtEmpty != null)
                            note1000.Count -= note1000AtEmpty.Count;
                        if (note2000 != null && note2000AtEmpty != null)
                            note2000.Count -= note2000AtEmpty.Count;
                        if (note5000 != null && note5000AtEmpty != null)
                            note5000.Count -= note5000AtEmpty.Count;
                        if (note10000 != null && note10000AtEmpty != null)
                            note10000.Count -= note10000AtEmpty.Count;
                        if (note20000 != null && note20000AtEmpty != null)
                            note20000.Count -= note20000AtEmpty.Count;
                    }
                }
                // Returns the same object whose rows were just changed in place, or null when the
                // module call failed.
                return response.Data;
            }
        }


        /// <summary>
        /// Calls the endpoint directly instead of GetCashTable, so the snapshot holds absolute
        /// counts, which is what the later subtraction expects.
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
                // Stamped with local time, which GetCashTable orders by to find the newest
                // snapshot.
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
            // A comparison on a nullable int is false for null, so null, 0 and negatives all fall
            // back to Fee: customFee 500 sends 500, while null sends 1200.
            int fee = (int)Fee;
            if (customFee > 0)
            {
                fee = customFee.Value;
            }
            var client = new RestClient(Address + "StartPayIn");
            var request = new RestRequest("", Method.POST, DataFormat.Json);
            // The body keys are TransactionId and Fee; StartPayOut sends lower-case keys instead.
            request.AddJsonBody(new { TransactionId = transactionID, Fee = fee });
            var response = client.Execute(request);

            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new BadRequestExeption();
            }
        }

        public static void EndPayIn()
        {
            var client = new RestClient(Address + "EndPayIn");
            // Sends no body and no transaction id.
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
            // Like EndPayIn, this sends no body and no transaction id.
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
            // The amount is a whole number, unlike the decimal amounts in the response models.
            request.AddJsonBody(new { transactionId = transactionID, amount = amount });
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
    /// <summary>
    /// Thrown by SaveEmpty and every command call on a failed request; it carries no message or
    /// status.
    /// </summary>
    public class BadRequestExeption : Exception
    {
    }
}
