/*
 * A price check request for a store, terminal and staff member, with customer, discount group and
 * member data and a currency code and factor. Its list of lines starts empty rather than null.
 */
using System.Collections.Generic;

namespace MelriVik.Omni.Domain.DataModel.Base.Requests
{
    public class ItemPriceCheckRequest
    {
        public string Id { get; set; }
        public string StoreId { get; set; }
        public string TerminalId { get; set; }
        public string StaffId { get; set; }
        public string CustomerId { get; set; }
        public string CustDiscGroup { get; set; }
        public string MemberCardNo { get; set; }
        public string MemberPriceGroupCode { get; set; }
        public string CurrencyCode { get; set; }
        public decimal CurrencyFactor { get; set; }
        public List<ItemPriceCheckLineRequest> ItemPriceCheckLineRequests { get; set; } = new List<ItemPriceCheckLineRequest>();
    }
}
