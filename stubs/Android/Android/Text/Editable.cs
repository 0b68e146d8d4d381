// Stand-in for the Android host (Xamarin.Android): the editable text a TextView hands to its text watchers.
namespace Android.Text
{
    internal sealed class Editable : Java.Lang.Object, IEditable
    {
        private readonly string value;

        internal Editable(string value)
        {
            this.value = value;
        }

        public override string ToString()
        {
            return value;
        }
    }
}
