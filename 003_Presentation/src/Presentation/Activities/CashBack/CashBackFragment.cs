/*
 * Shows the cash-back amount for the current transaction and closes the host activity with an OK
 * result. TransactionModel.CashBack produces the payment from AppData.Transaction. The displayed
 * amount is its absolute value, so a payment of -12.50 shows as 12.50, formatted with the device's
 * decimal format.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using Presentation.Activities.Base;
using Presentation.Models;
using Presentation.Utils;
using MelriVik.Omni.Domain.DataModel.Pos.Payments;
using Presentation.Utils.Utils;

namespace Presentation.Activities.CashBack
{
    public class CashBackFragment : PosFragment, View.IOnClickListener
    {
        private TransactionModel transactionModel;

        public static CashBackFragment NewInstance()
        {
            return new CashBackFragment();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The payment is worked out when the view is created, so the amount reflects
            // AppData.Transaction at that moment.
            transactionModel = new TransactionModel(Activity, null);

            var payment = transactionModel.CashBack(AppData.Transaction);

            Money amount = new Money(System.Math.Abs(payment.Amount.Value), payment.Amount.Currency);

            View rootView = ViewUtils.Inflate(inflater, Resource.Layout.cash_back_fragment, null, true);

            rootView.FindViewById<TextView>(Resource.Id.amountTextView).Text = amount.RoundForDisplay(true, DecimalUtils.GetDecimalFormat(Activity));
            rootView.FindViewById(Resource.Id.okButton).SetOnClickListener(this);

            return rootView;
        }

        public void OnClick(View v)
        {
            switch (v.Id)
            {
                case Resource.Id.okButton:
                    // The OK result tells the activity that started the host that the cash back
                    // was confirmed.
                    Activity.SetResult(Result.Ok);
                    Activity.Finish();
                    break;
            }
        }
    }
}
