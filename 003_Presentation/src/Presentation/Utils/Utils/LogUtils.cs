/*
 * Writes debug messages to the Android log under the tag Presentation.
 */
namespace Presentation.Utils.Utils
{
    public static class LogUtils
    {
        private const string Tag = "Presentation";

        public static void Log(string message)
        {
            global::Android.Util.Log.Debug(Tag, message);
        }
    }
}
