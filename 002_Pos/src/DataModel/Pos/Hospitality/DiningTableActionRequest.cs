/*
 * Carries the fields of one dining-table action; DiningTableRepository.DiningTableChangeAction
 * posts it whole under the field name arg.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Hospitality
{
    public class DiningTableActionRequest
    {
        public string StoreId { get; set; }
        public string TerminalId { get; set; }
        public string StaffId { get; set; }
        public string SaleType { get; set; }
        public string ActionCode { get; set; }
        public int CoverNumber { get; set; }
        public int DiningTableId { get; set; }
        public int MainStatus { get; set; }
        public string ReceiptNumber { get; set; }
    }
}
