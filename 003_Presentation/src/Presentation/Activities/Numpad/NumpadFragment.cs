/*
 * A numeric keypad screen. Its argument bundle sets the mode, the prompt, a prefilled amount, a
 * maximum and a currency. The typed text lives in entry as a current-culture string. The
 * replaceEntry flag makes the first keypress overwrite the prefilled value instead of appending to
 * it. Done parses the entry, caps it at the maximum, and returns it with the currency to the
 * hosting activity, which then finishes. Only in cash mode, an options menu offers other
 * currencies; choosing one recomputes the entry from the original amount and that currency's
 * exchange factor.
 */
using System;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MelriVik.Omni.Domain.Services.Pos.TenderTypes;
using Presentation.Activities.Base;
using Presentation.Models;
using Presentation.Utils;
using Presentation.Utils.Utils;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace Presentation.Activities.Numpad
{
    // Enters an amount, quantity, percentage or number of points; the cash mode can pay in another currency.
    public class NumpadFragment : PosFragment, View.IOnClickListener
    {
        /// <summary>
        /// A digit's array index equals its value, and OnClick maps a view id to a digit with
        /// Array.IndexOf, so the order must stay zero through nine.
        /// </summary>
        private static readonly int[] DigitIds =
        {
            Resource.Id.NumpadZero, Resource.Id.NumpadOne, Resource.Id.NumpadTwo, Resource.Id.NumpadThree, Resource.Id.NumpadFour,
            Resource.Id.NumpadFive, Resource.Id.NumpadSix, Resource.Id.NumpadSeven, Resource.Id.NumpadEight, Resource.Id.NumpadNine
        };

        private TextView prompt;
        private TextView amount;
        private NumpadMode mode;
        /// <summary>
        /// This is the text as typed, with no sign, in the current culture's number format.
        /// </summary>
        private string entry;
        /// <summary>
        /// True while entry holds a prefilled or converted value that the next digit, separator or
        /// delete should discard whole.
        /// </summary>
        private bool replaceEntry = true;
        private string defaultAmount;
        /// <summary>
        /// This is the store-currency amount used as the base for currency conversion.
        /// </summary>
        private string originalAmount;
        /// <summary>
        /// When max is empty or does not parse, ParseAmount returns null and Done applies no cap.
        /// </summary>
        private string max;
        private string currency;
        private string storeCurrency;
        private string promptText;
        private bool negative;

        public static NumpadFragment NewInstance()
        {
            return new NumpadFragment();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = ViewUtils.Inflate(inflater, Resource.Layout.NumpadScreen, null);
            // Without arguments an empty bundle is used, which gives mode 0 (Money), empty prompt
            // and amounts, the store currency, and no negative sign.
            var arguments = Arguments ?? new Bundle();

            mode = (NumpadMode)arguments.GetInt(NumpadExtras.Mode);
            promptText = arguments.GetString(NumpadExtras.Prompt, string.Empty);
            defaultAmount = arguments.GetString(NumpadExtras.DefaultAmount, string.Empty);
            // If no original amount is given, conversion starts from the default amount.
            originalAmount = arguments.GetString(NumpadExtras.OriginalAmount, defaultAmount);
            max = arguments.GetString(NumpadExtras.Max, string.Empty);
            storeCurrency = AppData.TerminalGetCurrent(Activity).Store.Currency.Id;
            currency = arguments.GetString(NumpadExtras.Currency, storeCurrency);
            // The currency menu is requested only in cash mode.
            HasOptionsMenu = mode == NumpadMode.Cash;

            prompt = view.FindViewById<TextView>(Resource.Id.NumpadPrompt);
            amount = view.FindViewById<TextView>(Resource.Id.NumpadAmount);
            negative = arguments.GetBoolean(NumpadExtras.Negative);

            foreach (var id in DigitIds.Concat(new[] { Resource.Id.NumpadDot, Resource.Id.NumpadDel, Resource.Id.NumpadDone }))
            {
                view.FindViewById(id).SetOnClickListener(this);
            }
            // The decimal separator key is turned off for points, so only whole numbers can be
            // typed.
            view.FindViewById(Resource.Id.NumpadDot).Enabled = mode != NumpadMode.Points;

            // The default is parsed and then re-formatted into current-culture text; a default
            // that does not parse leaves the entry empty.
            entry = ToEntry(ParseAmount(defaultAmount));
            Display();
            return view;
        }

        private void Display()
        {
            // The currency code is appended only for a foreign currency, for example "Amount
            // (EUR)" when EUR is chosen in a store that uses another currency.
            prompt.Text = currency == storeCurrency ? promptText : promptText + " (" + currency + ")";
            // The minus appears only on screen; entry and the returned Result carry no sign.
            amount.Text = negative && entry.Length > 0 ? "-" + entry : entry;
        }

        public void OnClick(View v)
        {
            var digit = Array.IndexOf(DigitIds, v.Id);
            if (digit >= 0)
            {
                Append(digit.ToString());
            }
            else if (v.Id == Resource.Id.NumpadDot)
            {
                var separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                // A second separator is ignored. On a prefilled value, the separator replaces the
                // whole entry, so it starts a fresh number.
                if (replaceEntry || !entry.Contains(separator))
                {
                    Append(separator);
                }
            }
            else if (v.Id == Resource.Id.NumpadDel)
            {
                // Delete on a prefilled value clears it entirely; otherwise it drops the last
                // character, and a single character leaves an empty entry.
                entry = replaceEntry || entry.Length <= 1 ? string.Empty : entry.Substring(0, entry.Length - 1);
                replaceEntry = false;
            }
            else if (v.Id == Resource.Id.NumpadDone)
            {
                Done();
                return;
            }
            // Done returns above without redrawing, because it closes the screen.
            Display();
        }

        private void Append(string text)
        {
            entry = replaceEntry ? text : entry + text;
            replaceEntry = false;
        }

        private void Done()
        {
            // An empty or unparsable entry counts as 0. A value above max is lowered to it; for
            // example, 150 with a max of 100 returns 100.
            var value = ParseAmount(entry) ?? 0;
            var maxValue = ParseAmount(max);
            if (maxValue.HasValue && value > maxValue.Value)
            {
                value = maxValue.Value;
            }

            var result = new Intent();
            // The result is formatted in the current culture, so the caller has to parse it with
            // that culture.
            result.PutExtra(NumpadExtras.Result, value.ToString(CultureInfo.CurrentCulture));
            result.PutExtra(NumpadExtras.Currency, currency);
            Activity.SetResult(Result.Ok, result);
            Activity.Finish();
        }

        // The amounts given come in the current culture, or formatted in the app's decimal format.
        private decimal? ParseAmount(string text)
        {
            decimal value;
            if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out value)
                || decimal.TryParse(text, NumberStyles.Number, DecimalUtils.GetCultureInfo(DecimalUtils.GetDecimalFormat(Activity)), out value))
            {
                return value;
            }
            return null;
        }

        private static string ToEntry(decimal? value)
        {
            // A null value gives an empty entry rather than "0".
            return value?.ToString(CultureInfo.CurrentCulture) ?? string.Empty;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.CurrencyMenu, menu);
            base.OnCreateOptionsMenu(menu, inflater);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.MenuViewCurrency)
            {
                ChooseCurrency();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        private void ChooseCurrency()
        {
            var currencyModel = new CurrencyModel(Activity);
            var storeId = AppData.TerminalGetCurrent(Activity).Store.Id;
            // The store currency comes first, followed by the currencies of this store's tender
            // types without the points currency; Distinct keeps the store currency only once, at
            // the top.
            var codes = new[] { storeCurrency }
                .Concat(currencyModel.GetStoreTenderTypeCurrencies().Where(x => x.StoreId == storeId && x.CurrencyCode != TenderTypeService.PointsCurrencyCode).Select(x => x.CurrencyCode))
                .Distinct()
                .ToArray();

            new AlertDialog.Builder(Activity)
                .SetTitle(Resource.String.Currency)
                .SetItems(codes, (sender, args) =>
                {
                    currency = codes[args.Which];
                    if (currency == storeCurrency)
                    {
                        // Switching back to the store currency restores the default amount, not
                        // the original one.
                        entry = ToEntry(ParseAmount(defaultAmount));
                    }
                    else
                    {
                        var exchRate = currencyModel.GetCurrencyExchRate(currency);
                        // Converts the original amount by dividing it by the factor and rounding
                        // to two decimals, with midpoints rounded to the even digit; for example,
                        // 100 with a factor of 4 gives 25.
                        entry = ToEntry(Math.Round((ParseAmount(originalAmount) ?? 0) / exchRate.CurrencyFactor, 2));
                    }
                    // The converted value counts as prefilled, so the next key overwrites it.
                    replaceEntry = true;
                    Display();
                })
                .Show();
        }
    }
}
