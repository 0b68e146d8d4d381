// Stand-in for the Android host (Xamarin.Android): the manifest entry of the application class.
using System;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }
}
