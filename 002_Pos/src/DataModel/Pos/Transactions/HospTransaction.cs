/*
 * Extends the retail sale with a dining table, cover and seating counts, and a seat on each line.
 * Lines go in through the base AddLine, which prices them, and each change ends with
 * Calculate(true), so the totals and the dirty flag follow.
 */
using System.Linq;
using MelriVik.Omni.Domain.DataModel.Base.Menu;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Calculators.Price;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Calculators.Tax;

namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions
{
    // A sale at a dining table; each sale line belongs to a seat
    public class HospTransaction : RetailTransaction
    {
        /// <summary>
        /// Leaves Terminal and both calculators unset and runs no calculation; they must be set
        /// before lines are added.
        /// </summary>
        public HospTransaction()
        {
        }

        public HospTransaction(Terminal terminal, PriceCalculator priceCalculator, TaxCalculator taxCalculator, string diningTableId, string diningTableCaption,
                               int numberOfCovers, int seatingCapacity, string hospTypeId)
            : base(terminal, priceCalculator, taxCalculator)
        {
            DiningTableId = diningTableId;
            DiningTableCaption = diningTableCaption;
            NumberOfCovers = numberOfCovers;
            SeatingCapacity = seatingCapacity;
            HospTypeId = hospTypeId;
        }

        public string DiningTableId { get; set; }
        public string DiningTableCaption { get; set; }
        public int NumberOfCovers { get; set; }
        public int SeatingCapacity { get; set; }
        public string HospTypeId { get; set; }

        public void AddSaleLine(Item item, decimal quantity, int seatId)
        {
            // The seat is set after AddLine has priced the line, so it plays no part in the price.
            AddLine(item, quantity).SeatId = seatId;
            Calculate(true);
        }

        // The line's placeholder item has been replaced by the menu item: its amounts change
        public void CalculateAfterTransactionItemBuiltFromUnknownItem(MenuItem menuItem)
        {
            // Lines are picked with == on Item and are all marked dirty before one recalculation
            // covers them.
            foreach (var line in SaleLines.Where(x => x.Item == menuItem))
            {
                line.Dirty = true;
            }
            Calculate(true);
        }
    }
}
