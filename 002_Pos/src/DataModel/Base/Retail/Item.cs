/*
 * Base item data: Detail starts as empty text and ItemUnitOfMeasures as an empty list, while Price
 * and UnitOfMeasure start null.
 */
using System.Collections.Generic;

namespace MelriVik.Omni.Domain.DataModel.Base.Retail
{
    public class Item
    {
        public string Id { get; set; }
        public string Description { get; set; }
        public string Detail { get; set; } = string.Empty;
        public Money Price { get; set; }
        public UnitOfMeasure UnitOfMeasure { get; set; }
        public List<ItemUnitOfMeasure> ItemUnitOfMeasures { get; set; } = new List<ItemUnitOfMeasure>();
    }
}
