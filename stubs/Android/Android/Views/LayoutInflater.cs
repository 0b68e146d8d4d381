// Stand-in for the Android host (Xamarin.Android): android.view.LayoutInflater. Reads Resources/layout/<name>.xml
// and creates each element's view class by reflection: Android widgets by simple name, other views by full name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Util;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        internal const string AndroidNamespace = "http://schemas.android.com/apk/res/android";
        private static readonly string[] WidgetNamespaces = { "Android.Widget.", "Android.Views.", "Android.Support.V7.Widget.", "Android.Support.V4.Widget.", "Android.Support.V4.View.", "Android.Support.Design.Widget." };
        private static readonly Dictionary<string, Type> Types = new Dictionary<string, Type>();

        private readonly Context context;

        internal LayoutInflater(Context context)
        {
            this.context = context;
        }

        public static LayoutInflater From(Context context)
        {
            return new LayoutInflater(context);
        }

        public View Inflate(int resource, ViewGroup root)
        {
            return Inflate(resource, root, root != null);
        }

        /// <summary>
        /// Here root only receives the view. Android also uses a non-null root to build the view's
        /// layout params when attachToRoot is false, and leaves a root-less view's params null,
        /// where this stub always sets them.
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            View view = Create(XDocument.Load(Device.Resources.ResourceFile("layout", resource)).Root);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        private View Create(XElement element)
        {
            string name = element.Name.LocalName;
            var attrs = new XmlAttributeSet(element);
            Type type = FindViewType(name);
            ConstructorInfo withAttrs = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            View view = withAttrs != null
                ? (View)Invoke(withAttrs, context, attrs)
                : (View)Invoke(type.GetConstructor(new[] { typeof(Context) }) ?? throw new InflateException(name + " has no (Context) constructor"), context);
            view.LayoutParameters = new ViewGroup.LayoutParams(Size(attrs.GetAttributeValue(AndroidNamespace, "layout_width")), Size(attrs.GetAttributeValue(AndroidNamespace, "layout_height")));
            if (view is ViewGroup group)
            {
                AddChildren(group, element);
            }
            return view;
        }

        private static object Invoke(ConstructorInfo ctor, params object[] args)
        {
            try
            {
                return ctor.Invoke(args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private void AddChildren(ViewGroup group, XElement element)
        {
            foreach (XElement child in element.Elements())
            {
                group.AddView(Create(child));
            }
        }

        private static int Size(string value)
        {
            switch (value)
            {
                case null:
                case "wrap_content":
                    return ViewGroup.LayoutParams.WrapContent;
                case "match_parent":
                case "fill_parent":
                    return ViewGroup.LayoutParams.MatchParent;
                default:
                    // A resource reference such as a dimension starting with @ gives 0 here;
                    // Android resolves it to its value.
                    return value.StartsWith("@", StringComparison.Ordinal) ? 0 : Content.Res.Resources.ParseDimension(value);
            }
        }

        private static Type FindViewType(string name)
        {
            lock (Types)
            {
                if (Types.TryGetValue(name, out Type found))
                {
                    return found;
                }
                Assembly host = typeof(View).Assembly;
                // Android looks up a dotless name only in its framework widget packages, and a
                // dotted name only as the exact class name. This stub also searches the support
                // and design namespaces, matches dotted names ignoring case, and falls back to any
                // view type with the same simple name.
                found = name.Contains('.')
                    ? ViewTypes().FirstOrDefault(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase))
                    : WidgetNamespaces.Select(ns => host.GetType(ns + name)).FirstOrDefault(t => t != null);
                string simple = name.Substring(name.LastIndexOf('.') + 1);
                found = found ?? ViewTypes().OrderBy(t => t.Assembly == host ? 0 : 1).FirstOrDefault(t => t.Name == simple);
                if (found == null)
                {
                    throw new InflateException("Binary XML file: Error inflating class " + name);
                }
                Types[name] = found;
                return found;
            }
        }

        private static IEnumerable<Type> ViewTypes()
        {
            return AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a =>
            {
                try
                {
                    return a.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    return e.Types.Where(t => t != null);
                }
            }).Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract);
        }

        private sealed class XmlAttributeSet : IAttributeSet
        {
            private readonly XElement element;

            public XmlAttributeSet(XElement element)
            {
                this.element = element;
            }

            public string GetAttributeValue(string namespaceUri, string name)
            {
                if (namespaceUri == null)
                {
                    return (string)element.Attributes().FirstOrDefault(a => a.Name.LocalName == name);
                }
                return (string)element.Attribute(XName.Get(name, namespaceUri));
            }
        }
    }
}
