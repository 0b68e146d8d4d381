/*
 * Callback contracts: broadcast intents forwarded by PosActivity, and loading-indicator toggles.
 */
using Android.Content;

namespace Presentation.Utils
{
    public interface IBroadcastObserver
    {
        void BroadcastReceived(Intent intent);
    }

    public interface IRefreshListener
    {
        void ShowIndicator(bool show);
    }
}
