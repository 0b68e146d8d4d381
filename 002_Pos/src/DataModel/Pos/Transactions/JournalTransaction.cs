using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Base.Retail;

namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions
{
    // A posted transaction as the service journaled it; amounts include tax and are after discounts
    public class JournalTransaction
    {
        public string StoreId { get; set; }
        public string TerminalId { get; set; }
        public string TransactionNumber { get; set; }
        public List<SaleLine> SaleLines { get; set; } = new List<SaleLine>();
        public List<PaymentLine> TenderLines { get; set; } = new List<PaymentLine>();
        public Money GrossAmount { get; set; }
        public Money NetAmount { get; set; }
        public Money TaxAmount { get; set; }
    }
}
