/*
 * One tender event: the amount and tender type, when it was taken, and the store, terminal and
 * staff member it was taken by, plus card fields from EFT and key/value receipt lines.
 * PayableTransaction wraps each payment in a numbered PaymentLine and counts its amount toward the
 * balance.
 */
using System;
using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Pos.Currencies;
using MelriVik.Omni.Domain.DataModel.Pos.TenderTypes;

namespace MelriVik.Omni.Domain.DataModel.Pos.Payments
{
    public class Payment
    {
        public Money Amount { get; set; }
        public TenderType TenderType { get; set; }
        public DateTime DateTime { get; set; }
        public string StoreId { get; set; }
        public string TerminalId { get; set; }
        public string StaffId { get; set; }
        /// <summary>
        /// When set and the amount's currency differs from the store currency, PayableTransaction
        /// multiplies the amount by its factor and rounds to 2 decimals, e.g. 10.00 at a factor of
        /// 1.5 counts as 15.00.
        /// </summary>
        public CurrencyExchRate CurrencyExchRate { get; set; }
        public string AuthenticationCode { get; set; }
        public string CardNumber { get; set; }
        public string CardType { get; set; }
        public string EFTMessage { get; set; }
        public string EFTTransactionId { get; set; }
        public VerificationMethod VerificationMethod { get; set; }
        public AuthorizationStatus AuthorizationStatus { get; set; }
        /// <summary>
        /// A payment of type Void is left out of PayableTransaction's payment total, even when its
        /// line is not voided.
        /// </summary>
        public PaymentTransactionType TransactionType { get; set; }
        /// <summary>
        /// Stays null until set, unlike the list in PrintSettlementRequest, which starts empty.
        /// </summary>
        public List<ReceiptInfo> ReceiptInfo { get; set; }
    }
}
