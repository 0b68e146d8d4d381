/*
 * Reads the replicated hospitality setup from SQLite and maps the rows to domain objects. That
 * setup covers status sets, hospitality types, restaurant menu types, staff defaults and standard
 * texts. A status lookup first calls StatusLine to find the line in a colour set or an action set.
 * It then calls MainStatusDescription to fetch the text from the main status table. Each helper
 * opens its own connection, so one status lookup opens two connections in turn, and standard texts
 * are stored as JSON and deserialized whole.
 */
using System.Collections.Generic;
using System.Linq;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB;
using MelriVik.Omni.Domain.DataModel.Base.Menu;
using MelriVik.Omni.Domain.DataModel.Pos.Hospitality;
using MelriVik.Omni.Domain.Services.Pos.Hospitality;
using Newtonsoft.Json;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Hospitality
{
    public class HospitalityRepository : IHospitalityRepository
    {
        // Null when the colour set has no such status
        public HospGuiStatus GetHospGuiStatus(string colorSetId, string guiStatusNo)
        {
            var line = StatusLine<HospColorSetLineRow>(colorSetId, guiStatusNo);
            // The description is looked up in the main status table by the same status id, so a
            // colour line without a main status row yields a null Description.
            return line == null ? null : new HospGuiStatus { Id = line.StatusId, Description = MainStatusDescription(line.StatusId), Color = line.Color };
        }

        public HospMainStatus GetHospMainStatus(string actionSetId, string mainStatusNo)
        {
            var line = StatusLine<HospActionSetLineRow>(actionSetId, mainStatusNo);
            // As for GUI statuses, a missing main status row leaves Description null while Id is
            // still set.
            return line == null ? null : new HospMainStatus { Id = line.StatusId, Description = MainStatusDescription(line.StatusId) };
        }

        // The hospitality types are replicated for the terminal's store
        public HospType GetHospTypeById(string hospitalityTypeId, string storeId)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // storeId plays no part in the query; Find returns null for an unknown id and
                // ToHospType passes that null through.
                return ToHospType(db.Find<HospTypeRow>(hospitalityTypeId));
            }
        }

        public List<RestaurantMenuType> GetRestaurantMenuTypesByStoreId(string storeId)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // ToList ends the SQL part (filter and order by Id), and the mapping to
                // RestaurantMenuType runs in memory.
                return db.Table<RestaurantMenuTypeRow>().Where(x => x.StoreId == storeId).OrderBy(x => x.Id).ToList().Select(ToMenuType).ToList();
            }
        }

        public RestaurantMenuType GetRestaurantMenuTypeByIds(string storeId, string orderId)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // orderId is matched against the menu type's Id within the store; null when
                // nothing matches.
                var row = db.Table<RestaurantMenuTypeRow>().Where(x => x.StoreId == storeId && x.Id == orderId).FirstOrDefault();
                return row == null ? null : ToMenuType(row);
            }
        }

        public string GetDefaultHospTypeIdByStaffAndStore(string staffId, string storeId)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // Null both when no staff-store link exists and when the link has no default type.
                return db.Table<StaffStoreLinkRow>().Where(x => x.StaffId == staffId && x.StoreId == storeId).FirstOrDefault()?.DefaultHospType;
            }
        }

        // filterString: part of the id, or empty for all
        public List<HospType> GetHospTypes(string storeId, string filterString)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // The whole table is loaded, then the filter runs in memory with case-sensitive
                // string.Contains, and storeId is not used; for filter "BAR", ids "BAR1" and
                // "TOBAR" match while "bar2" does not.
                return db.Table<HospTypeRow>().OrderBy(x => x.Id).ToList()
                    .Where(x => string.IsNullOrEmpty(filterString) || x.Id.Contains(filterString)).Select(ToHospType).ToList();
            }
        }

        public List<HospStandardText> GetStandardTexts()
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // Seq auto-increments, so the texts come back in insertion order; each row's Json
                // holds a complete HospStandardText.
                return db.Table<HospStandardTextRow>().OrderBy(x => x.Seq).ToList().Select(x => JsonConvert.DeserializeObject<HospStandardText>(x.Json)).ToList();
            }
        }

        /// <summary>
        /// Generic over the two set-line tables: the constraint gives access to SetId and StatusId,
        /// new() lets sqlite-net build T, and T's Table attribute picks the table.
        /// </summary>
        private static T StatusLine<T>(string setId, string statusId) where T : HospStatusSetLineRow, new()
        {
            using (var db = SqliteHelper.GetConnection())
            {
                return db.Table<T>().Where(x => x.SetId == setId && x.StatusId == statusId).FirstOrDefault();
            }
        }

        private static string MainStatusDescription(string statusId)
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // Null when the status has no row.
                return db.Find<HospMainStatusRow>(statusId)?.Description;
            }
        }

        private static HospType ToHospType(HospTypeRow row)
        {
            // Null rows map to null so Find results can be passed straight in.
            return row == null ? null : new HospType { Id = row.Id, ColorSetId = row.ColorSetId, ActionSetId = row.ActionSetId };
        }

        private static RestaurantMenuType ToMenuType(RestaurantMenuTypeRow row)
        {
            // Id is passed through the constructor, the other fields through initializers.
            return new RestaurantMenuType(row.Id) { StoreId = row.StoreId, CodeOnPos = row.CodeOnPos };
        }
    }
}
