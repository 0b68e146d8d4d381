/*
 * Declares a single parameterless read that returns barcode masks as a list, with no filter
 * argument.
 */
using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Pos.Items;

namespace MelriVik.Mobile.POS.Core.Domain.Items
{
    public interface IBarcodeMaskRepository
    {
        List<BarcodeMask> GetAll();
    }
}
