// Stands in for the back-office Omni web service: transaction calculation (prices, service discounts, tax,
// totals, balance), posting to the journal with receipt numbers, refunds from the journal, suspending and
// resuming, hospitality orders and dining tables, and the journal look-ups.
using System;
using System.Collections.Generic;
using System.Linq;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Loyalty.Transactions;
using MelriVik.Omni.Domain.DataModel.Pos.Hospitality;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Calculators.Price;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Calculators.Tax;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Discounts;

namespace OmniServer
{
    public partial class Server
    {
        private const string PointsCurrency = "LOY";
        private const string FreeTable = "1";
        private readonly List<RetailTransaction> journal = new List<RetailTransaction>();
        private readonly Dictionary<string, string> lastReceipts = new Dictionary<string, string>();
        private readonly Dictionary<string, RetailTransaction> suspended = new Dictionary<string, RetailTransaction>();
        private readonly List<SuspendedTransaction> suspendedList = new List<SuspendedTransaction>();
        private readonly Dictionary<string, HospTransaction> orders = new Dictionary<string, HospTransaction>();

        private void AddTransactions()
        {
            functions["TransactionCalc"] = a => new RetailTransactionActionResult { Transaction = Calculate(Arg<RetailTransaction>(a, "arg")) };
            functions["TransactionPost"] = a => new RetailTransactionActionResult { Transaction = Post(Arg<RetailTransaction>(a, "arg"), true) };
            functions["TransactionPostPreCalc"] = a =>
            {
                var posted = Post(Arg<RetailTransaction>(a, "arg"), false);
                return new OffLineRetailTransactionActionResult { NewId = posted.Id, NewTransactionNumber = posted.TransactionNumber };
            };
            functions["TransactionRefund"] = a => new RetailTransactionActionResult { Transaction = Refund(Arg<RetailTransaction>(a, "arg")) };
            functions["TransactionSuspend"] = a => new RetailTransactionActionResult { Transaction = Suspend(Arg<RetailTransaction>(a, "retailTransaction"), Text(a, "identifier")) };
            functions["SuspendedTransactionsByStoreId"] = a => suspendedList.Where(x => suspended[x.Id].Terminal.Store.Id == Text(a, "storeId")).ToList();
            functions["TransactionGetSuspended"] = a => new RetailTransactionActionResult { Transaction = Resume(Text(a, "id")) };

            functions["HospTransactionCalc"] = a => new HospTransactionActionResult { Transaction = Calculate(Arg<HospTransaction>(a, "arg")) };
            functions["HospTransactionPost"] = a =>
            {
                var transaction = Post(Arg<HospTransaction>(a, "arg"), true);
                orders.Remove(transaction.Id);
                return new HospTransactionActionResult { Transaction = transaction };
            };
            functions["HospTransactionSave"] = a =>
            {
                var transaction = Calculate(Arg<HospTransaction>(a, "arg"));
                if (!data.DiningTables.Any(x => x.Id == transaction.DiningTableId))
                {
                    throw NotFound("DiningTable", transaction.DiningTableId);
                }
                orders[transaction.Id] = transaction;
                return new HospTransactionActionResult { Transaction = transaction };
            };
            functions["HospTransactionGetSaved"] = a => new HospTransactionActionResult { Transaction = Order(Text(a, "id")) };
            // The seat's lines leave the order and are paid on their own
            functions["HospTransactionSplitPay"] = a =>
            {
                var order = Order(Text(a, "orderId"));
                var seat = int.Parse(Text(a, "seatToPayId"));
                var split = Clone(order);
                split.Id = Guid.NewGuid().ToString();
                split.SaleLines.RemoveAll(x => x.SeatId != seat);
                order.SaleLines.RemoveAll(x => x.SeatId == seat);
                Calculate(order);
                return new HospTransactionActionResult { Transaction = Calculate(split) };
            };
            functions["HospTransactionSuspend"] = a => new HospTransactionActionResult { Transaction = (HospTransaction)Suspend(Arg<HospTransaction>(a, "hospTransaction"), Text(a, "identifier")) };

            functions["DiningTablesGetByHospType"] = a => (data.DiningAreas.ContainsKey(Text(a, "hospTypeId")) ? data.DiningAreas[Text(a, "hospTypeId")] : new List<string>())
                .Select(id => data.DiningTables.First(x => x.Id == id)).ToList();
            // The action goes from the status the terminal saw; a table seated gets the covers and the staff as owner, a table freed loses them
            functions["DiningTableChangeAction"] = a =>
            {
                var request = Arg<DiningTableActionRequest>(a, "arg");
                var table = data.DiningTables.Find(x => x.Id == request.DiningTableId.ToString()) ?? throw NotFound("DiningTable", request.DiningTableId.ToString());
                if (table.MainStatusId != request.MainStatus.ToString())
                {
                    throw new Fault("DiningTableStatusChanged", "Table " + table.Id + " now has status " + table.MainStatusId);
                }
                var step = data.DiningTableSteps.Find(x => x.ActionId == request.ActionCode && x.From == table.MainStatusId)
                    ?? throw new Fault("DiningTableActionNotAllowed", "Action " + request.ActionCode + " is not allowed on table " + table.Id);
                table.MainStatusId = table.GuiStatusId = step.To;
                if (step.To == FreeTable)
                {
                    table.NumberOfCovers = 0;
                    table.Owner = new Staff { Id = string.Empty };
                }
                else if (request.CoverNumber > 0)
                {
                    table.NumberOfCovers = request.CoverNumber;
                    table.Owner = new Staff { Id = request.StaffId };
                }
                return table;
            };

            // The service journals the sales of mobile POS terminals
            functions["TransactionGetLatest"] = a => journal
                .Where(x => x.Terminal.Store.Id == Text(a, "storeId") && Matches(x.Terminal.Id, Text(a, "terminalId")) && Matches(x.ReceiptNumber, Text(a, "specificReceiptNumberToGet")) && (bool)a["getMobileTransactions"])
                .OrderByDescending(x => x.EndDateTime).Take((int)a["numberOfTransactionsToGet"])
                .Select(x => new { StoreId = x.Terminal.Store.Id, TerminalId = x.Terminal.Id, x.TransactionNumber, x.ReceiptNumber, Date = x.EndDateTime, Amount = x.GrossAmount.Value }).ToList();
            functions["TransactionGetJournal"] = a =>
            {
                var x = Journal(Text(a, "storeId"), Text(a, "terminalId"), Text(a, "transactionNumber"));
                return new JournalTransaction
                {
                    StoreId = x.Terminal.Store.Id, TerminalId = x.Terminal.Id, TransactionNumber = x.TransactionNumber,
                    SaleLines = x.SaleLines, TenderLines = x.TenderLines, GrossAmount = x.GrossAmount, NetAmount = x.NetAmount, TaxAmount = x.TaxAmount
                };
            };
            functions["TransactionByReceiptNumber"] = a => Loy(journal.Find(x => x.ReceiptNumber == Text(a, "receiptNumber")) ?? throw NotFound("Transaction", Text(a, "receiptNumber")));
            // accountId: the customer of the sale
            functions["TransactionSearch"] = a => journal
                .Where(x => Matches(x.LoyaltyContact?.Card?.Id, Text(a, "cardId")) && Matches(x.Customer?.Id, Text(a, "accountId"))
                    && (Contains(x.ReceiptNumber, Text(a, "searchKey")) || x.SaleLines.Any(l => Contains(l.Item.Description, Text(a, "searchKey")))))
                .Select(Loy).ToList();
        }

        // A posted sale as the member's transaction: its numbers and the lines not voided
        private static LoyTransaction Loy(RetailTransaction sale)
        {
            var lines = sale.SaleLines.Where(l => !l.Voided).Select(l => new LoySaleLine
            {
                LineNumber = l.LineNumber, ItemId = l.Item.Id, ItemDescription = l.Item.Description,
                VariantId = (l.Item as RetailItem)?.SelectedVariant?.Id ?? string.Empty, Quantity = l.Quantity, Amount = l.GrossAmount
            });
            return new LoyTransaction
            {
                ReceiptNumber = sale.ReceiptNumber, StoreId = sale.Terminal.Store.Id, TerminalId = sale.Terminal.Id,
                TransactionNumber = sale.TransactionNumber, SaleLines = lines.ToList()
            };
        }

        private RetailTransaction Journal(string storeId, string terminalId, string transactionNumber)
        {
            return journal.Find(x => x.Terminal.Store.Id == storeId && x.Terminal.Id == terminalId && x.TransactionNumber == transactionNumber)
                ?? throw NotFound("Transaction", storeId + "/" + terminalId + "/" + transactionNumber);
        }

        private HospTransaction Order(string id)
        {
            HospTransaction order;
            return orders.TryGetValue(id, out order) ? order : throw NotFound("Order", id);
        }

        // Lines get the store's price of their item, variant and unit, unless the staff overrode it; the service's discounts and the
        // member's offers are given again; payments count by today's exchange rates
        private T Calculate<T>(T transaction) where T : RetailTransaction
        {
            var store = transaction.Terminal.Store;
            transaction.PriceCalculator = new StorePrices(this);
            transaction.TaxCalculator = new StoreTax(this);
            foreach (var line in transaction.SaleLines)
            {
                line.PriceCalculator = transaction.PriceCalculator;
                if (!line.PriceOverridden)
                {
                    line.UnitPriceWithTax = new Money(line.PriceCalculator.GetUnitPrice(store.Id, line), store.Currency);
                }
                line.LineDiscount = line.LineDiscount ?? new Discount { EntryType = DiscountEntryType.DiscountAmount, Amount = new Money(0, store.Currency) };
                var percent = line.IsReturnLine ? 0 : DiscountOf(store.Id, line.Item.Id, (line.Item as RetailItem)?.SelectedVariant?.Id) + OffersOn(transaction, line).Sum(x => x.DiscountPercent);
                line.Discounts = new List<DiscountLine>();
                if (percent != 0)
                {
                    var amount = Math.Round(line.UnitPriceWithTax.Value * line.Quantity * percent / 100, 2, MidpointRounding.AwayFromZero);
                    line.Discounts.Add(new DiscountLine { Amount = new Money(amount, store.Currency) });
                }
                line.Dirty = false;
            }
            foreach (var payment in transaction.TenderLines.Select(x => x.Payment).Where(x => x.Amount.Currency != null && x.Amount.Currency.Id != store.Currency.Id))
            {
                payment.CurrencyExchRate = data.ExchangeRates.Find(x => x.CurrencyCode == payment.Amount.Currency.Id) ?? throw NotFound("ExchangeRate", payment.Amount.Currency.Id);
            }
            transaction.Calculate(false);
            return transaction;
        }

        private T Post<T>(T transaction, bool calculate) where T : RetailTransaction
        {
            if (calculate)
            {
                Calculate(transaction);
            }
            if (transaction.BalanceAmount.Value != 0)
            {
                throw new Fault("TransactionNotPaid", "The balance is " + transaction.BalanceAmount.Value);
            }
            var terminalId = transaction.Terminal.Id;
            if (string.IsNullOrEmpty(transaction.ReceiptNumber))
            {
                transaction.ReceiptNumber = NextReceipt(terminalId);
            }
            else if (journal.Any(x => x.ReceiptNumber == transaction.ReceiptNumber))
            {
                throw new Fault("ReceiptNumberUsed", "Receipt " + transaction.ReceiptNumber + " is already posted");
            }
            var contact = transaction.LoyaltyContact == null ? null : ContactByCard(transaction.LoyaltyContact.Card?.Id ?? transaction.LoyaltyContact.Id);
            if (contact != null)
            {
                var pointsUsed = transaction.TenderLines.Where(x => !x.Voided && x.Payment.Amount.Currency?.Id == PointsCurrency).Sum(x => x.Payment.Amount.Value);
                if (pointsUsed > contact.Account.PointBalance)
                {
                    throw new Fault("NotEnoughPoints", "The contact has " + contact.Account.PointBalance + " points");
                }
                var pointsPerAmount = decimal.Parse(data.Setting("PointsPerAmount"), System.Globalization.CultureInfo.InvariantCulture);
                var points = transaction.GrossAmount.Value + transaction.SaleLines.Where(x => !x.Voided).Sum(x => x.GrossAmount.Value * OffersOn(transaction, x).Sum(o => o.PointsFactor - 1));
                contact.Account.PointBalance += Math.Floor(points * pointsPerAmount) - pointsUsed;
            }
            foreach (var line in transaction.SaleLines.Where(x => !x.Voided))
            {
                var variantId = (line.Item as RetailItem)?.SelectedVariant?.Id ?? string.Empty;
                var stock = data.Stock.Find(x => x.StoreId == transaction.Terminal.Store.Id && x.ItemId == line.Item.Id && (x.VariantId ?? string.Empty) == variantId);
                if (stock == null)
                {
                    data.Stock.Add(stock = new Stock { StoreId = transaction.Terminal.Store.Id, ItemId = line.Item.Id, VariantId = variantId });
                }
                stock.Qty -= line.IsReturnLine ? -line.Quantity : line.Quantity;
            }
            transaction.TransactionNumber = (journal.Count(x => x.Terminal.Id == terminalId) + 1).ToString();
            transaction.EndDateTime = DateTime.Now;
            UseReceipt(terminalId, transaction.ReceiptNumber);
            journal.Add(transaction);
            return transaction;
        }

        // Return lines of a sale are priced as paid on it, and no more can come back than was sold
        private RetailTransaction Refund(RetailTransaction transaction)
        {
            if (!string.IsNullOrEmpty(transaction.RefundedReceiptNo))
            {
                var sale = journal.Find(x => x.ReceiptNumber == transaction.RefundedReceiptNo) ?? throw NotFound("Transaction", transaction.RefundedReceiptNo);
                var refunds = journal.Where(x => x.RefundedReceiptNo == sale.ReceiptNumber).SelectMany(x => x.SaleLines).Where(x => x.IsReturnLine && !x.Voided).ToList();
                foreach (var line in transaction.SaleLines.Where(x => x.IsReturnLine && !x.Voided))
                {
                    var sold = sale.SaleLines.Where(x => !x.Voided && !x.IsReturnLine && x.Item.Id == line.Item.Id).ToList();
                    var returned = refunds.Where(x => x.Item.Id == line.Item.Id).Sum(x => x.Quantity) + transaction.SaleLines.Where(x => x.IsReturnLine && !x.Voided && x.Item.Id == line.Item.Id).Sum(x => x.Quantity);
                    if (returned > sold.Sum(x => x.Quantity))
                    {
                        throw new Fault("RefundExceedsSale", "Item " + line.Item.Id + " was not sold that often on receipt " + sale.ReceiptNumber);
                    }
                    var soldLine = sold.Find(x => x.LineNumber == line.OriginalTransactionLineNo) ?? sold[0];
                    line.UnitPriceWithTax = new Money(Math.Round(soldLine.GrossAmount.Value / soldLine.Quantity, 2, MidpointRounding.AwayFromZero), sale.Terminal.Store.Currency);
                    line.PriceOverridden = true;
                }
            }
            return Calculate(transaction);
        }

        private RetailTransaction Suspend(RetailTransaction transaction, string identifier)
        {
            UseReceipt(transaction.Terminal.Id, transaction.ReceiptNumber);
            suspended[transaction.Id] = transaction;
            suspendedList.RemoveAll(x => x.Id == transaction.Id);
            suspendedList.Add(new SuspendedTransaction { Id = transaction.Id, Description = identifier, Date = DateTime.Now });
            return transaction;
        }

        // Resuming ends the suspension
        private RetailTransaction Resume(string id)
        {
            RetailTransaction transaction;
            if (!suspended.TryGetValue(id, out transaction))
            {
                throw new Fault("SuspendedTransactionNotFound", "No suspended transaction " + id);
            }
            suspended.Remove(id);
            suspendedList.RemoveAll(x => x.Id == id);
            return transaction;
        }

        // The trailing number of the terminal's last receipt raised by one
        private string NextReceipt(string terminalId)
        {
            string last;
            if (!lastReceipts.TryGetValue(terminalId, out last))
            {
                return terminalId + "000001";
            }
            var prefix = last.TrimEnd("0123456789".ToCharArray());
            var digits = last.Length - prefix.Length;
            return prefix + (ReceiptSequence(last) + 1).ToString().PadLeft(digits, '0');
        }

        private void UseReceipt(string terminalId, string receiptNumber)
        {
            string last;
            if (!string.IsNullOrEmpty(receiptNumber) && (!lastReceipts.TryGetValue(terminalId, out last) || ReceiptSequence(receiptNumber) > ReceiptSequence(last)))
            {
                lastReceipts[terminalId] = receiptNumber;
            }
        }

        private static long ReceiptSequence(string receiptNumber)
        {
            return long.Parse("0" + receiptNumber.Substring(receiptNumber.TrimEnd("0123456789".ToCharArray()).Length));
        }

        // The store's price of the item: a variant's or unit's own price before the item's
        private decimal PriceOf(string storeId, string itemId, string variantId, string uomId)
        {
            var price = data.Prices
                .Where(x => x.StoreId == storeId && x.ItemId == itemId && Matches(variantId, x.VariantId) && Matches(uomId, x.UnitOfMeasureId))
                .OrderByDescending(x => string.IsNullOrEmpty(x.VariantId) ? 0 : 1).ThenByDescending(x => string.IsNullOrEmpty(x.UnitOfMeasureId) ? 0 : 1)
                .FirstOrDefault();
            return price?.UnitPrice ?? throw NotFound("Price", itemId);
        }

        private decimal DiscountOf(string storeId, string itemId, string variantId)
        {
            return data.Discounts.Where(x => x.StoreId == storeId && x.ItemId == itemId && Matches(variantId, x.VariantId)).Select(x => x.DiscountPercent).DefaultIfEmpty().Max();
        }

        // The member's offers on the line's item, coupons only when selected on the member card
        private IEnumerable<Offer> OffersOn(RetailTransaction transaction, SaleLine line)
        {
            var contact = transaction.LoyaltyContact;
            return contact == null ? Enumerable.Empty<Offer>() : OffersFor(ContactByCard(contact.Card?.Id ?? contact.Id), line.Item.Id, transaction.Terminal.Store.Id)
                .Where(x => !x.Coupon || contact.PublishedOffers.Any(o => o.Selected && o.Id == x.Id));
        }

        private class StorePrices : PriceCalculator
        {
            private readonly Server server;

            public StorePrices(Server server)
            {
                this.server = server;
            }

            // Menu items not in the price list keep the menu's price
            public override decimal GetUnitPrice(string storeId, SaleLine saleLine)
            {
                var item = saleLine.Item;
                if (item.Price != null && !server.data.Prices.Any(x => x.ItemId == item.Id))
                {
                    return item.Price.Value;
                }
                return server.PriceOf(storeId, item.Id, (item as RetailItem)?.SelectedVariant?.Id, item.UnitOfMeasure?.Id);
            }
        }

        // VAT is included in the prices
        private class StoreTax : TaxCalculator
        {
            private readonly Server server;

            public StoreTax(Server server)
            {
                this.server = server;
            }

            public override decimal GetTax(SaleLine saleLine, decimal amountWithTax)
            {
                var rate = (server.data.TaxSetup.Find(x => x.ItemId == saleLine.Item.Id) ?? server.data.TaxSetup.Find(x => x.ItemId == string.Empty))?.TaxPercent ?? 0;
                return Math.Round(amountWithTax * rate / (100 + rate), 2, MidpointRounding.AwayFromZero);
            }
        }
    }
}
