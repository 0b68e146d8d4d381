/*
 * Hosts the cross-sell fragment with an Up button that closes the activity; the intent extras it
 * was started with become the fragment's arguments.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Presentation.Activities.Base;

namespace Presentation.Activities.RetailItemCrossSell
{
	[Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
	public class RetailItemCrossSellActivity : PosActivity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			SupportActionBar.SetDisplayHomeAsUpEnabled(true);

			// Only on first creation; after recreation the fragment manager restores the fragment
			// itself, so adding it again would stack a duplicate.
			if (bundle == null)
			{
				var fragment = RetailItemCrossSellFragment.NewInstance();
				fragment.Arguments = Intent.Extras;
				var ft = SupportFragmentManager.BeginTransaction();
				ft.Replace(ContentId, fragment);
				ft.Commit();
			}
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			int id = item.ItemId;
			if (id == Android.Resource.Id.Home)
				Finish();

			return base.OnOptionsItemSelected(item);
		}
	}
}
