// Stands in for the back-office Omni web service: receipts as text, "printed" on the terminal's printer
// (written to the console and kept), e-mailed receipts and payment slips recorded.
using System;
using System.Collections.Generic;
using System.Linq;
using MelriVik.Omni.Domain.DataModel.Pos.Payments;
using MelriVik.Omni.Domain.DataModel.Pos.Settings;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;

namespace OmniServer
{
    public partial class Server
    {
        public List<string> Outbox { get; } = new List<string>();
        public List<string> Printed { get; } = new List<string>();
        private readonly List<Slip> slips = new List<Slip>();

        private void AddReceipts()
        {
            functions["PrintReceipt"] = a =>
            {
                var request = Arg<PrinterRequest>(a, "arg");
                return Print(request.TerminalNo, ReceiptText(Journal(request.StoreNo, request.TerminalNo, request.TransactionNo)));
            };
            functions["PrintBuffer"] = a => ReceiptText(Journal(Text(a, "storeId"), Text(a, "terminalId"), Text(a, "transactionNumber")))
                .Select(x => new PrintBufferResponse { Text = x }).ToList();
            functions["PrintTender"] = a =>
            {
                var request = Arg<PrintTenderRequest>(a, "arg");
                return Print(request.TerminalId, new List<string>
                {
                    "Payment " + request.TransactionType + (request.PrintAsCopy ? " (copy)" : string.Empty),
                    string.Format("Store {0} Terminal {1} Staff {2}", request.StoreId, request.TerminalId, request.StaffId),
                    "Status " + request.PrintTenderStatus,
                    "Copies " + request.PrintPaymentReceiptCode
                });
            };
            functions["PrintSettlement"] = a =>
            {
                var request = Arg<PrintSettlementRequest>(a, "arg");
                var sales = journal.Where(x => x.Terminal.Store.Id == request.StoreId && x.Terminal.Id == request.TerminalId && x.EndDateTime.Date == DateTime.Today).ToList();
                var lines = new List<string> { string.Format("Settlement {0} Terminal {1} Staff {2}", DateTime.Today.ToString("yyyy-MM-dd"), request.TerminalId, request.StaffId) };
                lines.AddRange(request.ReceiptInfo.Select(x => x.Key + ": " + x.Value));
                lines.Add(string.Format("Transactions {0} Total {1:F2}", sales.Count, sales.Sum(x => x.GrossAmount.Value)));
                lines.AddRange(sales.SelectMany(x => x.TenderLines).Where(x => !x.Voided && x.Payment.TransactionType != PaymentTransactionType.Void).GroupBy(x => x.Payment.TenderType.Id)
                    .Select(x => string.Format("Tender {0}: {1:F2}", x.Key, x.Sum(p => p.Payment.Amount.Value))));
                return Print(request.TerminalId, lines);
            };
            functions["EmailReceipt"] = a =>
            {
                var transaction = journal.Find(x => x.Terminal.Store.Id == Text(a, "storeId") && x.Terminal.Id == Text(a, "terminalId") && x.TransactionNumber == Text(a, "transactionId"));
                if (transaction == null)
                {
                    return false;
                }
                Outbox.Add("To: " + Text(a, "eMail") + "\n" + string.Join("\n", ReceiptText(transaction)));
                Console.WriteLine(Outbox.Last());
                return true;
            };
            functions["SlipSave"] = a =>
            {
                var slip = Arg<Slip>(a, "arg");
                if (!journal.Any(x => x.Terminal.Store.Id == slip.StoreId && x.Terminal.Id == slip.TerminalId && x.TransactionNumber == slip.TransId))
                {
                    return false;
                }
                slips.Add(slip);
                return true;
            };
        }

        // Prints on the terminal's printer; returns the printer's name
        private string Print(string terminalId, List<string> lines)
        {
            string printer;
            if (!data.Printers.TryGetValue(terminalId ?? string.Empty, out printer))
            {
                throw NotFound("Printer", terminalId);
            }
            var slip = string.Format("[{0}]\n{1}", printer, string.Join("\n", lines));
            Printed.Add(slip);
            Console.WriteLine(slip);
            return printer;
        }

        private List<string> ReceiptText(RetailTransaction transaction)
        {
            var currency = transaction.Terminal.Store.Currency.Id;
            var lines = new List<string>
            {
                string.Format("Store {0} Terminal {1} Staff {2}", transaction.Terminal.Store.Id, transaction.Terminal.Id, transaction.Terminal.Staff?.Id),
                string.Format("Receipt {0} Transaction {1} {2:yyyy-MM-dd HH:mm}", transaction.ReceiptNumber, transaction.TransactionNumber, transaction.EndDateTime)
            };
            foreach (var line in transaction.SaleLines.Where(x => !x.Voided))
            {
                var description = line.Item.Description ?? data.Items.Find(x => x.Id == line.Item.Id)?.Description ?? line.Item.Id;
                lines.Add(string.Format("{0}{1} x {2} {3:F2} {4:F2}", line.IsReturnLine ? "Return " : string.Empty, line.Quantity, description, line.UnitPriceWithTax.Value, line.GrossAmount.Value));
            }
            if (transaction.TotalDiscount.Value != 0)
            {
                lines.Add(string.Format("Discount {0:F2}", transaction.TotalDiscount.Value));
            }
            lines.Add(string.Format("Total {0} {1:F2}", currency, transaction.GrossAmount.Value));
            lines.Add(string.Format("VAT {0:F2}", transaction.TaxAmount.Value));
            lines.AddRange(transaction.TenderLines.Where(x => !x.Voided && x.Payment.TransactionType != PaymentTransactionType.Void).Select(x => string.Format("{0} {1} {2:F2}", x.Payment.TenderType.Id, x.Payment.Amount.Currency?.Id, x.Payment.Amount.Value)));
            return lines;
        }
    }
}
