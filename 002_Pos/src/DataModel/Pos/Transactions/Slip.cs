/*
 * A receipt for a transaction together with its payment slips; the constructor sets only
 * ReceiptId, and SlipPayments starts as an empty list.
 */
using System.Collections.Generic;

namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions
{
    public class Slip
    {
        public Slip(string receiptId)
        {
            ReceiptId = receiptId;
        }

        public string ReceiptId { get; set; }
        public string StoreId { get; set; }
        public string TerminalId { get; set; }
        public string TransId { get; set; }
        public List<SlipPayment> SlipPayments { get; set; } = new List<SlipPayment>();
    }
}
