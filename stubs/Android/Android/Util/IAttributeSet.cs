// Stand-in for the Android host (Xamarin.Android): the attributes of a layout element, as raw strings.
namespace Android.Util
{
    public interface IAttributeSet
    {
        string GetAttributeValue(string namespaceUri, string name);
    }
}
