// Stand-in for the Android host (Xamarin.Android): android.text.Editable, the text of an EditText.
namespace Android.Text
{
    public interface IEditable : Java.Lang.ICharSequence
    {
    }
}
