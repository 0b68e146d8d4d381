// Stand-in for the Verifone Point payment terminal library: card payments. The terminal approves the amount
// asked with an authorisation code and a masked card number; a void reverses an approved payment. The terminal
// outlives the app: its journal is kept in a file in the app's data folder, so the last transaction can be asked for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Infrastructure.ExternalAccessory.EFT;
using Infrastructure.ExternalAccessory.ExternalAccessoryManagement;

namespace Infrastructure.ExternalAccessory.Verifone.Point
{
    public class EFT : IEFT
    {
        private static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "VerifonePointJournal.json");

        private static List<GetTransactionResponse> Journal
        {
            get
            {
                var journal = File.Exists(FilePath) ? JsonSerializer.Deserialize<List<GetTransactionResponse>>(File.ReadAllText(FilePath)) : new List<GetTransactionResponse>();
                // The file holds no status (it is not a plain value): every transaction in the journal was approved
                journal.ForEach(x => x.AuthorizationStatus = AuthorizationStatus.Sucessful);
                return journal;
            }
        }

        private static readonly Random Random = new Random();

        public EFT(IEAManagement management)
        {
        }

        public Task<PaymentResponse> RequestPaymentAsync(PaymentRequest request, Action<string> statusReceived)
        {
            var info = new EftPaymentInfo
            {
                eftTransactionId = (Journal.Count + 1).ToString("D6"),
                authCode = Random.Next(100000, 1000000).ToString(),
                cardNumber = "************" + Random.Next(1000, 10000),
                cardType = "VISA",
                eftMessage = "APPROVED"
            };
            var sale = Record(PaymentTransactionType.Sale, request.TransactionId, info, request.AmountBreakdown, request.CurrencyCode);
            return Task.FromResult(Copy(sale, new PaymentResponse()));
        }

        public Task<VoidResponse> RequestVoidAsync(VoidRequest request, Action<string> statusReceived)
        {
            var sale = Journal.LastOrDefault(x => x.TransactionType == PaymentTransactionType.Sale && x.EftPaymentInfo.eftTransactionId == request.EftTransactionIdentifier);
            if (sale == null || Journal.Any(x => x.TransactionType == PaymentTransactionType.Void && x.EftPaymentInfo.eftTransactionId == request.EftTransactionIdentifier))
            {
                return Task.FromResult(new VoidResponse
                {
                    TransactionId = request.TransactionId,
                    AuthorizationStatus = AuthorizationStatus.Error,
                    EftPaymentInfo = new EftPaymentInfo { eftTransactionId = request.EftTransactionIdentifier, eftMessage = "NO PAYMENT TO VOID" },
                    AmountBreakdown = new AmountBreakdown { TotalAmount = request.Amount }
                });
            }
            var info = new EftPaymentInfo
            {
                eftTransactionId = sale.EftPaymentInfo.eftTransactionId,
                authCode = sale.EftPaymentInfo.authCode,
                cardNumber = sale.EftPaymentInfo.cardNumber,
                cardType = sale.EftPaymentInfo.cardType,
                eftMessage = "VOIDED"
            };
            var entry = Record(PaymentTransactionType.Void, request.TransactionId, info, sale.AmountBreakdown, null);
            return Task.FromResult(Copy(entry, new VoidResponse()));
        }

        public Task<GetTransactionResponse> TransactionGetPreviousPaymentAsync(string eftTransactionId)
        {
            return Task.FromResult(Journal.LastOrDefault(x => string.IsNullOrEmpty(eftTransactionId) || x.EftPaymentInfo.eftTransactionId == eftTransactionId));
        }

        private static GetTransactionResponse Record(PaymentTransactionType type, string transactionId, EftPaymentInfo info, AmountBreakdown amount, string currencyCode)
        {
            var receipt = new List<string>
            {
                type == PaymentTransactionType.Sale ? "CARD PAYMENT" : "CARD PAYMENT VOID",
                info.cardType + " " + info.cardNumber,
                "AMOUNT " + amount.TotalAmount.ToString("0.00") + (currencyCode == null ? "" : " " + currencyCode),
                "AUTH CODE " + info.authCode,
                info.eftMessage
            };
            var entry = new GetTransactionResponse
            {
                TransactionId = transactionId,
                TransactionType = type,
                AuthorizationStatus = AuthorizationStatus.Sucessful,
                EftPaymentInfo = info,
                AmountBreakdown = amount,
                CustomerReceipt = receipt,
                MerchantReceipt = new List<string>(receipt)
            };
            var journal = Journal;
            journal.Add(entry);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(journal));
            return entry;
        }

        private static T Copy<T>(PaymentResponse from, T to) where T : PaymentResponse
        {
            to.TransactionId = from.TransactionId;
            to.AuthorizationStatus = from.AuthorizationStatus;
            to.EftPaymentInfo = from.EftPaymentInfo;
            to.AmountBreakdown = from.AmountBreakdown;
            to.CustomerReceipt = from.CustomerReceipt;
            to.MerchantReceipt = from.MerchantReceipt;
            return to;
        }
    }
}
