/*
 * Launcher screen that shows a logo, makes sure the app has camera, storage and phone-state
 * permissions, and then opens the login screen. The initialized flag keeps the check to one run
 * per resume, and it is cleared when the user is sent to app settings so the check runs again on
 * return. When all permissions are granted, GoToLogin creates the database tables, waits two
 * seconds, forwards the launch extras to LoginActivity, and finishes the splash.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB;
using Presentation.Activities.Login;
using Android;
using Presentation.Utils.Utils;
using MelriVik.Omni.Domain.DataModel.Pos;

namespace Presentation.Activities.Base
{
    [Activity(MainLauncher = true, Theme = "@style/ApplicationThemeNoActionBar")]
    public class PosSplashActivity : PosActivity
    {
        private bool initialized;

        protected override void OnCreate(Bundle bundle)
        {
            // A default language is stored on first launch, before base.OnCreate applies the
            // locale.
            if (!LocaleUtils.IsLanguageSet(this))
            {
                LocaleUtils.SetLocale(this, LocaleUtils.DefaultLanguage.Code);
            }

            // The base call inflates PosActivity's own layout; the SetContentView below then
            // replaces it with the code-built splash view.
            base.OnCreate(bundle);

            var frameLayout = new Android.Widget.FrameLayout(this)
            {
                LayoutParameters = new Android.Widget.FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent)
            };
            frameLayout.SetBackgroundResource(Resource.Color.background);

            var image = new Android.Widget.ImageView(this);
            int imageMargin = Resources.GetDimensionPixelSize(Resource.Dimension.splash_image_margin);
            var lp = new Android.Widget.FrameLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
            {
                Gravity = GravityFlags.Center
            };
            // The bottom margin is eight times the others, which lifts the centred logo above the
            // middle.
            lp.SetMargins(imageMargin, imageMargin, imageMargin, imageMargin * 8);
            image.LayoutParameters = lp;
            image.SetImageResource(Resource.Drawable.header);

            frameLayout.AddView(image);
            SetContentView(frameLayout);
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Showing the permission dialog pauses and resumes the activity, so without this flag
            // the request would be made again on every return.
            if (!initialized)
            {
                initialized = true;
                if (CheckPermissions())
                {
                    GoToLogin(true);
                }
            }
        }

        private async void GoToLogin(bool delay)
        {
            try
            {
                DB.CreateTables(string.Empty);
            }
            catch (System.Exception)
            {
                // no response from reportError as there could be more causes like :
                // DB not found or need for replication
            }

            if (delay)
            {
                // The delay keeps the splash on screen for two seconds before login.
                await Task.Delay(2000);
            }
            var intent = new Android.Content.Intent();
            intent.SetClass(this, typeof(LoginActivity));
            // Extras from the launching intent are passed on so the login screen receives them.
            if (Intent.Extras != null)
            {
                intent.PutExtras(Intent.Extras);
            }
            StartActivity(intent);
            Finish();
        }

        private bool CheckPermissions()
        {
            // If any of the four permissions is missing, all four are requested under request code
            // 0, and the result arrives in OnRequestPermissionsResult.
            if (Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this, Manifest.Permission.Camera) != Permission.Granted || 
                Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this, Manifest.Permission.ReadExternalStorage) != Permission.Granted ||
                Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this, Manifest.Permission.ReadPhoneState) != Permission.Granted ||
                Android.Support.V4.Content.ContextCompat.CheckSelfPermission(this, Manifest.Permission.WriteExternalStorage) != Permission.Granted)
            {
                Android.Support.V4.App.ActivityCompat.RequestPermissions(this, new[] 
                { Manifest.Permission.Camera, Manifest.Permission.ReadExternalStorage,Manifest.Permission.ReadPhoneState,Manifest.Permission.WriteExternalStorage }, 0);
                return false;
            }

            return true;
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            // Only the first denied permission is acted on, and the method returns after showing
            // its dialog.
            for (int i = 0; i < grantResults.Length; i++)
            {
                if (grantResults[i] == Permission.Denied)
                {
                    // When a rationale can still be shown, the user has refused without blocking
                    // future requests. OK then closes the splash, and a later launch asks again.
                    if (Android.Support.V4.App.ActivityCompat.ShouldShowRequestPermissionRationale(this, permissions[i]))
                    {
                        Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this);
                        builder.SetMessage(Resource.String.request_permission);
                        builder.SetPositiveButton(Resource.String.ok, (sender, args) =>
                        {
                            Finish();
                        });
                        builder.Show();
                    }
                    else
                    {
                        Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this);
                        builder.SetMessage(GetString(Resource.String.request_permission) + System.Environment.NewLine + 
                                            GetString(Resource.String.request_permission_fix));
                        builder.SetPositiveButton(Resource.String.ok, (sender, args) =>
                        {
                            // Otherwise the request cannot be shown again, so OK opens this app's
                            // system settings page. Clearing initialized makes OnResume check
                            // permissions again on return.
                            Android.Content.Intent intent = new Android.Content.Intent(Android.Provider.Settings.ActionApplicationDetailsSettings);
                            Android.Net.Uri uri = Android.Net.Uri.FromParts("package", PackageName, null);
                            intent.SetData(uri);
                            StartActivityForResult(intent, 1);
                            initialized = false;
                        });
                        builder.Show();
                    }
                    return;
                }
            }

            // Every result was granted, but the permissions are checked again before going to
            // login.
            if (CheckPermissions())
            {
                GoToLogin(true);
            }
        }
	}
}
