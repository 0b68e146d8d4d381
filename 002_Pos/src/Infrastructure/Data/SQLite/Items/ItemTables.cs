/*
 * Declares the sqlite-net row classes of the item data read by ItemRepository and
 * BarcodeMaskRepository. Tables with a natural id use it as primary key, and ItemId is indexed
 * where rows are fetched per item.
 */
using SQLite;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Items
{
    // Rows of the replicated item tables; Key joins the fields that identify a record
    [Table("Item")]
    public class ItemRow
    {
        [PrimaryKey]
        public string Id { get; set; }
        public string Description { get; set; }
        public string Detail { get; set; }
        /// <summary>
        /// Base unit, used when no unit is requested.
        /// </summary>
        public string UnitOfMeasureId { get; set; }
        public bool CrossSellingExists { get; set; }
    }

    [Table("ItemUnitOfMeasure")]
    public class ItemUnitOfMeasureRow
    {
        [PrimaryKey]
        public string Key { get; set; }
        /// <summary>
        /// Indexed because units are fetched per item.
        /// </summary>
        [Indexed]
        public string ItemId { get; set; }
        public string Id { get; set; }
    }

    [Table("UnitOfMeasure")]
    public class UnitOfMeasureRow
    {
        [PrimaryKey]
        public string Id { get; set; }
        public string Description { get; set; }
    }

    [Table("Barcode")]
    public class BarcodeRow
    {
        // Upper case
        [PrimaryKey]
        public string Id { get; set; }
        public string ItemId { get; set; }
        /// <summary>
        /// VariantId and UnitOfMeasureId may be empty; an empty unit lets the caller's unit apply.
        /// </summary>
        public string VariantId { get; set; }
        public string UnitOfMeasureId { get; set; }
    }

    [Table("BarcodeMask")]
    public class BarcodeMaskRow
    {
        [PrimaryKey]
        public string Id { get; set; }
        public string Prefix { get; set; }
    }

    [Table("BarcodeMaskSegment")]
    public class BarcodeMaskSegmentRow
    {
        [PrimaryKey]
        public string Key { get; set; }
        public string MaskId { get; set; }
        /// <summary>
        /// Position within the mask; segments are sorted by it.
        /// </summary>
        public int Number { get; set; }
        /// <summary>
        /// Stored as an int and cast to BarcodeSegmentType when read.
        /// </summary>
        public int SegmentType { get; set; }
        public int Length { get; set; }
        public int Decimals { get; set; }
    }

    [Table("ItemVariantRegistration")]
    public class VariantRow
    {
        [PrimaryKey]
        public string Key { get; set; }
        [Indexed]
        public string ItemId { get; set; }
        public string Id { get; set; }
        // JSON list of the dimension values
        public string Dimensions { get; set; }
    }

    [Table("Price")]
    public class PriceRow
    {
        [PrimaryKey]
        public string Key { get; set; }
        public string StoreId { get; set; }
        /// <summary>
        /// Indexed because each price lookup fetches all rows of one item.
        /// </summary>
        [Indexed]
        public string ItemId { get; set; }
        /// <summary>
        /// Here and in the next three fields an empty string matches any value in FindPrice.
        /// </summary>
        public string VariantId { get; set; }
        public string UnitOfMeasureId { get; set; }
        public string CustomerDiscountGroup { get; set; }
        public string LoyaltySchemeCode { get; set; }
        public decimal UnitPrice { get; set; }
    }

    [Table("Plu")]
    public class PluRow
    {
        [PrimaryKey]
        public string Key { get; set; }
        /// <summary>
        /// PageId and PageIndex place the PLU button: page first, then position.
        /// </summary>
        public int PageId { get; set; }
        public int PageIndex { get; set; }
        public string ItemId { get; set; }
        // The button's picture (base64)
        public string Image { get; set; }
    }
}
