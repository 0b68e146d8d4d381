// Stand-in for the Android host (Xamarin.Android): android.content.Intent. An explicit intent names its activity class.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;

namespace Android.Content
{
    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionAnswer = "android.intent.action.ANSWER";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendMultiple = "android.intent.action.SEND_MULTIPLE";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraStream = "android.intent.extra.STREAM";

        private Bundle extras;
        private string type;

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public string Action { get; }

        public Bundle Extras
        {
            get { return extras == null ? null : new Bundle(extras); }
        }

        internal Type Component { get; private set; }

        internal ActivityFlags Flags { get; private set; }

        public static Intent CreateChooser(Intent target, string title)
        {
            return new Intent("android.intent.action.CHOOSER").PutExtra("android.intent.extra.INTENT", target).PutExtra("android.intent.extra.TITLE", title);
        }

        /// <summary>
        /// The context is ignored and only the class is kept, whereas Android builds a component
        /// name from the context's package and the class.
        /// </summary>
        public Intent SetClass(Context packageContext, Type type)
        {
            Component = type;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        /// <summary>
        /// The uri is ignored in this stub, unlike Android, which stores it as the intent's data.
        /// </summary>
        public Intent SetData(Net.Uri data)
        {
            return this;
        }

        public Intent SetType(string type)
        {
            this.type = type;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            return Put(name, value);
        }

        public Intent PutExtra(string name, int value)
        {
            return Put(name, value);
        }

        public Intent PutExtra(string name, double value)
        {
            return Put(name, value);
        }

        public Intent PutExtra(string name, bool value)
        {
            return Put(name, value);
        }

        public Intent PutExtra(string name, IParcelable value)
        {
            return Put(name, value);
        }

        public Intent PutParcelableArrayListExtra(string name, IList<IParcelable> value)
        {
            return Put(name, value);
        }

        public Intent PutExtras(Bundle bundle)
        {
            foreach (var pair in bundle.Values)
            {
                Put(pair.Key, pair.Value);
            }
            return this;
        }

        // As Android writes it, with the extras: Intent { act=... typ=... extras={name=value, name=[value, ...], ...} }
        public override string ToString()
        {
            return "Intent { act=" + Action + (type == null ? "" : " typ=" + type)
                + (extras == null ? "" : " extras={" + string.Join(", ", extras.Values.Select(x => x.Key + "=" + (x.Value is IList<IParcelable> list ? "[" + string.Join(", ", list) + "]" : x.Value))) + "}") + " }";
        }

        private Intent Put(string name, object value)
        {
            extras = extras ?? new Bundle();
            extras.Values[name] = value;
            return this;
        }
    }
}
