/*
 * Loads a posted transaction by receipt number and lets the cashier toggle which of its sale lines
 * to return, with a running total. On Pay it builds a new retail transaction that re-adds each
 * chosen line with the return flag set, then opens payment. The list of chosen line numbers drives
 * the row markers, the total and the lines copied.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Loyalty.Transactions;
using Presentation.Activities.Base;
using Presentation.Activities.Payment;
using Presentation.Adapters;
using Presentation.Models;
using Presentation.Utils;
using Presentation.Utils.Utils;

namespace Presentation.Activities.RetailPosReturn
{
    // The lines of a posted transaction, found by its receipt number; the lines picked are refunded through payment.
    public class RetailPosReturnFragment : PosFragment, View.IOnClickListener
    {
        /// <summary>
        /// Holds the line numbers of the chosen lines. A row tap adds its number or removes it
        /// again, so no number appears twice.
        /// </summary>
        private readonly List<int> selectedLineNumbers = new List<int>();
        private TransactionModel transactionModel;
        private LoyTransaction originalTransaction;
        private TextView total;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            transactionModel = new TransactionModel(Activity);
            var view = ViewUtils.Inflate(inflater, Resource.Layout.RetailPosReturnScreen, null);

            // Declared as null first so the click lambda can call NotifyDataSetChanged on the
            // adapter it belongs to.
            ItemListAdapter<LoySaleLine> adapter = null;
            adapter = new ItemListAdapter<LoySaleLine>(Resource.Layout.RetailPosReturnItem, (row, line) =>
            {
                row.FindViewById<TextView>(Resource.Id.RetailPosReturnItemName).Text = line.ItemDescription;
                row.FindViewById<TextView>(Resource.Id.RetailPosReturnItemQty).Text = string.Format(GetString(Resource.String.Item_Qty), line.Quantity);
                row.FindViewById<TextView>(Resource.Id.RetailPosReturnItemPrice).Text = line.Amount.RoundForDisplay(true, DecimalUtils.GetDecimalFormat(Activity));
                row.FindViewById(Resource.Id.RetailPosReturnItemReturnItems).Visibility = selectedLineNumbers.Contains(line.LineNumber) ? ViewStates.Visible : ViewStates.Gone;
            }, line =>
            {
                if (!selectedLineNumbers.Remove(line.LineNumber))
                {
                    selectedLineNumbers.Add(line.LineNumber);
                }
                adapter.NotifyDataSetChanged();
                ShowTotal();
            });
            var list = view.FindViewById<RecyclerView>(Resource.Id.RetailPosReturnList);
            list.SetLayoutManager(new LinearLayoutManager(Activity));
            list.AddItemDecoration(new DefaultItemDecoration(Resources.GetDimensionPixelSize(Resource.Dimension.default_divider_height)));
            list.SetAdapter(adapter);

            total = view.FindViewById<TextView>(Resource.Id.RetailPosReturnTotal);
            view.FindViewById(Resource.Id.RetailPosReturnPay).SetOnClickListener(this);

            async void LoadTransaction(string receiptNumber)
            {
                // When no transaction is found, the list stays empty and ShowTotal shows zero.
                originalTransaction = await transactionModel.GetTransactionByReceiptNumber(receiptNumber);
                if (originalTransaction != null)
                {
                    adapter.SetItems(originalTransaction.SaleLines);
                }
                ShowTotal();
            }

            // The receipt number arrives under the TransactionId argument, copied by the host
            // activity from its intent extras.
            LoadTransaction(Arguments.GetString("TransactionId"));
            return view;
        }

        private void ShowTotal()
        {
            var amount = originalTransaction == null ? 0 : originalTransaction.SaleLines.Where(x => selectedLineNumbers.Contains(x.LineNumber)).Sum(x => x.Amount.Value);
            var currency = AppData.TerminalGetCurrent(Activity).Store.Currency;
            total.Text = new Money(amount, currency).RoundForDisplay(true, DecimalUtils.GetDecimalFormat(Activity));
        }

        public void OnClick(View v)
        {
            // Pay does nothing until a transaction is loaded and at least one line is chosen.
            if (v.Id != Resource.Id.RetailPosReturnPay || originalTransaction == null || selectedLineNumbers.Count == 0)
            {
                return;
            }

            // The new transaction is created with the original's receipt, store, terminal and
            // transaction numbers, so it carries references to the sale being returned.
            transactionModel.CreateRetailTransaction(originalTransaction.ReceiptNumber, originalTransaction.StoreId,
                originalTransaction.TerminalId, originalTransaction.TransactionNumber);
            var retailItemModel = new RetailItemModel(Activity);
            foreach (var line in originalTransaction.SaleLines.Where(x => selectedLineNumbers.Contains(x.LineNumber)))
            {
                var item = retailItemModel.GetRetailItemById(line.ItemId);
                // The return flag is set before every add, so it is on for each line. Each line is
                // added with its original quantity, the variant whose id matches (null if none
                // does) and its original line number.
                AppData.Transaction.ReturnNextSaleLine = true;
                transactionModel.AddItemToRetailTransaction(item, item.Variants.FirstOrDefault(x => x.Id == line.VariantId), line.Quantity, line.LineNumber);
            }

            var intent = new Intent();
            intent.SetClass(Activity, typeof(PaymentActivity));
            intent.PutExtra("ReturnByReceiptTransaction", true);
            StartActivity(intent);
            // Finishing removes this screen from the back stack, so leaving payment does not
            // return to the selection.
            Activity.Finish();
        }
    }
}
