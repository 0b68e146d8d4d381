/*
 * A sellable item with its variants, chosen variant, barcode, images and a flag for whether
 * cross-selling exists.
 */
using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Base.Retail;

namespace MelriVik.Omni.Domain.DataModel.Pos.Items
{
    public class RetailItem : Item
    {
        public VariantRegistration SelectedVariant { get; set; }
        /// <summary>
        /// Variants and Images start as empty lists, so callers can add to them without a null
        /// check; SelectedVariant and Barcode stay null until set.
        /// </summary>
        public List<VariantRegistration> Variants { get; set; } = new List<VariantRegistration>();
        public bool CrossSellingExists { get; set; }
        public Barcode Barcode { get; set; }
        public List<ImageView> Images { get; set; } = new List<ImageView>();
    }
}
