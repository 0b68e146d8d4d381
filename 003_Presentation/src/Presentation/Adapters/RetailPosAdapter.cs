/*
 * A RecyclerView adapter that reads AppData.Transaction on every call instead of keeping its own
 * copy, so changes appear only after the adapter is told to rebind. When the transaction has a
 * loyalty contact or a customer, position 0 is a contact row and the sale lines follow.
 * FirstLinePosition is the offset between a list position and a sale line index. A tap on the
 * contact row runs loyaltyContactClicked, and a tap on a sale line passes that line's LineNumber
 * to saleLineClicked.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MelriVik.Omni.Domain.DataModel.Base.Retail.SpecialCase;
using MelriVik.Omni.Domain.DataModel.Loyalty.Members.SpecialCase;
using MelriVik.Omni.Domain.DataModel.Pos.Items;
using Presentation.Utils;
using Presentation.Utils.Utils;

namespace Presentation.Adapters
{
    // The sale lines of the current transaction, below a row for its loyalty contact or customer when one is set.
    public class RetailPosAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The contact row uses view type 1 and sale lines use 0.
        /// </summary>
        private const int ContactViewType = 1;

        private readonly Context context;
        private readonly Action<int> saleLineClicked;
        private readonly Action loyaltyContactClicked;

        public RetailPosAdapter(Context context, Action<int> saleLineClicked, Action loyaltyContactClicked)
        {
            this.context = context;
            this.saleLineClicked = saleLineClicked;
            this.loyaltyContactClicked = loyaltyContactClicked;
        }

        private bool HasContactRow
        {
            // Either a loyalty contact or a customer makes the row appear. BindContact gives the
            // loyalty contact priority when both are set.
            get { return AppData.Transaction != null && (AppData.Transaction.LoyaltyContact != null || AppData.Transaction.Customer != null); }
        }

        private int FirstLinePosition
        {
            get { return HasContactRow ? 1 : 0; }
        }

        public override int ItemCount
        {
            get { return AppData.Transaction == null ? 0 : FirstLinePosition + AppData.Transaction.SaleLines.Count; }
        }

        public override int GetItemViewType(int position)
        {
            return position < FirstLinePosition ? ContactViewType : 0;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var layoutId = viewType == ContactViewType ? Resource.Layout.RetailPosLoyaltyContactItem : Resource.Layout.RetailPosScreenItem;
            var view = ViewUtils.Inflate(LayoutInflater.From(parent.Context), layoutId, parent);
            // The click handler reads FirstLinePosition at click time, so it stays correct if the
            // contact row appears or disappears after the holder was created.
            return new ClickableViewHolder(view, position =>
            {
                if (position < FirstLinePosition)
                {
                    loyaltyContactClicked();
                }
                else
                {
                    // This passes the line's LineNumber, not its index in the list.
                    saleLineClicked(AppData.Transaction.SaleLines[position - FirstLinePosition].LineNumber);
                }
            });
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (position < FirstLinePosition)
            {
                BindContact(holder.ItemView);
            }
            else
            {
                BindSaleLine(holder.ItemView, position - FirstLinePosition);
            }
        }

        private void BindContact(View view)
        {
            var transaction = AppData.Transaction;
            var title = view.FindViewById<TextView>(Resource.Id.RetailPosLoyaltyContactItemTitle);
            var coupons = view.FindViewById<TextView>(Resource.Id.RetailPosLoyaltyContactItemCoupons);
            var numberOfCoupons = 0;

            if (transaction.LoyaltyContact != null)
            {
                // An unknown-member placeholder shows a prompt to tap and refresh instead of a
                // name.
                title.Text = transaction.LoyaltyContact is UnknownMemberContact
                    ? context.GetString(Resource.String.RetailPosClickToRefreshContact)
                    : transaction.LoyaltyContact.Name;
                // Only selected published offers count as coupons; a null offer list counts as 0.
                numberOfCoupons = transaction.LoyaltyContact.PublishedOffers?.Count(x => x.Selected) ?? 0;
            }
            else
            {
                // The customer branch leaves the coupon count at 0, so its coupon label is hidden.
                title.Text = transaction.Customer is UnknownCustomer
                    ? context.GetString(Resource.String.RetailPosClickToRefreshCustomer)
                    : transaction.Customer.Name;
            }

            coupons.Text = string.Format(context.GetString(Resource.String.RetailPosCouponCount), numberOfCoupons);
            coupons.Visibility = numberOfCoupons > 0 ? ViewStates.Visible : ViewStates.Gone;
        }

        private void BindSaleLine(View view, int index)
        {
            var line = AppData.Transaction.SaleLines[index];
            var decimalFormat = DecimalUtils.GetDecimalFormat(context);

            view.FindViewById<TextView>(Resource.Id.RetailPosScreenItemName).Text = line.Item.Description;

            var variant = view.FindViewById<TextView>(Resource.Id.RetailPosScreenItemVariant);
            // The variant text is shown only for a RetailItem that has a selected variant;
            // otherwise it is hidden.
            var selectedVariant = (line.Item as RetailItem)?.SelectedVariant;
            variant.Text = selectedVariant?.ToString();
            variant.Visibility = selectedVariant == null ? ViewStates.Gone : ViewStates.Visible;

            var qty = view.FindViewById<TextView>(Resource.Id.RetailPosScreenItemQty);
            // A return line shows its quantity with a minus and in red.
            qty.Text = string.Format(context.GetString(Resource.String.Item_Qty), (line.IsReturnLine ? "-" : "") + line.Quantity);
            qty.SetTextColor(new Color(ContextCompat.GetColor(context, line.IsReturnLine ? Resource.Color.red : Resource.Color.sell_reg)));

            var price = view.FindViewById<TextView>(Resource.Id.RetailPosScreenItemPrice);
            // A voided line shows the void text in red instead of its amount.
            price.Text = line.Voided ? context.GetString(Resource.String.void_display) : line.GrossAmount.RoundForDisplay(true, decimalFormat);
            price.SetTextColor(new Color(ContextCompat.GetColor(context, line.Voided ? Resource.Color.red : Resource.Color.sell_reg)));

            var discount = view.FindViewById<TextView>(Resource.Id.RetailPosScreenItemDiscount);
            // Adds the line discount to all other discounts, in the line discount's currency; for
            // example, 2.00 plus discounts of 1.00 and 0.50 gives 3.50.
            var discountAmount = line.LineDiscount.Amount.Value + line.Discounts.Sum(x => x.Amount.Value);
            discount.Text = string.Format(context.GetString(Resource.String.Item_Discount),
                new MelriVik.Omni.Domain.DataModel.Base.Retail.Money(discountAmount, line.LineDiscount.Amount.Currency).RoundForDisplay(true, decimalFormat));
            // The discount is hidden when it is zero or less, or when the line is voided.
            discount.Visibility = discountAmount > 0 && !line.Voided ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
