/*
 * Reads and changes dining tables through the service. Each method posts an anonymous object,
 * whose property names become the JSON field names, and returns the deserialized reply; PostData
 * throws on a failed or empty one.
 */
using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Pos.Hospitality;
using MelriVik.Omni.Domain.Services.Pos.Hospitality;
using MelriVik.Omni.Infrastructure.Data.Omniservice.Base;

namespace MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Hospitality
{
    public class DiningTableRepository : BaseRepository, IDiningTableRepository
    {
        public List<HospDiningTable> GetDiningTablesByHospitalityType(string storeId, string terminalId, string staffId, HospType hospType)
        {
            const string URL = "DiningTablesGetByHospType";
            // Only hospType.Id is sent, so hospType must not be null.
            var req = new
            {
                storeId,
                terminalId,
                staffId,
                hospTypeId = hospType.Id
            };

            return PostData<List<HospDiningTable>>(req, URL);
        }

        public HospDiningTable DiningTableChangeAction(DiningTableActionRequest request)
        {
            const string URL = "DiningTableChangeAction";
            var req = new
            {
                arg = request
            };

            return PostData<HospDiningTable>(req, URL);
        }
    }
}
