using System;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace Presentation.Utils
{
    //Broadcast receiver facilitates communication between background and UI threads.
    [BroadcastReceiver(Enabled = true, Exported = false)]
    [IntentFilter(actions: new[] { Intent.ActionAnswer }, Categories = new[] { Intent.CategoryDefault })]
	public class Receiver : BroadcastReceiver
	{

        /// <summary>
        /// Callback invoked with the received intent.
        /// </summary>
        private Action<Intent> onSignalReceived;
        /// <summary>
        /// Creates the receiver with the callback to invoke when a signal is received.
        /// </summary>
        /// <param name="onSignalReceived"></param>
        public Receiver(Action<Intent> onSignalReceived)
		{
			// The callback must be non-null, because OnReceive invokes it without checking.
			this.onSignalReceived = onSignalReceived;
		}

		/// <summary>
		/// When the event receive signal, this event handling method triggers
		/// </summary>
		/// <param name="context"></param>
		/// <param name="intent"></param>
		public override void OnReceive (Context context, Intent intent)
		{
            // Android calls OnReceive on the main thread by default, so the callback runs there
            // and should return quickly.
            onSignalReceived (intent);
		}




    }
}
