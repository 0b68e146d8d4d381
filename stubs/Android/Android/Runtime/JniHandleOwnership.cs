// Stand-in for the Android host (Xamarin.Android): ownership of a JNI handle passed to peer constructors.
namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }
}
