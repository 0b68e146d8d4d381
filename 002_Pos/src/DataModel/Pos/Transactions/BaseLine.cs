/*
 * Fields shared by all lines, a number and a voided flag; voided payment lines drop out of
 * PayableTransaction's payment total.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions
{
    public abstract class BaseLine
    {
        public int LineNumber { get; set; }
        public bool Voided { get; set; }
    }
}
