/*
 * Exercises the payment screen from the one-item sale that StartSale sets up. The tests cover cash
 * in another currency with change, refusal of amounts that break the round-off, card payments with
 * no terminal, an unattended terminal and the EFT terminal, cash back, loyalty points, e-mailed
 * receipts, card payments recovered after a restart, voiding a card line, and a return by receipt.
 * Results are read from the screen dump, the local transaction repository, the service's outbox
 * and printed list, and the receipt lines the service keeps for the terminal. The constructor and
 * Dispose reset the shared accessory manager, because AppData state outlasts each test within the
 * process.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Android.App;
using Android.Content;
using Infrastructure.ExternalAccessory.EFT;
using Infrastructure.ExternalAccessory.ExternalAccessoryManagement;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Transactions;
using Presentation.Activities.RetailHomeFunctions;
using Presentation.Utils;
using Xunit;
using EFT = Infrastructure.ExternalAccessory.Verifone.Point.EFT;

namespace Pos.Tests.App
{
    // J30-J36: payment, from a sale of one bag of coffee beans (8.90 EUR) on the sale screen
    [Collection("LocalDatabase")]
    public class PaymentTests : IDisposable
    {
        // As in a fresh process: no payment terminal set up yet
        public PaymentTests()
        {
            // xUnit builds a new instance for each test, so every test starts with no terminal.
            AppData.ExternalAccessoryManager.Init(ExternalAccessoryType.None);
        }

        public void Dispose()
        {
            // Undoes any terminal or EFT object a test installed, such as the one loaded in
            // RecoveredCardSaleIsPaidAfterARestart.
            AppData.ExternalAccessoryManager.Init(ExternalAccessoryType.None);
        }

        [Fact]
        public void CashInForeignCurrencyThenChangeAndPrintedReceipt()
        {
            using (var app = StartSale())
            {
                Device.Tap("payCashButton");
                Device.ChooseMenu("MenuViewCurrency");
                // The points tender is not offered in the currency list.
                Assert.DoesNotContain("LOY", app.Screen);
                // Button 1 picks the currency that the next prompt names as USD.
                Device.PressDialogButton("1");
                Assert.Contains("#NumpadPrompt \"Enter the amount (USD)\"", app.Screen);
                AppHost.Numpad("5");
                // 5 USD converts to 4.60 €, which leaves a balance of 8.90 − 4.60 = 4.30.
                Assert.Contains("#payment \"4.60 €\"", app.Screen);
                Assert.Contains("#balance \"4.30 €\"", app.Screen);
                Device.Tap("payCashButton");
                AppHost.Numpad("10");
                // 10 € paid against the 4.30 balance gives 5.70 € change.
                Assert.Contains("#amountTextView \"5.70 €\"", app.Screen);
                Device.Tap("okButton");
                Assert.Contains("Print the receipt?", app.Screen);
                Device.PressDialogButton("negative");
                // Both receipt prompts are declined, which ends the sale and returns to home.
                Device.PressDialogButton("negative");
                Assert.Contains("== RetailHomeActivity", app.Screen);
                // The lines after the first five are tenders, each given as a code, the currency
                // and the amount. The change shows as a negative EUR line of -5.70.
                Assert.Equal(new[] { "4 USD 5.00", "1 EUR 10.00", "1 EUR -5.70" }, Receipt(1).Skip(5));
                // No mail was sent, because the receipt prompts were declined.
                Assert.Empty(app.Server.Outbox);
            }
        }

        [Fact]
        public void CashNotInMultiplesOfTheRoundOffIsRefused()
        {
            using (var app = StartSale())
            {
                Device.Tap("payCashButton");
                AppHost.Numpad("5");
                Device.Tap("payCashButton");
                AppHost.Numpad("1.03");
                // 1.03 is not a multiple of 0.05, so the amount is refused.
                Assert.Contains("The cash amount must be a multiple of 0.05.", app.Screen);
                Device.PressDialogButton("positive");
                // The balance stays at 8.90 − 5 = 3.90, so the refused amount was never applied.
                Assert.Contains("#balance \"3.90 €\"", app.Screen);
                // Only the first 5.00 cash tender is stored.
                Assert.Single(new TransactionRepository().GetTenderHistory());
            }
        }

        [Fact]
        public void CardWithoutTerminalFinishesTheSale()
        {
            using (var app = StartSale())
            {
                Device.Tap("payCardButton");
                // An empty entry takes the whole balance.
                AppHost.Numpad("");
                Assert.Contains("#balance \"0.00 €\"", app.Screen);
                Assert.Contains("Print the receipt?", app.Screen);
            }
        }

        [Fact]
        public void CardAboveTheBalanceGivesCashBack()
        {
            using (var app = StartSale())
            {
                Device.Tap("payCardButton");
                AppHost.Numpad("20");
                // Paying 20 against 8.90 gives 20 − 8.90 = 11.10 back.
                Assert.Contains("#amountTextView \"11.10 €\"", app.Screen);
            }
        }

        [Fact]
        public void CardOnUnattendedTerminalTakesTheSignature()
        {
            // With accessory preference 1, the card flow ends on the signature pad, which opens
            // asynchronously.
            using (var app = StartSale("SelectedExternalAccessory=1"))
            {
                Device.Tap("payCardButton");
                AppHost.Numpad("");
                Assert.True(app.WaitFor("== SignaturePadActivity"));
                Device.Tap("SignaturePadDone");
                Assert.Contains("Print the receipt?", app.Screen);
            }
        }

        [Fact]
        public void CardOnVerifonePointIsApprovedAndPosted()
        {
            // Preference 2 selects the EFT class imported above, whose payment is approved here.
            using (var app = StartSale("SelectedExternalAccessory=2"))
            {
                Device.Tap("payCardButton");
                AppHost.Numpad("");
                Device.PressDialogButton("negative");
                Device.PressDialogButton("negative");
                Assert.Contains("== RetailHomeActivity", app.Screen);
                // The last receipt line is the card tender for the full 8.90.
                Assert.Equal("3 EUR 8.90", Receipt(1).Last());
            }
        }

        [Fact]
        public void CashBackByCardOnAnExchangeThatEvensOut()
        {
            using (var app = StartSale("SelectedExternalAccessory=2"))
            {
                // The same item comes back: the sale's total is zero
                Device.Back();
                Device.ChooseMenu("home");
                // Drawer row 7 makes the next scan a returned line, which cancels the sold one.
                Device.PickRow("drawer", 7);
                Device.Scan("5701234000001");
                Device.Tap("PosTotalPay");
                Assert.Contains("#balance \"0.00 €\"", app.Screen);
                Device.Tap("payCardButton");
                AppHost.Numpad("10");
                // With a zero balance, the whole 10.00 is paid out as cash back.
                Assert.Contains("#amountTextView \"10.00 €\"", app.Screen);
            }
        }

        [Fact]
        public void PointsAreCappedAtTheMembersBalanceAndTheEmailIsTheMembers()
        {
            using (var app = new AppHost())
            {
                app.StartAndLogIn();
                Device.Tap("btnPosMenu");
                Device.Scan("5701234000001");
                Device.ChooseMenu("menu_scan_barcode");
                // The CONTACT| prefix makes the scan read a member instead of an item.
                Device.Scan("CONTACT|10002");
                Device.Tap("LoyaltyContactDetailAddToTransaction");
                Device.Tap("PosTotalPay");
                Device.Tap("payPointsButton");
                // The amount is prefilled with the member's whole points balance.
                Assert.Contains("#NumpadAmount \"120.00\"", app.Screen);
                AppHost.Numpad("500");
                // Asking for 500 is capped at 120 points, which pay 1.20 €: 8.90 − 1.20 = 7.70.
                Assert.Contains("#balance \"7.70 €\"", app.Screen);
                Device.Tap("payCashButton");
                AppHost.Numpad("");
                Device.PressDialogButton("positive");
                // The e-mail dialog is prefilled with the member's address.
                Assert.Contains("#EditTextDialogEditText \"sara@example.com\"", app.Screen);
                Device.PressDialogButton("negative");
                Assert.Contains("== RetailHomeActivity", app.Screen);
                // The e-mail is declined, so nothing is sent.
                Assert.Empty(app.Server.Outbox);
                Assert.Equal(new[] { "5 LOY 120.00", "1 EUR 7.70" }, Receipt(1).Skip(5));
            }
        }

        [Fact]
        public void PostedSaleIsEmailedAndLeavesNoLocalSale()
        {
            using (var app = StartSale())
            {
                Device.Tap("payCashButton");
                AppHost.Numpad("");
                Device.PressDialogButton("positive");
                Device.TypeText("EditTextDialogEditText", "anna@example.com");
                Device.PressDialogButton("positive");
                Assert.Contains("== RetailHomeActivity", app.Screen);
                // Exactly one mail is sent, addressed to the typed address and carrying the sale's
                // receipt number.
                Assert.StartsWith("To: anna@example.com", app.Server.Outbox.Single());
                Assert.Contains("Receipt P0032000001", app.Server.Outbox.Single());
                // After posting, neither the repository nor AppData keeps an unfinished sale.
                Assert.Null(new TransactionRepository().GetFirstUnfinishedTransaction());
                Assert.Null(AppData.Transaction);
            }
        }

        [Fact]
        public void CardPaymentLostBeforeARestartIsRecoveredFromTheTerminal()
        {
            using (var app = StartSale("SelectedExternalAccessory=2"))
            {
                Device.Tap("payCardButton");
                AppHost.Numpad("5");
                // The terminal approves the rest, but the app stops before it hears of it
                new EFT(null).RequestPaymentAsync(new PaymentRequest { AmountBreakdown = new AmountBreakdown { TotalAmount = 3.90m }, CurrencyCode = "EUR", TransactionId = AppData.Transaction.Id }, x => { }).Wait();
                // Restarting reloads the unfinished sale, and the app asks the terminal for
                // payments it is missing.
                app.StartAndLogIn();
                Device.Tap("PosTotalPay");
                // The recovered 3.90 adds to the 5.00 already paid: 5.00 + 3.90 = 8.90.
                Assert.Contains("#payment \"8.90 €\"", app.Screen);
                Assert.Contains("#balance \"0.00 €\"", app.Screen);
                Device.ChooseMenu("action_tender_line_menu");
                // The recovered payment appears as its own tender line.
                Assert.Contains("\"3 3.90 €\"", app.Screen);
            }
        }

        [Fact]
        public void RecoveredCardSaleIsPaidAfterARestart()
        {
            using (var app = StartSale("SelectedExternalAccessory=2"))
            {
                // The app pays part by card through its own load of the terminal library, whose memory goes when the app stops
                AppData.ExternalAccessoryManager.Eft = (IEFT)Activator.CreateInstance(new AssemblyLoadContext(null).LoadFromAssemblyPath(typeof(EFT).Assembly.Location).GetType(typeof(EFT).FullName), new object[] { null });
                Device.Tap("payCardButton");
                AppHost.Numpad("5");
                // Resetting to no terminal drops that copy, just as a stop would.
                AppData.ExternalAccessoryManager.Init(ExternalAccessoryType.None);
                app.StartAndLogIn();
                Device.Tap("PosTotalPay");
                Device.Tap("payCardButton");
                // After the restart, the remaining balance can still be paid by card, which
                // finishes the sale.
                AppHost.Numpad("");
                Assert.Contains("Print the receipt?", app.Screen);
            }
        }

        [Fact]
        public void VoidedCardLineIsReversedOnTheTerminal()
        {
            using (var app = StartSale("SelectedExternalAccessory=2"))
            {
                Device.Tap("payCardButton");
                AppHost.Numpad("5");
                Device.ChooseMenu("action_tender_line_menu");
                Device.PickRow("TenderLineItems", 0);
                // Button 0 voids the card line on the terminal.
                Device.PressDialogButton("0");
                Assert.Contains("Print the void receipt?", app.Screen);
                // The void receipt is printed, and the last entry in the service's printed list
                // shows it.
                Device.PressDialogButton("positive");
                Assert.Contains("Payment Void", app.Server.Printed.Last());
                Assert.Contains("#TenderLineItemVoided \"Voided\"", app.Screen);
                // The reversal line can only be printed
                Device.PickRow("TenderLineItems", 1);
                // The reversal line's dialog has no void action.
                Assert.DoesNotContain("Void tender line", app.Screen);
                Device.Back();
                // The terminal's last transaction is now the void.
                Assert.Equal(PaymentTransactionType.Void, new EFT(null).TransactionGetPreviousPaymentAsync("").Result.TransactionType);
                Device.ChooseMenu("home");
                // The void removes the 5.00, so nothing is paid and the balance is back to 8.90.
                Assert.Contains("#payment \"0.00 €\"", app.Screen);
                Assert.Contains("#balance \"8.90 €\"", app.Screen);
                // A cash line prints on the terminal's printer, and the receipt leaves the reversal out
                Device.Tap("payCashButton");
                AppHost.Numpad("5");
                Device.ChooseMenu("action_tender_line_menu");
                // Row 2 is the cash line, which comes after the card line and its reversal. Button
                // 1 prints it.
                Device.PickRow("TenderLineItems", 2);
                Device.PressDialogButton("1");
                Assert.DoesNotContain("Could not print", app.Screen);
                Assert.Contains("Payment Sale", app.Server.Printed.Last());
                Device.ChooseMenu("home");
                Device.Tap("payCardButton");
                AppHost.Numpad("");
                Device.PressDialogButton("negative");
                Device.PressDialogButton("negative");
                // The receipt shows only the live tenders, cash 5.00 and card 3.90, and leaves out
                // the voided card line and its reversal.
                Assert.Equal(new[] { "1 EUR 5.00", "3 EUR 3.90" }, Receipt(1).Skip(5));
            }
        }

        [Fact]
        public void ReturnByReceiptRefundsTheLinesPickedInCash()
        {
            using (var app = StartSale())
            {
                Device.Tap("payCashButton");
                AppHost.Numpad("");
                Device.PressDialogButton("negative");
                Device.PressDialogButton("negative");
                // The home screen hides its functions button: open the screen as the button would
                var home = (Activity)typeof(Device).GetProperty("Top", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                // The activity is started on the UI thread, and RunUntilIdle lets it finish
                // opening before the next tap.
                home.RunOnUiThread(() => home.StartActivity(new Intent().SetClass(home, typeof(RetailHomeFunctionsActivity))));
                Device.RunUntilIdle();
                Device.Tap("btnReturnSale");
                // The scanned number is the receipt of the sale just paid.
                Device.Scan("P0032000001");
                Device.PickRow("RetailPosReturnList", 0);
                Assert.Contains("#RetailPosReturnTotal \"8.90 €\"", app.Screen);
                Device.Tap("RetailPosReturnPay");
                Assert.Contains("#balance \"-8.90 €\"", app.Screen);
                // Card refund is disabled, so the return is paid in cash.
                Assert.Contains("#payCardButton \"Refund card\" (disabled)", app.Screen);
                Device.Tap("payCashButton");
                AppHost.Numpad("");
                Device.PressDialogButton("negative");
                Device.PressDialogButton("negative");
                Assert.Contains("== RetailHomeActivity", app.Screen);
                Assert.Equal(new[] { "Return 1 x Coffee beans 500 g 8.90 -8.90", "Total EUR -8.90" }, Receipt(2).Skip(2).Take(2));
            }
        }

        /// <summary>
        /// Builds the shared starting state: preferences applied before the start, login, the sale
        /// screen, one scanned item, and the payment screen. The caller owns the host and must
        /// dispose it.
        /// </summary>
        private static AppHost StartSale(params string[] preferences)
        {
            var app = new AppHost();
            app.Preferences(preferences);
            app.StartAndLogIn();
            Device.Tap("btnPosMenu");
            Device.Scan("5701234000001");
            Device.Tap("PosTotalPay");
            return app;
        }

        // The receipt of the terminal's transaction as the service keeps it
        private static string[] Receipt(int transactionNumber)
        {
            // Reads the service's print buffer for store S0001 and terminal P0032, passing the
            // transaction number as a string.
            return new MelriVik.Omni.Infrastructure.Data.Omniservice.Pos.Transactions.TransactionRepository().PrintBuffer("S0001", "P0032", transactionNumber.ToString()).ToArray();
        }
    }
}
