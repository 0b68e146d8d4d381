/*
 * An item variant with its dimension values. GetVariantDimension counts from 1 and returns empty
 * text when out of range. ToString joins the non-empty dimensions with spaces, e.g. Red, empty, L
 * gives Red L.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelriVik.Omni.Domain.DataModel.Base.Retail
{
    public class VariantRegistration
    {
        public string Id { get; set; }
        public string ItemId { get; set; }
        public List<string> Dimensions { get; set; } = new List<string>();

        public string GetVariantDimension(int dimension)
        {
            return dimension >= 1 && dimension <= Dimensions.Count ? Dimensions[dimension - 1] : string.Empty;
        }

        public override string ToString()
        {
            return string.Join(" ", Dimensions.Where(x => !string.IsNullOrEmpty(x)));
        }
    }
}
