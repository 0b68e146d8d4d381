/*
 * Lists the tender lines of the transaction held in AppData and reloads them on every resume.
 * Tapping a line offers to print it, or to void it when it can still be voided. A successful void
 * saves the transaction locally, broadcasts TransactionUpdated and refreshes the list. The menu
 * prints receipts for all tender lines, and Home closes the screen.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MelriVik.Omni.Domain.DataModel.Pos.Payments;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using Presentation.Activities.Base;
using Presentation.Adapters;
using Presentation.Models;
using Presentation.Utils;
using Presentation.Utils.Utils;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace Presentation.Activities.TenderLine
{
    // The tender lines of the current transaction: void one, print one, or print them all.
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class TenderLineActivity : PosActivity
    {
        private TransactionModel transactionModel;
        private ItemListAdapter<PaymentLine> adapter;
        private TextView noTenderLines;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            Title = GetString(Resource.String.TenderLines);
            transactionModel = new TransactionModel(this);

            // Binding and tap handling are the two methods below: BindTenderLine and
            // TenderLineSelected.
            adapter = new ItemListAdapter<PaymentLine>(Resource.Layout.TenderLineItem, BindTenderLine, TenderLineSelected);
            var list = FindViewById<RecyclerView>(Resource.Id.TenderLineItems);
            list.SetLayoutManager(new LinearLayoutManager(this));
            list.AddItemDecoration(new DefaultItemDecoration(Resources.GetDimensionPixelSize(Resource.Dimension.default_divider_height)));
            list.SetAdapter(adapter);
            noTenderLines = FindViewById<TextView>(Resource.Id.TenderLineNoTenderLines);
        }

        protected override void SetContentView()
        {
            SetContentView(Resource.Layout.TenderLineScreen);
        }

        protected override void OnResume()
        {
            base.OnResume();
            // The list is reloaded on each resume, so it reflects the transaction as it is now.
            ShowTenderLines();
        }

        private void ShowTenderLines()
        {
            // With no transaction the list is empty. The adapter gets a copy, so its list is
            // separate from the transaction's own list.
            var tenderLines = AppData.Transaction?.TenderLines ?? new List<PaymentLine>();
            adapter.SetItems(new List<PaymentLine>(tenderLines));
            // The empty-state text is shown only when there are no tender lines.
            noTenderLines.Visibility = tenderLines.Count == 0 ? ViewStates.Visible : ViewStates.Gone;
        }

        private void BindTenderLine(View row, PaymentLine line)
        {
            // The title is the tender type id, a space, then the amount formatted for display.
            row.FindViewById<TextView>(Resource.Id.TenderLineItemTitle).Text = line.Payment.TenderType.Id + " " +
                line.Payment.Amount.RoundForDisplay(true, DecimalUtils.GetDecimalFormat(this));
            row.FindViewById(Resource.Id.TenderLineItemVoided).Visibility = line.Voided ? ViewStates.Visible : ViewStates.Gone;
        }

        private void TenderLineSelected(PaymentLine line)
        {
            // A void payment prints a reversal receipt; any other payment prints a tender line
            // receipt.
            var printLabel = GetString(line.Payment.TransactionType == PaymentTransactionType.Void
                ? Resource.String.TenderPrintReversalReceipt
                : Resource.String.TenderPrintTenderLine);
            // Lines already voided, and void payments themselves, only offer printing; every other
            // line offers void first, then print.
            var actions = line.Voided || line.Payment.TransactionType == PaymentTransactionType.Void ? new[] { printLabel } : new[] { GetString(Resource.String.TenderVoidTenderLine), printLabel };

            new AlertDialog.Builder(this)
                .SetItems(actions, async (sender, args) =>
                {
                    // The chosen action is recognised by comparing its label with the print label.
                    if (actions[args.Which] == printLabel)
                    {
                        await transactionModel.PrintTenderLineReceipt(line, true, true, true);
                    }
                    else if (await transactionModel.VoidTenderLine(line))
                    {
                        await transactionModel.SaveLocalRetailTransaction();
                        // Other screens listening for TransactionUpdated can refresh after the
                        // void.
                        BroadcastUtils.SendBroadcast(this, Constants.TransactionUpdated);
                        ShowTenderLines();
                    }
                })
                .Show();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.TenderLineMenu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    // Home finishes and then falls through to the base handler, whereas print is
                    // handled here and returns true.
                    Finish();
                    break;
                case Resource.Id.MenuViewPrint:
                    PrintAll();
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        private async void PrintAll()
        {
            // Nothing is printed when there is no transaction or it has no tender lines.
            if (AppData.Transaction != null && AppData.Transaction.TenderLines.Count > 0)
            {
                await transactionModel.PrintTenderLineReceipts(AppData.Transaction.TenderLines, true, true, true);
            }
        }
    }
}
