/*
 * Hosts the numpad screen. It takes an optional title from the launching intent's extras and turns
 * on the action bar's up button. On first creation it places a NumpadFragment in the content area
 * and hands it the same extras, so the caller's numpad settings reach the fragment.
 */
using System;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using MelriVik.Omni.Domain.DataModel.Base;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using Presentation.Activities.Base;
using Presentation.Activities.Customer;
using Presentation.Models;
using Presentation.Utils;
using Presentation.Utils.Utils;

namespace Presentation.Activities.Numpad
{
    /// <summary>
    /// Declaring screen size and orientation changes keeps the activity from being recreated on
    /// rotation, so the hosted fragment stays in place.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class NumpadActivity : PosActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            if (this.Intent.Extras != null)
            {
                if (this.Intent.Extras.ContainsKey("NumpadTitle"))
                {
                    Title = this.Intent.Extras.GetString("NumpadTitle");
                }
            }

            this.SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // A non-null bundle means the fragment manager is restoring the earlier fragment
            // itself, so adding another here would stack a second numpad.
            if (bundle == null)
            {
                // First time, so add ContentFragment instance
                var fragment = NumpadFragment.NewInstance();
                fragment.Arguments = this.Intent.Extras; // Pass initial arguments, if any

                // Insert the fragment by replacing any existing fragment
                var ft = this.SupportFragmentManager.BeginTransaction();
                ft.Replace(this.ContentId, fragment);
                ft.Commit();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    // Finishing without setting a result returns to the caller as not-Ok, which
                    // PaymentFragment's OnActivityResult ignores.
                    this.Finish();
                    break;
                default:
                    break;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
