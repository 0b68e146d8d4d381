namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions.Calculators.Price
{
    public abstract class PriceCalculator
    {
        // Unit price including tax of the sale line's item in the given store
        public abstract decimal GetUnitPrice(string storeId, SaleLine saleLine);
    }
}
