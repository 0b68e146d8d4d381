// Stand-in for the Android host (Xamarin.Android): java.util.Locale.
namespace Java.Util
{
    public class Locale : Lang.Object
    {
        public Locale(string language)
        {
            Language = language;
        }

        internal string Language { get; }
    }
}
