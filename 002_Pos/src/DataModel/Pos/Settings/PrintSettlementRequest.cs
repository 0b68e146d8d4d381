/*
 * Asks for a settlement to be printed or emailed for a store, terminal and staff member, naming
 * the printer and method and carrying receipt key/value lines.
 */
using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Pos.Payments;

namespace MelriVik.Omni.Domain.DataModel.Pos.Settings
{
    public class PrintSettlementRequest
    {
        public string Id { get; set; }
        public string StoreId { get; set; }
        public string TerminalId { get; set; }
        public string StaffId { get; set; }
        public string Email { get; set; }
        public string PrinterName { get; set; }
        public PrintMethod PrintMethod { get; set; }
        /// <summary>
        /// Starts as an empty list, so lines can be added straight away, unlike
        /// Payment.ReceiptInfo, which stays null until set.
        /// </summary>
        public List<ReceiptInfo> ReceiptInfo { get; set; } = new List<ReceiptInfo>();
    }
}
