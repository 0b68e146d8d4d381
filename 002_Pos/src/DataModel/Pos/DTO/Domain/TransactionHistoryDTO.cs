/*
 * Identifies a past transaction by the store, terminal and transaction number it carries together.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.DTO.Domain
{
    public class TransactionHistoryDTO
    {
        public string StoreId { get; set; }
        public string TerminalId { get; set; }
        public string TransactionNumber { get; set; }
    }
}
