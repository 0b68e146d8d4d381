// Stand-in for the Android host (Xamarin.Android): java.lang.String.
namespace Java.Lang
{
    public sealed class String : Object, ICharSequence
    {
        private readonly string value;

        public String(string value)
        {
            this.value = value;
        }

        public override string ToString()
        {
            return value;
        }
    }
}
