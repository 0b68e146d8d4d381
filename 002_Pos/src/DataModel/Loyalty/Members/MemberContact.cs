/*
 * Member contact data with a card, an account and published offers, which start as an empty list.
 * FormatPoints shows the balance without decimals but with the format's group separator, and
 * treats a missing account as zero, e.g. 12345 gives 12,345 or 12.345.
 */
using System.Collections.Generic;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Base.Utils;

namespace MelriVik.Omni.Domain.DataModel.Loyalty.Members
{
    public class MemberContact
    {
        public string Id { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string FirstName { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public Card Card { get; set; }
        public Account Account { get; set; }
        public List<PublishedOffer> PublishedOffers { get; set; } = new List<PublishedOffer>();

        public string FormatPoints(DecimalUtils.DecimalFormat decimalFormat)
        {
            return (Account?.PointBalance ?? 0).ToString("N0", DecimalUtils.GetCultureInfo(decimalFormat));
        }
    }
}
