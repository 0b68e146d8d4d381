/*
 * A numbered, voidable line that posts an amount to an account, with a reference to a tender line.
 */
using MelriVik.Omni.Domain.DataModel.Base.Retail;

namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions
{
    public class IncomeExpenseLine : BaseLine
    {
        public string AccountNumber { get; set; }
        public Money Amount { get; set; }
        public string TenderLineReference { get; set; }

        /// <summary>
        /// Only sets the flag; no amount is changed and nothing is recalculated here.
        /// </summary>
        public void Void()
        {
            Voided = true;
        }
    }
}
