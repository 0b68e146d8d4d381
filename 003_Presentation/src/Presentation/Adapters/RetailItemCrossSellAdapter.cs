using System;
using MelriVik.Omni.Domain.DataModel.Pos.Items;

namespace Presentation.Adapters
{
    // The cross-sell list shows its items as the item search list does.
    public class RetailItemCrossSellAdapter : RetailItemSearchAdapter
    {
        public RetailItemCrossSellAdapter(Action<RetailItem> onClick) : base(null, onClick)
        {
        }
    }
}
