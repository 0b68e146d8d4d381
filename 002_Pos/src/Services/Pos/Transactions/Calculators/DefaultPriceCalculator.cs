/*
 * Gets a sale line's unit price from the local transaction repository, by store, item, variant and
 * unit of measure.
 */
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Calculators.Price;

namespace MelriVik.Omni.Domain.Services.Pos.Transactions.Calculators
{
    // Prices from the local price table
    public class DefaultPriceCalculator : PriceCalculator
    {
        private readonly ILocalTransactionRepository repository;

        public DefaultPriceCalculator(ILocalTransactionRepository repository)
        {
            this.repository = repository;
        }

        public override decimal GetUnitPrice(string storeId, SaleLine saleLine)
        {
            var item = saleLine.Item;
            // Only a RetailItem can carry a selected variant. Other items, or a RetailItem with no
            // variant selected, pass an empty variant id, and a missing unit of measure passes an
            // empty id the same way.
            var variantId = (item as RetailItem)?.SelectedVariant?.Id ?? string.Empty;
            var uomId = item.UnitOfMeasure?.Id ?? string.Empty;
            return repository.GetItemPrice(storeId, item.Id, variantId, uomId, string.Empty, string.Empty);
        }
    }
}
