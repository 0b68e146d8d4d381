/*
 * A signature screen: the layout holds the pad and a Done button. Done sets an OK result, with no
 * data attached, and closes; leaving another way keeps Android's default cancelled result.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Presentation.Activities.Base;

namespace Presentation.Activities.SignaturePad
{
    // The cardholder signs on the pad; Done accepts the signature for the card payment.
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class SignaturePadActivity : PosActivity, View.IOnClickListener
    {
        protected override void OnCreate(Bundle bundle)
        {
            // This is turned off before base.OnCreate, so auto logoff does not apply while the
            // signature is taken.
            AllowAutoLogoff = false;
            base.OnCreate(bundle);

            Title = GetString(Resource.String.SignatureAuthorizationSignature);
            FindViewById(Resource.Id.SignaturePadDone).SetOnClickListener(this);
        }

        protected override void SetContentView()
        {
            SetContentView(Resource.Layout.SignaturePadScreen);
        }

        public void OnClick(View v)
        {
            if (v.Id == Resource.Id.SignaturePadDone)
            {
                SetResult(Result.Ok);
                Finish();
            }
        }
    }
}
