/*
 * Wraps one payment line of a past transaction as a single-property data carrier.
 */
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;

namespace MelriVik.Omni.Domain.DataModel.Pos.DTO.Domain
{
    public class TenderHistoryDTO
    {
        public PaymentLine TenderLine { get; set; }
    }
}
