/*
 * Request and response shapes for the pay module's HTTP endpoints. Every response carries a Status
 * that starts as OK, so a deserialized body that omits it reads as OK. Lists start empty rather
 * than null.
 */
using System;
using System.Collections.Generic;

namespace PayModule.WCF.Models
{
    public class BaseRespWithId : BaseResponse
    {
        /// <summary>
        /// Nullable, yet it starts at 0, so null appears only when explicitly assigned.
        /// </summary>
        public int? TransactionId { get; set; } = 0;
    }

    public class BaseRequest
    {
        public int TransactionId { get; set; } = 0;
    }

    public class BaseResponse
    {
        public StatusResult Status { get; set; } = StatusResult.OK;
    }

    public class CashDataRow
    {
        public string Name { get; set; }
        public decimal Value { get; set; }
        /// <summary>
        /// Unsigned, which matters when PayModuleService subtracts a saved count from it.
        /// </summary>
        public uint Count { get; set; }
    }

    public class GetCashTableResponse : BaseResponse
    {
        public List<CashDataRow> Data { get; set; } = new List<CashDataRow>();
    }
    public class AxlesData
    {
        public int Index { get; set; }
        public decimal ValueKg { get; set; }
    }

    public class GetScaleResponse : BaseResponse
    {
        /// <summary>
        /// BarrierService compares this total against 300 before closing.
        /// </summary>
        public decimal CurrentValueKg { get; set; }
        public List<AxlesData> Axles { get; set; } = new List<AxlesData>();
    }

    public class PayInStatusResponse : BaseRespWithId
    {
        public decimal Fee { get; set; }
        public decimal Paid { get; set; }
        public decimal NeedPayOut { get; set; }
        public decimal PaidOut { get; set; }
        public bool Finished { get; set; } = false;
        public string PayStatus { get; set; }
        public string PMStateMachine { get; set; }
    }
}
