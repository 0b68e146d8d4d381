/*
 * Hosts RetailPosReturnFragment with an up arrow that closes the activity. The launching intent's
 * extras become the fragment's arguments, so they must carry the TransactionId string the fragment
 * looks up as a receipt number.
 */
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Presentation.Activities.Base;

namespace Presentation.Activities.RetailPosReturn
{
    [Activity(Label = "RetailPosReturnActivity")]
    public class RetailPosReturnActivity : PosActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // On recreation the fragment manager restores the fragment, so a new one is added only
            // on a fresh start.
            if (bundle == null)
            {
                var retailPosReturnFragment = new RetailPosReturnFragment();
                retailPosReturnFragment.Arguments = Intent.Extras;

                var transaction = SupportFragmentManager.BeginTransaction();
                transaction.Replace(ContentId, retailPosReturnFragment);
                transaction.Commit();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    Finish();
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
