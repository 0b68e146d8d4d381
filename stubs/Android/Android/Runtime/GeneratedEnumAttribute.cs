// Stand-in for the Android host (Xamarin.Android): marks a parameter whose enum was generated from Java ints.
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}
