/*
 * Implements the repository interfaces the domain services depend on with dictionaries and lists
 * that tests fill through public properties before calling a service. Two classes implement two
 * interfaces each, so one object can fill both parameters of a call. ItemService's masked barcode
 * lookup takes the same object as item source and mask source, and the currency and tender
 * services share one repository. Lookups read these collections directly, so a change a test makes
 * after construction is seen at once.
 */
using System;
using System.Collections.Generic;
using MelriVik.Mobile.POS.Core.Domain.Items;
using MelriVik.Omni.Domain.DataModel.Base;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Pos.Currencies;
using MelriVik.Omni.Domain.DataModel.Pos.DTO.Domain;
using MelriVik.Omni.Domain.DataModel.Pos.Hints;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.Items.SpecialCase;
using MelriVik.Omni.Domain.DataModel.Pos.TenderTypes;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using MelriVik.Omni.Domain.Services.Pos.Currencies;
using MelriVik.Omni.Domain.Services.Pos.Hints;
using MelriVik.Omni.Domain.Services.Pos.Items;
using MelriVik.Omni.Domain.Services.Pos.TenderTypes;
using MelriVik.Omni.Domain.Services.Pos.Terminals;
using MelriVik.Omni.Domain.Services.Pos.Transactions;

namespace Pos.Tests.Domain
{
    // In-memory repositories for the domain services; members a test does not reach throw
    internal class PriceTableRepository : ILocalTransactionRepository
    {
        /// <summary>
        /// Keyed by item id alone; GetItemPrice ignores the store, variant, unit, discount group
        /// and loyalty scheme it is passed.
        /// </summary>
        public Dictionary<string, decimal> Prices { get; } = new Dictionary<string, decimal>();

        public decimal GetItemPrice(string storeId, string itemId, string variantId, string uomId, string customerDiscountGroup, string loyaltySchemeCode)
        {
            // A missing item prices at 0 instead of throwing: with Prices["A"] = 10, item "A"
            // gives 10 and item "Z" gives 0.
            return Prices.TryGetValue(itemId, out var price) ? price : 0;
        }

        /// <summary>
        /// GetTaxSetup hands back this same dictionary, not a copy, so entries added in a
        /// collection initializer are exactly what the caller reads.
        /// </summary>
        public Dictionary<string, string> TaxSetup { get; } = new Dictionary<string, string>();

        public Dictionary<string, string> GetTaxSetup() => TaxSetup;
        public void SaveUnfinishedTransaction(RetailTransaction transaction) => throw new NotImplementedException();
        public void DeleteUnfinishedTransaction(string id, ILocalServiceContext context = null) => throw new NotImplementedException();
        public RetailTransaction GetFirstUnfinishedTransaction(ILocalServiceContext context = null) => throw new NotImplementedException();
        public void SaveToTransactionHistory(RetailTransaction transaction) => throw new NotImplementedException();
        public void DeleteTransactionHistory() => throw new NotImplementedException();
        public List<TransactionHistoryDTO> GetTransactionHistory() => throw new NotImplementedException();
        public void SaveTenderLineToTenderHistory(string retailTransactionId, PaymentLine tenderLine) => throw new NotImplementedException();
        public void RemoveTenderLineFromTenderHistory(string retailTransactionId, PaymentLine tenderLine) => throw new NotImplementedException();
        public void DeleteTenderHistory() => throw new NotImplementedException();
        public List<TenderHistoryDTO> GetTenderHistory() => throw new NotImplementedException();
        public OffLineTransaction GetFirstOffLineTransaction(bool recursive, ILocalServiceContext context = null) => throw new NotImplementedException();
        public long GetOffLineTransactionCount(ILocalServiceContext context = null) => throw new NotImplementedException();
        public void DeleteOffLineTransaction(string id, bool recursive, ILocalServiceContext context = null) => throw new NotImplementedException();
        public void PostOffLineTransaction(OffLineTransaction transaction) => throw new NotImplementedException();
        public void UpdateTransactionEmail(RetailTransaction transaction, string email, ILocalServiceContext context = null) => throw new NotImplementedException();
        public void MarkOffLineTransactionEmailAsSent(string transactionID, ILocalServiceContext context = null) => throw new NotImplementedException();
        public void MarkOffLineTransactionAsPosted(string transactionID, string newID, string newTransactionNumber, ILocalServiceContext context = null) => throw new NotImplementedException();
    }

    internal class BarcodeItemRepository : ILocalItemRepository, IBarcodeMaskRepository
    {
        /// <summary>
        /// Keys are the exact strings the item service asks for: the whole barcode for plain codes,
        /// and for masked codes the prefix plus item segment, as in "2300042".
        /// </summary>
        public Dictionary<string, string> ItemIdsByBarcode { get; } = new Dictionary<string, string>();
        public List<BarcodeMask> Masks { get; } = new List<BarcodeMask>();

        /// <summary>
        /// Returns the live list, so masks added after construction are seen.
        /// </summary>
        public List<BarcodeMask> GetAll() => Masks;

        public RetailItem GetRetailItemByBarcode(string barcode, string uomId = "")
        {
            // A found item has only its id set; an unknown barcode becomes an UnknownRetailItem
            // carrying that barcode, and the unit id is ignored.
            return ItemIdsByBarcode.TryGetValue(barcode, out var itemId) ? new RetailItem { Id = itemId } : new UnknownRetailItem(barcode);
        }

        public RetailItem GetRetailItemById(string itemId, string uomId = "") => throw new NotImplementedException();
        public List<RetailItem> GetRetailItems(bool loadDetails) => throw new NotImplementedException();
        public List<RetailItem> GetRetailItemsByItemSearch(string searchString) => throw new NotImplementedException();
        public List<PLUMenuRetailItem> GetPLUMenuRetailItems() => throw new NotImplementedException();
        public UnitOfMeasure UnitOfMeasureGetById(string id) => throw new NotImplementedException();
        public List<VariantRegistration> GetVariantsByItemId(string itemId) => throw new NotImplementedException();
        public List<ItemUnitOfMeasure> ItemUnitOfMeasuresGetByItemId(string itemId) => throw new NotImplementedException();
    }

    internal class CurrencyTenderRepository : ICurrencyRepository, ITenderTypeRepository
    {
        /// <summary>
        /// Both dictionaries are read with the indexer, so a currency missing from either throws
        /// KeyNotFoundException.
        /// </summary>
        public Dictionary<string, decimal> Factors { get; } = new Dictionary<string, decimal>();
        public Dictionary<string, string> TenderIdsByCurrency { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Builds a currency with only its code set, whatever code is asked for.
        /// </summary>
        public Currency GetCurrency(string currencyCode) => new Currency { Id = currencyCode };
        public CurrencyExchRate GetCurrencyExchRate(string currencyCode) => new CurrencyExchRate { CurrencyCode = currencyCode, CurrencyFactor = Factors[currencyCode] };
        public string GetTenderTypeIdByCurrencyCode(string currencyCode, string storeId) => TenderIdsByCurrency[currencyCode];
        /// <summary>
        /// Echoes the requested id, so a tender found through TenderIdsByCurrency keeps that id.
        /// </summary>
        public TenderType GetTenderById(string tenderId, string storeId, bool usedTenderType = true) => new TenderType { Id = tenderId };
        /// <summary>
        /// Function-based lookups return fixed ids, "card" here and "cash" for the overload with a
        /// foreign currency flag, with the function copied in.
        /// </summary>
        public TenderType GetTenderType(TenderTypeFunction function, string storeId, bool usedTenderType = true) => new TenderType { Id = "card", Function = function };
        public TenderType GetTenderType(TenderTypeFunction function, bool foreignCurrency, string storeId, bool usedTenderType = true) => new TenderType { Id = "cash", Function = function };
        public List<StoreTenderTypeCurrency> GetStoreTenderTypeCurrencies() => throw new NotImplementedException();
    }

    internal class HintRepository : IHintRepository
    {
        private readonly List<Hint> hints = new List<Hint>();

        /// <summary>
        /// List.Find returns null when no hint matches both staff id and type.
        /// </summary>
        public Hint GetHint(string staffId, Hint.HintTypes hintType) => hints.Find(x => x.StaffId == staffId && x.HintType == hintType);

        /// <summary>
        /// Removing first keeps at most one hint per staff id and type, so a second save replaces
        /// the first.
        /// </summary>
        public void SaveHint(Hint hint)
        {
            hints.RemoveAll(x => x.StaffId == hint.StaffId && x.HintType == hint.HintType);
            hints.Add(hint);
        }

        /// <summary>
        /// Drops every hint type for that staff id and leaves other staff untouched.
        /// </summary>
        public void ResetHints(string staffId) => hints.RemoveAll(x => x.StaffId == staffId);
    }

    internal class LastReceiptRepository : IRemoteTerminalRepository
    {
        /// <summary>
        /// Settable so a test can change the remote answer between calls.
        /// </summary>
        public string LastReceiptId { get; set; }

        /// <summary>
        /// The terminal id is ignored, so every terminal gets the same answer.
        /// </summary>
        public string GetLastReceiptID(string terminalId) => LastReceiptId;
    }
}
