// Stand-in for the Android host (Xamarin.Android): theme attribute values; the action bar is 56 dp high here.
namespace Android.Content.Res
{
    public class TypedArray : Java.Lang.Object
    {
        internal TypedArray(int[] attrs)
        {
        }

        public int GetDimensionPixelSize(int index, int defValue)
        {
            // Always 56 in this stub, whatever the index or default, unlike Android, which reads
            // the attribute.
            return 56;
        }

        public void Recycle()
        {
        }
    }
}
