/*
 * Loads every barcode mask with its segments from the replicated mask tables, masks ordered by id
 * and segments by number.
 */
using System.Collections.Generic;
using System.Linq;
using MelriVik.Mobile.POS.Core.Domain.Items;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB;
using MelriVik.Omni.Domain.DataModel.Base.Retail;

namespace MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Items
{
    public class BarcodeMaskRepository : IBarcodeMaskRepository
    {
        public List<BarcodeMask> GetAll()
        {
            using (var db = SqliteHelper.GetConnection())
            {
                // All segments are read once and matched to masks in memory, so two queries serve
                // any number of masks; a mask without segments gets an empty list.
                var segments = db.Table<BarcodeMaskSegmentRow>().ToList();
                // SegmentType is stored as an int and cast to BarcodeSegmentType; a number outside
                // the enum becomes an undefined enum value rather than an error.
                return db.Table<BarcodeMaskRow>().OrderBy(x => x.Id).ToList().Select(x => new BarcodeMask
                {
                    Id = x.Id,
                    Prefix = x.Prefix,
                    Segments = segments.Where(s => s.MaskId == x.Id).OrderBy(s => s.Number).Select(s => new BarcodeMaskSegment
                    {
                        MaskId = s.MaskId,
                        Number = s.Number,
                        SegmentType = (BarcodeSegmentType)s.SegmentType,
                        Length = s.Length,
                        Decimals = s.Decimals
                    }).ToList()
                }).ToList();
            }
        }
    }
}
