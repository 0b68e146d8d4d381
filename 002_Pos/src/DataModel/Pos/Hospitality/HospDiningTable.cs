/*
 * Describes a dining table: its caption, covers and seating capacity, its owning staff member, and
 * two statuses, each held both as an id and as a resolved object.
 */
using MelriVik.Omni.Domain.DataModel.Base.Setup;

namespace MelriVik.Omni.Domain.DataModel.Pos.Hospitality
{
    public class HospDiningTable
    {
        public string Id { get; set; }
        public string Caption { get; set; }
        public int NumberOfCovers { get; set; }
        public int SeatingCapacity { get; set; }
        /// <summary>
        /// Id and object are separate properties, so code that sets one must also set the other to
        /// keep GuiStatusId equal to GuiStatus.Id.
        /// </summary>
        public string GuiStatusId { get; set; }
        public HospGuiStatus GuiStatus { get; set; }
        public string MainStatusId { get; set; }
        public HospMainStatus MainStatus { get; set; }
        public Staff Owner { get; set; }
    }
}
