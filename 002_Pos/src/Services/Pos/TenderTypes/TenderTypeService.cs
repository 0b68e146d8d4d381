/*
 * Picks, through ITenderTypeRepository, the tender type a payment uses in a store. A points tender
 * is found in two steps: first the tender id for the points currency code, then the tender with
 * that id.
 */
using System.Threading.Tasks;
using MelriVik.Omni.Domain.DataModel.Pos.TenderTypes;

namespace MelriVik.Omni.Domain.Services.Pos.TenderTypes
{
    public class TenderTypeService
    {
        /// <summary>
        /// Currency code that marks the loyalty points tender; GetTenderTypeByName looks it up for
        /// TenderTypeName.Points.
        /// </summary>
        public const string PointsCurrencyCode = "LOY";

        private ITenderTypeRepository tenderTypeRepository;

        public TenderTypeService(ITenderTypeRepository tenderTypeRepository)
        {
            this.tenderTypeRepository = tenderTypeRepository;
        }

        public TenderType GetTenderTypeByName(TenderTypeName name, string storeId)
        {
            switch (name)
            {
                case TenderTypeName.Cash:
                    return tenderTypeRepository.GetTenderType(TenderTypeFunction.Simple, false, storeId);
                case TenderTypeName.Points:
                    return GetTenderTypeByCurrencyCode(PointsCurrencyCode, storeId);
                // Any name other than Cash and Points maps to the EftPayment tender function.
                default:
                    return tenderTypeRepository.GetTenderType(TenderTypeFunction.EftPayment, storeId);
            }
        }

        public async Task<TenderType> GetTenderTypeByNameAsync(TenderTypeName name, string storeId)
        {
            // Runs the synchronous lookup on a thread-pool task.
            return await Task.Run(() => GetTenderTypeByName(name, storeId));
        }

        public TenderType GetTenderTypeByCurrencyCode(string currencyCode, string storeId)
        {
            return GetTenderById(tenderTypeRepository.GetTenderTypeIdByCurrencyCode(currencyCode, storeId), storeId);
        }

        public TenderType GetTenderById(string tenderId, string storeId)
        {
            return tenderTypeRepository.GetTenderById(tenderId, storeId);
        }
    }
}
