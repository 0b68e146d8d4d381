/*
 * Pulls point-of-sale master data from a remote service, one method per data set. Each method
 * builds an anonymous request from its parameters and passes it, with an endpoint name, to the
 * inherited PostData call. Most methods take batchSize, fullReplication, lastKey and maxKey,
 * forward them unchanged, and return a data-set-specific response type. storeId and terminalId are
 * added only where a method takes them. The class keeps no state between calls, so lastKey and
 * maxKey must be supplied by the caller every time. ReplicateSystemSettings sends nothing, and
 * ReplicateTransaction sends a transaction object and returns a bool.
 */
using MelriVik.Omni.Domain.DataModel.Base.Replication;
using MelriVik.Omni.Domain.DataModel.Pos.Replication;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Base;

namespace MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Replication
{
    /// <summary>
    /// Derives only from BaseRepository and implements no service interface, unlike the loyalty,
    /// offer, recommendation and terminal repositories.
    /// </summary>
    public class ReplicationRepository : BaseRepository
    {
        /// <summary>
        /// This is a store-scoped request for items: storeId plus the four batch parameters, with
        /// the endpoint named exactly as the method.
        /// </summary>
        public ReplItemResponse ReplicateItems(string storeId, int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateItems";
            // Anonymous type member names come from the parameter names, so renaming a parameter
            // renames the member PostData receives. This holds for every request object in the
            // class.
            var req = new
            {
                storeId,
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            // The result is returned as PostData gives it, with no check or retry in this class.
            return PostData<ReplItemResponse>(req, URL);
        }

        /// <summary>
        /// One of three methods that also send terminalId, along with ReplInvBarcodeMasks and
        /// ReplInvBarcodeMaskSegments. Its endpoint name, ReplInvItemUOM, does not match the method
        /// name, so searching by one name will not find the other.
        /// </summary>
        public ReplItemUnitOfMeasureResponse ReplicateItemUnitOfMeasures(string storeId, string terminalId, int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplInvItemUOM";
            var req = new
            {
                storeId,
                terminalId,
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplItemUnitOfMeasureResponse>(req, URL);
        }

        /// <summary>
        /// Barcodes are scoped by store alone, while the barcode mask and mask segment methods that
        /// follow add terminalId. Callers should not assume the barcode calls share one parameter
        /// list.
        /// </summary>
        public ReplBarcodeResponse ReplicateBarcodes(string storeId, int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateBarcodes";
            var req = new
            {
                storeId,
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplBarcodeResponse>(req, URL);
        }

        /// <summary>
        /// Unlike most methods, the method name keeps the ReplInv prefix of its endpoint rather
        /// than starting with Replicate.
        /// </summary>
        public ReplBarcodeMaskResponse ReplInvBarcodeMasks(string storeId, string terminalId, int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplInvBarcodeMasks";
            var req = new
            {
                storeId,
                terminalId,
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplBarcodeMaskResponse>(req, URL);
        }

        /// <summary>
        /// Sends the same six request members as ReplInvBarcodeMasks but uses a separate endpoint
        /// and response type. Each method is typed, so the two responses cannot be swapped without
        /// a compile error.
        /// </summary>
        public ReplBarcodeMaskSegmentResponse ReplInvBarcodeMaskSegments(string storeId, string terminalId, int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplInvBarcodeMaskSegments";
            var req = new
            {
                storeId,
                terminalId,
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplBarcodeMaskSegmentResponse>(req, URL);
        }

        /// <summary>
        /// Store-scoped like ReplicateItems; the five parameters map one to one onto the request
        /// members.
        /// </summary>
        public ReplExtendedVariantValuesResponse ReplicateExtendedVariantValues(string storeId, int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateExtendedVariantValues";
            var req = new
            {
                storeId,
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplExtendedVariantValuesResponse>(req, URL);
        }

        /// <summary>
        /// Item categories are requested per store, with the same batch parameters as the other
        /// store-scoped calls.
        /// </summary>
        public ReplItemCategoryResponse ReplicateItemCategories(string storeId, int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateItemCategories";
            var req = new
            {
                storeId,
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplItemCategoryResponse>(req, URL);
        }

        /// <summary>
        /// Product groups use the same store-scoped request shape and their own response type.
        /// </summary>
        public ReplProductGroupResponse ReplicateProductGroups(string storeId, int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateProductGroups";
            var req = new
            {
                storeId,
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplProductGroupResponse>(req, URL);
        }

        /// <summary>
        /// Staff records are requested per store. ReplicateStaffStoreLink, at the end of the class,
        /// is a separate call with its own response type.
        /// </summary>
        public ReplStaffResponse ReplicateStaff(string storeId, int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateStaff";
            var req = new
            {
                storeId,
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplStaffResponse>(req, URL);
        }

        /// <summary>
        /// Takes no parameters and sends an empty anonymous object, so there are no batch keys to
        /// pass and the settings come from a single call.
        /// </summary>
        public ReplSystemSettingsResponse ReplicateSystemSettings()
        {
            const string URL = "ReplicateSystemSettings";
            var req = new
            {
            };

            return PostData<ReplSystemSettingsResponse>(req, URL);
        }

        /// <summary>
        /// Not scoped by store or terminal: the request carries only the four batch parameters.
        /// Contrast ReplicateItemUnitOfMeasures, which adds both storeId and terminalId.
        /// </summary>
        public ReplUnitOfMeasureResponse ReplicateUnitOfMeasure(int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateUnitOfMeasure";
            var req = new
            {
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplUnitOfMeasureResponse>(req, URL);
        }

        /// <summary>
        /// Item variant registrations are requested per store.
        /// </summary>
        public ReplItemVariantRegistrationResponse ReplicateItemVariantRegistration(string storeId, int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateItemVariantRegistration";
            var req = new
            {
                storeId,
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplItemVariantRegistrationResponse>(req, URL);
        }

        /// <summary>
        /// Prices are requested per store, with the standard batch parameters.
        /// </summary>
        public ReplPriceResponse ReplicatePrice(string storeId, int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicatePrice";
            var req = new
            {
                storeId,
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplPriceResponse>(req, URL);
        }

        /// <summary>
        /// Currencies are not store-scoped; the request holds only the batch parameters, as in
        /// ReplicateCurrencyExchRate below.
        /// </summary>
        public ReplCurrencyResponse ReplicateCurrency(int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateCurrency";
            var req = new
            {
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplCurrencyResponse>(req, URL);
        }

        /// <summary>
        /// Uses the same unscoped request shape as ReplicateCurrency, with its own endpoint and
        /// response type.
        /// </summary>
        public ReplCurrencyExchRateResponse ReplicateCurrencyExchRate(int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateCurrencyExchRate";
            var req = new
            {
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplCurrencyExchRateResponse>(req, URL);
        }

        /// <summary>
        /// Customers are requested without storeId.
        /// </summary>
        public ReplCustomerResponse ReplicateCustomer(int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateCustomer";
            var req = new
            {
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplCustomerResponse>(req, URL);
        }

        /// <summary>
        /// Discounts are requested per store.
        /// </summary>
        public ReplDiscountResponse ReplicateDiscounts(string storeId, int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateDiscounts";
            var req = new
            {
                storeId,
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplDiscountResponse>(req, URL);
        }

        /// <summary>
        /// The store list itself is requested with no storeId in the request.
        /// </summary>
        public ReplStoreResponse ReplicateStores(int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateStores";
            var req = new
            {
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplStoreResponse>(req, URL);
        }

        /// <summary>
        /// Tax setup is requested without storeId.
        /// </summary>
        public ReplTaxSetupResponse ReplicateTaxSetup(int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateTaxSetup";
            var req = new
            {
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplTaxSetupResponse>(req, URL);
        }

        /// <summary>
        /// Terminals are filtered by storeId in the request, not by terminalId.
        /// </summary>
        public ReplTerminalResponse ReplicateTerminals(string storeId, int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateTerminals";
            var req = new
            {
                storeId,
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplTerminalResponse>(req, URL);
        }

        /// <summary>
        /// Tender types are requested without storeId, while ReplicateStoreTenderTypes below adds
        /// it. The two use separate endpoints and response types.
        /// </summary>
        public ReplTenderTypeResponse ReplicateTenderType(int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateTenderType";
            var req = new
            {
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplTenderTypeResponse>(req, URL);
        }

        public ReplStoreTenderTypeResponse ReplicateStoreTenderTypes(string storeId, int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateStoreTenderTypes";
            var req = new
            {
                storeId,
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplStoreTenderTypeResponse>(req, URL);
        }

        /// <summary>
        /// Store tender type currencies are requested per store.
        /// </summary>
        public ReplStoreTenderTypeCurrencyResponse ReplicateStoreTenderTypeCurrency(string storeId, int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateStoreTenderTypeCurrency";
            var req = new
            {
                storeId,
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplStoreTenderTypeCurrencyResponse>(req, URL);
        }

        /// <summary>
        /// Plu data is requested per store.
        /// </summary>
        public ReplPluResponse ReplicatePlu(string storeId, int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicatePlu";
            var req = new
            {
                storeId,
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplPluResponse>(req, URL);
        }

        /// <summary>
        /// This is the only method here that sends a data object instead of batch parameters. The
        /// whole ReplicateTransaction argument goes into a request member named list, and the bool
        /// from PostData is returned unchanged.
        /// </summary>
        public bool ReplicateTransaction(ReplicateTransaction list)
        {
            const string URL = "ReplicateTransaction";
            var req = new
            {
                list
            };

            return PostData<bool>(req, URL);
        }

        /// <summary>
        /// The Hosp calls from here through ReplicateHospStatusColorSet send only the four batch
        /// parameters, with no storeId.
        /// </summary>
        public ReplHospActionResponse ReplicateHospAction(int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateHospAction";
            var req = new
            {
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplHospActionResponse>(req, URL);
        }

        /// <summary>
        /// Dining table main status follows the unscoped Hosp request shape.
        /// </summary>
        public ReplHospDiningTblMainStatusResponse ReplicateHospDiningTblMainStatus(int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateHospDiningTblMainStatus";
            var req = new
            {
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplHospDiningTblMainStatusResponse>(req, URL);
        }

        /// <summary>
        /// Standard texts use the same unscoped request shape.
        /// </summary>
        public ReplHospStandardTextResponse ReplicateHospStandardText(int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateHospStandardText";
            var req = new
            {
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplHospStandardTextResponse>(req, URL);
        }

        /// <summary>
        /// Setline and set data are fetched by separate calls, each returning its own response
        /// type.
        /// </summary>
        public ReplHospStatusActionSetlineResponse ReplicateHospStatusActionSetline(int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateHospStatusActionSetline";
            var req = new
            {
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplHospStatusActionSetlineResponse>(req, URL);
        }

        public ReplHospStatusActionSetResponse ReplicateHospStatusActionSet(int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateHospStatusActionSet";
            var req = new
            {
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplHospStatusActionSetResponse>(req, URL);
        }

        /// <summary>
        /// Color setlines and color sets, like action setlines and sets, are fetched by separate
        /// calls.
        /// </summary>
        public ReplHospStatusColorSetlineResponse ReplicateHospStatusColorSetline(int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateHospStatusColorSetline";
            var req = new
            {
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplHospStatusColorSetlineResponse>(req, URL);
        }

        public ReplHospStatusColorSetResponse ReplicateHospStatusColorSet(int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateHospStatusColorSet";
            var req = new
            {
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplHospStatusColorSetResponse>(req, URL);
        }

        /// <summary>
        /// ReplicateHospType is the first Hosp call to send storeId.
        /// </summary>
        public ReplHospTypeResponse ReplicateHospType(string storeId, int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateHospType";
            var req = new
            {
                storeId,
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplHospTypeResponse>(req, URL);
        }

        /// <summary>
        /// Restaurant menu types are requested per store.
        /// </summary>
        public ReplRestaurantMenuTypeResponse ReplicateRestaurantMenuType(string storeId, int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateRestaurantMenuType";
            var req = new
            {
                storeId,
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplRestaurantMenuTypeResponse>(req, URL);
        }

        /// <summary>
        /// Staff store links are requested per store, separately from ReplicateStaff.
        /// </summary>
        public ReplStaffStoreLinkResponse ReplicateStaffStoreLink(string storeId, int batchSize, bool fullReplication, string lastKey, string maxKey)
        {
            const string URL = "ReplicateStaffStoreLink";
            var req = new
            {
                storeId,
                batchSize,
                fullReplication,
                lastKey,
                maxKey
            };

            return PostData<ReplStaffStoreLinkResponse>(req, URL);
        }
    }
}
