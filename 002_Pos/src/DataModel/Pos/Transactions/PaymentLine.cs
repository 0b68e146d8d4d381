/*
 * A numbered, voidable line holding one payment; AddTenderLine numbers each new line one above the
 * highest existing number.
 */
using MelriVik.Omni.Domain.DataModel.Pos.Payments;

namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions
{
    public class PaymentLine : BaseLine
    {
        public Payment Payment { get; set; }
    }
}
