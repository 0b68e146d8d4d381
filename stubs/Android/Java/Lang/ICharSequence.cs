// Stand-in for the Android host (Xamarin.Android): java.lang.CharSequence.
namespace Java.Lang
{
    /// <summary>
    /// Has no members here; Java's CharSequence has length, charAt and subSequence.
    /// </summary>
    public interface ICharSequence
    {
    }
}
