// Stand-in for the Android host (Xamarin.Android): android.util.Log; the log goes to standard error (logcat).
using System;

namespace Android.Util
{
    public static class Log
    {
        public static int Debug(string tag, string msg)
        {
            string line = "D/" + tag + ": " + msg;
            Console.Error.WriteLine(line);
            return line.Length;
        }
    }
}
