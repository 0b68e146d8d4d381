/*
 * Collects a username, an email, a password with its confirmation, and a first name to create a
 * loyalty member contact. Both the create button and the Done action on the first name field call
 * CreateContact. CreateContact validates the fields and sends them through LoyaltyContactModel. On
 * success it puts the returned contact in the shared AppData.ActivityData slot, opens
 * LoyaltyContactActivity and closes the current activity.
 */
using System;
using Android.Support.V7.App;
using Presentation.Models;
using Presentation.Utils;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Content;
using Android.Runtime;
using Android.Views.InputMethods;
using Presentation.Activities.LoyaltyContact;
using Presentation.Activities.Base;
using Presentation.Views;
using Presentation.Utils.Utils;

namespace Presentation.Activities.LoyaltyContactCreate
{
    public class LoyaltyContactCreateFragment : PosFragment, View.IOnClickListener, TextView.IOnEditorActionListener
    {
        /// <summary>
        /// Created in OnCreateView with the host activity, and CreateContact relies on it being
        /// set.
        /// </summary>
        LoyaltyContactModel loyaltyContactModel;

        private EditText username;
        private EditText email;
        private EditText password;
        private EditText confirmPassword;
        private EditText firstName;
        private ColoredButton button;

        public static LoyaltyContactCreateFragment NewInstance()
        {
            return new LoyaltyContactCreateFragment();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = ViewUtils.Inflate(inflater, Resource.Layout.fragment_loyaltycontactcreate, null);

            username = view.FindViewById<EditText>(Resource.Id.loyaltycontactcreate_username);
            email = view.FindViewById<EditText>(Resource.Id.loyaltycontactcreate_email);
            password = view.FindViewById<EditText>(Resource.Id.loyaltycontactcreate_password);
            confirmPassword = view.FindViewById<EditText>(Resource.Id.loyaltycontactcreate_confirm_password);
            firstName = view.FindViewById<EditText>(Resource.Id.loyaltycontactcreate_first_name);
            button = view.FindViewById<ColoredButton>(Resource.Id.loyaltycontactcreate_button);

            firstName.SetOnEditorActionListener(this);
            button.SetOnClickListener(this);

            loyaltyContactModel = new LoyaltyContactModel(Activity);

            return view;
        }

        /// <summary>
        /// The checks run in a fixed order: username, email, password, password match, first name.
        /// The first failure shows a one-button dialog with its message and returns false, so the
        /// user sees one problem at a time. True means all five checks passed.
        /// </summary>
        private bool ValidateData()
        {
            if (string.IsNullOrEmpty(username.Text))
            {
                var builder = new AlertDialog.Builder(Activity);
                builder.SetMessage(GetString(Resource.String.required_username));
                builder.SetPositiveButton(Resource.String.ok, (sender, args) => { });
                builder.Show();
                return false;
            }

            if (string.IsNullOrEmpty(email.Text))
            {
                var builder = new AlertDialog.Builder(Activity);
                builder.SetMessage(GetString(Resource.String.required_email));
                builder.SetPositiveButton(Resource.String.ok, (sender, args) => { });
                builder.Show();
                return false;
            }

            if (string.IsNullOrEmpty(password.Text))
            {
                var builder = new AlertDialog.Builder(Activity);

                builder.SetMessage(GetString(Resource.String.required_password));
                builder.SetPositiveButton(Resource.String.ok, (sender, args) => { });
                builder.Show();
                return false;
            }

            // A plain, case-sensitive string comparison, so an empty confirmation against a
            // non-empty password fails here. This check runs after the empty-password check, so
            // two empty fields never reach it.
            if (password.Text != confirmPassword.Text)
            {
                var builder = new AlertDialog.Builder(Activity);
                builder.SetMessage(GetString(Resource.String.required_password_confirm));
                builder.SetPositiveButton(Resource.String.ok, (sender, args) => { });
                builder.Show();
                return false;
            }

            if (string.IsNullOrEmpty(firstName.Text))
            {
                var builder = new AlertDialog.Builder(Activity);
                builder.SetMessage(GetString(Resource.String.required_firstname));
                builder.SetPositiveButton(Resource.String.ok, (sender, args) => { });
                builder.Show();
                return false;
            }
            return true;
        }

        public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
        {
            var id = v.Id;

            // Only Done on the first name field submits the form. Returning false still lets the
            // default editor action handling run.
            if (id == Resource.Id.loyaltycontactcreate_first_name && actionId == Android.Views.InputMethods.ImeAction.Done)
            {
                CreateContact();
            }

            return false;
        }

        public void OnClick(View v)
        {
            var id = v.Id;

            if (id == Resource.Id.loyaltycontactcreate_button)
            {
                CreateContact();
            }

        }

        private async void CreateContact()
        {
            if (ValidateData())
            {
                // The field values are copied into a new MemberContact, and only these four
                // properties are set.
                var contact = await loyaltyContactModel.ContactCreate(new MelriVik.Omni.Domain.DataModel.Loyalty.Members.MemberContact
                {
                    UserName = username.Text,
                    Email = email.Text,
                    Password = password.Text,
                    FirstName = firstName.Text
                });

                // A null result leaves the user on the form with the entered values still in
                // place.
                if (contact == null)
                {
                    return;
                }

                // The contact is handed over through the shared AppData.ActivityData slot, while
                // the intent carries only the target class.
                Presentation.Utils.AppData.ActivityData = contact;
                var intent = new Intent();
                intent.SetClass(Activity, typeof(LoyaltyContactActivity));

                StartActivity(intent);
                // Finishing the activity takes the form off the back stack, so Back from the
                // contact screen does not return to it.
                Activity.Finish();
            }
        }
    }
}
