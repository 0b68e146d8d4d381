/*
 * Provides hospitality (table-service) data for a terminal by delegating to hospitality,
 * dining-table and staff repositories. Dining tables are fetched for one hospitality type, and
 * each table is then filled in with its GUI status and main status, looked up through the type's
 * color set and action set, and with its owner resolved to a full staff record. If any table ends
 * up without a GUI status, the whole call fails. Table actions are packed into a
 * DiningTableActionRequest carrying the terminal's store, terminal and staff ids, and the
 * repository returns the updated table. The async members run the synchronous ones through
 * Task.Run.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MelriVik.Omni.Domain.DataModel.Base.Menu;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Pos.DTO;
using MelriVik.Omni.Domain.DataModel.Pos.Hospitality;
using MelriVik.Omni.Domain.DataModel.Pos.Replication;
using MelriVik.Omni.Domain.Services.Pos.Staffs;

namespace MelriVik.Omni.Domain.Services.Pos.Hospitality
{
    public class HospitalityService
    {
        private IHospitalityRepository hospitalityRepository;
        private IDiningTableRepository diningTableRepository;
        private IStaffRepository staffRepository;

        public HospitalityService(IHospitalityRepository HospitalityRepository, IDiningTableRepository DiningTableRepository, IStaffRepository staffRepository)
        {
            hospitalityRepository = HospitalityRepository;
            diningTableRepository = DiningTableRepository;
            this.staffRepository = staffRepository;
        }

        /// <summary>
        /// The staff-and-store default wins; the terminal's DefaultHospType is used only when the
        /// repository returns null or an empty string.
        /// </summary>
        public string GetDefaultHospTypeId(Terminal terminal)
        {
            var hospTypeId = hospitalityRepository.GetDefaultHospTypeIdByStaffAndStore(terminal.Staff.Id, terminal.Store.Id);
            if (string.IsNullOrEmpty(hospTypeId))
                hospTypeId = terminal.DefaultHospType;
            return hospTypeId;
        }

        public List<HospDiningTable> GetDiningTables(string storeId, string terminalId, string staffId, HospType hospType)
        {
            var tables = diningTableRepository.GetDiningTablesByHospitalityType(storeId, terminalId, staffId, hospType);
            foreach (var diningTable in tables)
            {
                // Both statuses are resolved per table from the type's sets, so the same
                // GuiStatusId can map to different statuses under different hospitality types.
                diningTable.GuiStatus = hospitalityRepository.GetHospGuiStatus(hospType.ColorSetId, diningTable.GuiStatusId);
                diningTable.MainStatus = hospitalityRepository.GetHospMainStatus(hospType.ActionSetId, diningTable.MainStatusId);
                // Only Owner.Id is read from the repository's table, so Owner must already be
                // non-null; the full user record then replaces it.
                diningTable.Owner = new StaffService(staffRepository).GetUser(diningTable.Owner.Id);
            }
            // The check runs after every table is filled in, so one table whose status id is
            // missing from the color set fails the entire list rather than just that table.
            if (tables.Where(x => x.GuiStatus == null).Count() > 0)
                throw new UIException(UIErrorMsgCode.ErrorReplicatingHospStatus);

            return tables;
        }

        public HospDiningTable PerformDiningTableAction(Terminal terminal, HospType hospitalityType, HospAction actionToPerform, HospDiningTable diningTable, int coverNumber, string receiptNumber = "")
        {
            DiningTableActionRequest request = new DiningTableActionRequest();
            request.StoreId = terminal.Store.Id;
            request.TerminalId = terminal.Id;
            request.StaffId = terminal.Staff.Id;
            request.SaleType = hospitalityType.Id;
            request.ActionCode = actionToPerform.Id;
            request.CoverNumber = coverNumber;
            // Both ids must convert to Int32; Convert.ToInt32 throws FormatException for a
            // non-numeric string.
            request.DiningTableId = System.Convert.ToInt32(diningTable.Id);
            // The request carries the table's main status as currently held here, alongside the
            // requested action code.
            request.MainStatus = System.Convert.ToInt32(diningTable.MainStatusId);
            request.ReceiptNumber = receiptNumber;
            return diningTableRepository.DiningTableChangeAction(request);
        }

        public async Task<HospDiningTable> PerformDiningTableActionAsync(Terminal terminal, HospType hospitalityType, HospAction actionToPerform, HospDiningTable diningTable, int coverNumber, string receiptNumber = "")
        {
            // Task.Run moves the blocking repository call off the caller's thread; exceptions from
            // it surface at the await.
            return await Task.Run(() => this.PerformDiningTableAction(terminal, hospitalityType, actionToPerform, diningTable, coverNumber, receiptNumber));
        }

        public HospType GetHospType(string hospitalityTypeId, string storeId)
        {
            return hospitalityRepository.GetHospTypeById(hospitalityTypeId, storeId);
        }

        public async Task<HospType> GetTypeAsync(string hospitalityTypeId, string storeId)
        {
            return await Task.Run(() => this.GetHospType(hospitalityTypeId, storeId));
        }

        public List<HospType> GetHospTypes(string storeId, string filterString = "")
        {
            return hospitalityRepository.GetHospTypes(storeId, filterString);
        }

        public List<RestaurantMenuType> GetRestaurantMenuTypes(string storeId)
        {
            return hospitalityRepository.GetRestaurantMenuTypesByStoreId(storeId);
        }

        public RestaurantMenuType GetRestaurantMenuType(string storeId, string orderId)
        {
            return hospitalityRepository.GetRestaurantMenuTypeByIds(storeId, orderId);
        }

        public List<HospStandardText> GetStandardTexts()
        {
            return hospitalityRepository.GetStandardTexts();
        }

        public async Task<List<HospStandardText>> GetStandardTextsAsync()
        {
            return await Task.Run(() => this.GetStandardTexts());
        }


        public async Task<List<HospDiningTable>> GetDiningTablesAsync(string storeId, string terminalId, string staffId, HospType hospType)
        {
            return await Task.Run(() => this.GetDiningTables(storeId, terminalId, staffId, hospType));
        }
    }
}
