namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions.Calculators.Tax
{
    public abstract class TaxCalculator
    {
        // The tax contained in an amount (including tax) of the sale line
        public abstract decimal GetTax(SaleLine saleLine, decimal amountWithTax);
    }
}
