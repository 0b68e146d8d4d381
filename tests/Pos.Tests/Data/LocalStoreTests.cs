/*
 * Exercises the local SQLite store through the domain services the screens use: the unfinished
 * sale, transaction and tender history, the offline transaction queue, logs and hints. The class
 * derives from TempDatabase, and NewTransaction builds a sale for a fixed terminal and store with
 * one item at quantity 2, which the transaction tests save and read back. The service and the
 * transactions field each use their own TransactionRepository instances, so data passes between
 * them only through the shared database.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Infrastructure.Data.SQLite;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Currencies;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Hints;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Items;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.TenderTypes;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Terminals;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Transactions;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Users;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Pos.Hints;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.Log;
using MelriVik.Omni.Domain.DataModel.Pos.Payments;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using MelriVik.Omni.Domain.Services.Pos.Hints;
using MelriVik.Omni.Domain.Services.Pos.Log;
using MelriVik.Omni.Domain.Services.Pos.Transactions;
using Xunit;
using LogRepository = MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Log.LogRepository;

namespace Pos.Tests.Data
{
    // What the app keeps locally, through the domain services as the screens call them
    [Collection("LocalDatabase")]
    public class LocalStoreTests : TempDatabase
    {
        /// <summary>
        /// The offline queue is written straight through this repository, and the service's offline
        /// methods take it as an argument.
        /// </summary>
        private readonly TransactionRepository transactions = new TransactionRepository();
        /// <summary>
        /// The service gets its own repository instances; what they share with the field above is
        /// only the database.
        /// </summary>
        private readonly TransactionService service = new TransactionService(new TransactionRepository(), new TransactionRepository(), new TerminalRepository(),
            new UserRepository(), new CurrencyRepository(), new TenderTypeRepository(), new ItemRepository());

        private RetailTransaction NewTransaction(string transactionNumber)
        {
            // These ids show up in later asserts, such as StoreId "S1" in the history.
            var terminal = new Terminal { Id = "P1", Store = new Store { Id = "S1", Currency = new Currency { Id = "EUR" } }, Staff = new Staff { Id = "101" } };
            var transaction = service.CreateRetailTransaction(terminal);
            transaction.TransactionNumber = transactionNumber;
            service.AddItemToRetailTransaction(transaction, new RetailItem { Id = "A", Description = "Apple" }, 2);
            return transaction;
        }

        [Fact]
        public void UnfinishedTransactionSurvivesUntilDeleted()
        {
            var transaction = NewTransaction("1");
            service.SaveUnfinishedTransaction(transaction);

            var loaded = service.GetUnfinishedTransaction(new ServiceContext());
            Assert.Equal(transaction.Id, loaded.Id);
            // A sale loaded back as unfinished is flagged CouldHaveLostPaymentData.
            Assert.True(loaded.CouldHaveLostPaymentData);
            Assert.Equal("Apple", Assert.IsType<RetailItem>(loaded.SaleLines.Single().Item).Description);
            Assert.Equal(2m, loaded.SaleLines[0].Quantity);

            service.DeleteUnfinishedTransaction(transaction.Id, new ServiceContext());
            Assert.Null(service.GetUnfinishedTransaction(new ServiceContext()));
        }

        [Fact]
        public void TransactionAndTenderHistoryKeepTheirOrder()
        {
            service.SaveTransactionToHistory(NewTransaction("1"));
            service.SaveTransactionToHistory(NewTransaction("2"));
            // History comes back newest first: "2" was saved last and is listed first.
            Assert.Equal(new[] { "2", "1" }, service.GetTransactionHistory().Select(x => x.TransactionNumber));
            Assert.Equal("S1", service.GetTransactionHistory()[0].StoreId);

            var cash = new PaymentLine { LineNumber = 1, Payment = new Payment { Amount = new Money(5, "EUR") } };
            var card = new PaymentLine { LineNumber = 2, Payment = new Payment { Amount = new Money(7, "EUR"), CardNumber = "****1234" } };
            service.SaveTenderLineToTenderHistory("T1", cash);
            service.SaveTenderLineToTenderHistory("T1", card);
            // Tender history keeps the order lines were saved in, so the card line is last.
            Assert.Equal("****1234", service.GetTenderHistory().Last().TenderLine.Payment.CardNumber);
            service.RemoveTenderLineFromTenderHistory("T1", card);
            // Removing the card line leaves only the 5 cash line.
            Assert.Equal(5m, service.GetTenderHistory().Single().TenderLine.Payment.Amount.Value);

            service.DeleteTransactionHistory();
            service.DeleteTenderHistory();
            Assert.Empty(service.GetTransactionHistory());
            Assert.Empty(service.GetTenderHistory());
        }

        [Fact]
        public void OffLineQueueIsWorkedOffInOrder()
        {
            var first = NewTransaction("1");
            transactions.PostOffLineTransaction(new OffLineTransaction { RetailTransaction = first });
            transactions.PostOffLineTransaction(new OffLineTransaction { RetailTransaction = NewTransaction("2") });
            Assert.Equal(2, service.GetOffLineTransactionCount(transactions));
            // The queue is first in, first out: the first entry posted is returned first.
            Assert.Equal(first.Id, service.GetFirstOffLineTransaction(transactions, false).RetailTransaction.Id);

            service.UpdateTransactionEmail(transactions, first, "a@b.c");
            // Marking as posted gives the entry the id "N1" and the number "1001", which the
            // following calls use.
            service.MarkOffLineTransactionAsPosted(transactions, first.Id, "N1", "1001");
            Assert.Equal(1, service.GetOffLineTransactionCount(transactions));
            Assert.Equal("2", service.GetFirstOffLineTransaction(transactions, false).RetailTransaction.TransactionNumber);
            // With true, the posted entry, still waiting for its email, is returned ahead of the
            // unposted "2".
            Assert.Equal("1001", service.GetFirstOffLineTransaction(transactions, true).RetailTransaction.TransactionNumber);

            service.MarkOffLineTransactionEmailAsSent(transactions, "N1");
            // Once its email is marked as sent, the posted entry no longer comes first.
            Assert.Equal("2", service.GetFirstOffLineTransaction(transactions, true).RetailTransaction.TransactionNumber);
            service.DeleteOffLineTransaction(transactions, "N1", true);
            service.DeleteOffLineTransaction(transactions, service.GetFirstOffLineTransaction(transactions, false).RetailTransaction.Id, true);
            // Both entries are deleted, the first by its new id "N1", so the queue is empty.
            Assert.Null(service.GetFirstOffLineTransaction(transactions, true));
        }

        [Fact]
        public async Task LogsFilterByLevelAndTypeAndOldOnesGo()
        {
            var repository = new LogRepository();
            var logService = new LogService(repository);
            await logService.SaveAsync(new Log { LogLevel = LogLevel.Information, LogType = LogType.Integration, Message = "info" });
            await logService.SaveAsync(new Log { LogLevel = LogLevel.Error, LogType = LogType.Integration, Message = "error" });
            // Dated 30 days back so that DeleteOldLogs removes it.
            await logService.SaveAsync(new Log { LogLevel = LogLevel.Error, LogType = LogType.Application, Message = "app", TimeStamp = DateTime.Now.AddDays(-30) });

            // Newest first; Information includes Error entries, and the Application entry is
            // excluded by its type.
            Assert.Equal(new[] { "error", "info" }, (await logService.GetAsync(LogLevel.Information, LogType.Integration)).Select(x => x.Message));
            // Filtering at Warning leaves out the Information entry.
            Assert.Equal("error", (await logService.GetAsync(LogLevel.Warning, LogType.Integration)).Single().Message);

            repository.DeleteOldLogs();
            // Only the 30-day-old entry was removed, leaving 2.
            Assert.Equal(2, (await logService.GetAllAsync()).Count);
            repository.DeleteAll();
            Assert.Empty(repository.GetAll());
        }

        [Fact]
        public void HintsShowOnceUntilReset()
        {
            var hints = new HintService(new HintRepository());
            hints.SaveHint(hints.GetHint("101", Hint.HintTypes.SalesPOS));
            hints.ClearHints("102");
            // After one save of the fetched hint, user 101 has 0 shows left; clearing user 102's
            // hints does not change that.
            Assert.Equal(0, hints.GetHint("101", Hint.HintTypes.SalesPOS).ShowCountLeft);

            hints.ResetHints("101");
            // Reset applies to one user: 101 is back to 1 show left, while 102's cleared hint
            // stays at 0.
            Assert.Equal(1, hints.GetHint("101", Hint.HintTypes.SalesPOS).ShowCountLeft);
            Assert.Equal(0, hints.GetHint("102", Hint.HintTypes.FullscreenPOS).ShowCountLeft);
        }
    }
}
