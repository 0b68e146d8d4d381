/*
 * Row classes for the replicated hospitality setup read by HospitalityRepository. Types with a
 * single Id use it as the primary key. The others carry a separate Key as primary key and keep
 * their lookup fields, such as StoreId or SetId, as plain columns that are queried by value.
 */
using SQLite;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Hospitality
{
    [Table("HospType")]
    public class HospTypeRow
    {
        [PrimaryKey]
        public string Id { get; set; }
        public string ColorSetId { get; set; }
        public string ActionSetId { get; set; }
    }

    [Table("RestaurantMenuType")]
    public class RestaurantMenuTypeRow
    {
        [PrimaryKey]
        public string Key { get; set; }
        public string StoreId { get; set; }
        public string Id { get; set; }
        public string CodeOnPos { get; set; }
    }

    [Table("StaffStoreLink")]
    public class StaffStoreLinkRow
    {
        [PrimaryKey]
        public string Key { get; set; }
        public string StaffId { get; set; }
        public string StoreId { get; set; }
        /// <summary>
        /// Hospitality type id returned as the staff member's default in this store.
        /// </summary>
        public string DefaultHospType { get; set; }
    }

    // A status of a dining-table status set: the colour sets hold the GUI statuses, the action sets the main statuses
    public abstract class HospStatusSetLineRow
    {
        /// <summary>
        /// The abstract base is never a table itself; each subclass names its own table, and the
        /// shared columns let StatusLine query either.
        /// </summary>
        [PrimaryKey]
        public string Key { get; set; }
        public string SetId { get; set; }
        public string StatusId { get; set; }
    }

    [Table("HospStatusColorSetLine")]
    public class HospColorSetLineRow : HospStatusSetLineRow
    {
        /// <summary>
        /// Colour shown for this GUI status.
        /// </summary>
        public string Color { get; set; }
    }

    /// <summary>
    /// Adds no columns; only the table name differs from the base.
    /// </summary>
    [Table("HospStatusActionSetLine")]
    public class HospActionSetLineRow : HospStatusSetLineRow
    {
    }

    [Table("HospMainStatus")]
    public class HospMainStatusRow
    {
        [PrimaryKey]
        public string Id { get; set; }
        public string Description { get; set; }
    }

    [Table("HospStandardText")]
    public class HospStandardTextRow
    {
        /// <summary>
        /// Assigned on insert and used as the read order of the texts.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Seq { get; set; }
        public string Json { get; set; }
    }
}
