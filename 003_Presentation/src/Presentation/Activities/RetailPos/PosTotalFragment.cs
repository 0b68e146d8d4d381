/*
 * Shows the item count, discount, tax and total of the app's current transaction, and a pay button
 * that opens the payment screen. The totals are drawn on resume and again on each
 * transaction-updated or item-added broadcast. Broadcasts arrive only between OnResume and
 * OnPause, while the fragment is registered as an observer of its hosting PosActivity.
 */
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Presentation.Activities.Base;
using Presentation.Activities.Payment;
using Presentation.Utils;
using Presentation.Utils.Utils;
using Presentation.Views;

namespace Presentation.Activities.RetailPos
{
    // The totals of the current transaction, and the way to payment.
    public class PosTotalFragment : PosFragment, IBroadcastObserver, View.IOnClickListener
    {
        private TextView items;
        private TextView discount;
        private TextView tax;
        private TextView total;
        private TextView approx;
        private ColoredButton pay;

        public static PosTotalFragment NewInstance()
        {
            return new PosTotalFragment();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = ViewUtils.Inflate(inflater, Resource.Layout.PosTotal, null);

            items = view.FindViewById<TextView>(Resource.Id.PosTotalItems);
            discount = view.FindViewById<TextView>(Resource.Id.PosTotalDiscount);
            tax = view.FindViewById<TextView>(Resource.Id.PosTotalTax);
            total = view.FindViewById<TextView>(Resource.Id.PosTotalTotal);
            approx = view.FindViewById<TextView>(Resource.Id.PosTotalApprox);
            pay = view.FindViewById<ColoredButton>(Resource.Id.PosTotalPay);
            pay.SetOnClickListener(this);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            (Activity as PosActivity)?.AddObserver(this);
            // Drawn right after registering, so changes made while paused still show.
            DisplayTotals();
        }

        public override void OnPause()
        {
            (Activity as PosActivity)?.RemoveObserver(this);
            base.OnPause();
        }

        public void BroadcastReceived(Intent intent)
        {
            // Other broadcast actions are ignored.
            if (intent.Action == Constants.TransactionUpdated || intent.Action == Constants.RetailItemAddedToTransaction)
            {
                DisplayTotals();
            }
        }

        private void DisplayTotals()
        {
            var transaction = AppData.Transaction;
            if (transaction == null)
            {
                // With no transaction the views keep what they showed before.
                return;
            }

            var decimalFormat = DecimalUtils.GetDecimalFormat(Activity);
            var activeLines = transaction.SaleLines.Where(x => !x.Voided).ToList();

            // Sums quantities, not lines: active lines of 2 and 1.5 give 3.5; voided lines are
            // left out.
            items.Text = string.Format(GetString(Resource.String.PosTotalItems), activeLines.Sum(x => x.Quantity));
            discount.Text = string.Format(GetString(Resource.String.PosTotalDiscount), transaction.TotalDiscount.RoundForDisplay(true, decimalFormat));
            tax.Text = string.Format(GetString(Resource.String.PosTotalTax), transaction.TaxAmount.RoundForDisplay(true, decimalFormat));

            // Lines exist but all are voided: a message takes the place of the total.
            if (transaction.NumberOfSaleLines > 0 && activeLines.Count == 0)
            {
                total.Text = GetString(Resource.String.PosTotalAllVoided);
            }
            else
            {
                total.Text = transaction.GrossAmount.RoundForDisplay(true, decimalFormat);
            }

            // The approximate marker shows while the transaction reports IsDirty.
            approx.Visibility = transaction.IsDirty ? ViewStates.Visible : ViewStates.Gone;
            // Only the line count is tested, so pay stays enabled when every line is voided.
            pay.Enabled = transaction.NumberOfSaleLines > 0;
        }

        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.PosTotalPay)
            {
                var intent = new Intent();
                intent.SetClass(Activity, typeof(PaymentActivity));
                StartActivity(intent);
            }
        }
    }
}
