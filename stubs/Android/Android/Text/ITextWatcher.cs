// Stand-in for the Android host (Xamarin.Android): android.text.TextWatcher.
namespace Android.Text
{
    public interface ITextWatcher
    {
        void AfterTextChanged(IEditable s);

        void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after);

        void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count);
    }
}
