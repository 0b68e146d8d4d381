// Stand-in resource ids of the ZXing.Net.Mobile library; Presentation.Resource.UpdateIdValues sets them.
namespace ZXing.Mobile
{
    public class Resource
    {
        public class Id
        {
            public static int contentFrame;
        }

        public class Layout
        {
            public static int zxingscanneractivitylayout, zxingscannerfragmentlayout;
        }
    }
}
