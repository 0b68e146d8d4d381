// Stand-in for the Android host (Xamarin.Android): android.view.MenuInflater, reading Resources/menu/<name>.xml.
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;

namespace Android.Views
{
    public class MenuInflater : Java.Lang.Object
    {
        internal MenuInflater(Context context)
        {
        }

        public void Inflate(int menuRes, IMenu menu)
        {
            XNamespace android = LayoutInflater.AndroidNamespace;
            // Items of nested submenus are flattened into this one menu here; Android puts them in
            // a submenu.
            foreach (XElement item in XDocument.Load(Device.Resources.ResourceFile("menu", menuRes)).Descendants("item"))
            {
                string id = (string)item.Attribute(android + "id");
                ((Menu)menu).Items.Add(new MenuItem(
                    id == null ? 0 : Device.Resources.IdOfName(id.Substring(id.IndexOf('/') + 1)),
                    Device.Resources.ResolveText((string)item.Attribute(android + "title")))
                {
                    Visible = (string)item.Attribute(android + "visible") != "false"
                });
            }
        }
    }
}
