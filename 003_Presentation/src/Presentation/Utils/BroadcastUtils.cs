using System.Collections.Generic;
using Android.Content;

namespace Presentation.Utils
{
    public static class BroadcastUtils
    {
        // The barcode scanner of the handheld (DataWedge), the automatic log-off, and changes of the open sale.
        public static IEnumerable<string> BroadcastActions { get; } = new[]
        {
            "MelriVik.Moto.TC55",
            "Com.Melrivik.Omni.Pos.Logoff",
            Constants.TransactionUpdated,
            Constants.RetailItemAddedToTransaction
        };

        public static void SendBroadcast(Context context, string action)
        {
            context.SendBroadcast(new Intent(action));
        }
    }
}
