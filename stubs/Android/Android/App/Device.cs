// Stand-in for the Android host (Xamarin.Android): the device itself. It starts the app, runs the one UI thread
// (a queue with a SynchronizationContext), keeps the activity stack, dialogs, receivers and preferences, and is
// driven from outside: print the screen, tap, type, choose a menu item, press back, press a dialog button, pick a
// row, swipe a pager, feed the camera scanner. This class is the only addition to the Android API.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Views;

namespace Android.App
{
    public static class Device
    {
        internal const string PackageName = "melrivik.omni.pos.android";
        internal const string AndroidId = "3f8a2c61d04b97e5";
        private const int IdleTimeoutMs = 60000;

        private static readonly object Gate = new object();
        private static readonly Queue<Action> Queue = new Queue<Action>();
        private static readonly UiContext UiSync = new UiContext();
        private static readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> Receivers = new List<KeyValuePair<BroadcastReceiver, IntentFilter>>();
        private static readonly Dictionary<string, SharedPreferences> Preferences = new Dictionary<string, SharedPreferences>();
        private static readonly List<View> Overlays = new List<View>();
        private static int operations;
        [ThreadStatic]
        private static bool onUiThread;

        internal static readonly List<Activity> Activities = new List<Activity>();
        internal static readonly List<Dialog> Dialogs = new List<Dialog>();
        internal static readonly IWindowManager WindowManager = new HostWindowManager();
        internal static readonly PackageManager PackageManager = new PackageManager();
        internal static readonly ContentResolver ContentResolver = new ContentResolver();

        internal static Resources Resources { get; private set; } = new Resources(null, null);

        internal static Type ResourceType { get; private set; }

        internal static Type LauncherType { get; private set; }

        internal static string DataFolder { get; private set; }

        internal static Application Application { get; private set; }

        public static string PendingBarcode { get; set; }

        // The last intent started that names no activity (another app's, e.g. a share through its chooser).
        public static Intent LastExternalIntent { get; private set; }

        // Packages of other apps installed on the device (the app itself always is).
        public static ISet<string> InstalledPackages { get; } = new HashSet<string>();

        // The hardware scanner's DataWedge profile: the broadcast action and extra a scan is sent with.
        public static string ScannerAction { get; set; }

        public static string ScannerExtra { get; set; }

        private static TaskCompletionSource<string> camera;

        // Feeds a barcode: to the camera when the app has opened it, else to the hardware scanner.
        public static void Scan(string barcode)
        {
            TaskCompletionSource<string> open = camera;
            camera = null;
            if (open != null)
            {
                Run(() => open.SetResult(barcode));
            }
            else
            {
                Run(() => SendBroadcast(new Intent(ScannerAction).PutExtra(ScannerExtra, barcode)));
            }
        }

        // The camera (ZXing stand-in): the barcode fed before it opened, else the next one fed, or none on back.
        public static Task<string> OpenCamera()
        {
            string fed = PendingBarcode;
            PendingBarcode = null;
            if (fed != null)
            {
                return Task.FromResult(fed);
            }
            camera = new TaskCompletionSource<string>();
            return camera.Task;
        }

        // Starts the app as Android would: the Application class, then the launcher activity; runs until idle.
        public static void Start(string dataFolder, string resourcesFolder, Type resourceType, Type applicationType, Type launcherActivity)
        {
            lock (Gate)
            {
                Queue.Clear();
            }
            Activities.Clear();
            Dialogs.Clear();
            Receivers.Clear();
            Preferences.Clear();
            Overlays.Clear();
            PendingBarcode = null;
            LastExternalIntent = null;
            operations = 0;
            DataFolder = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(DataFolder);
            ResourceType = resourceType;
            LauncherType = launcherActivity;
            Resources = new Resources(resourceType, resourcesFolder);
            ResourceIdManager.UpdateIdValues();
            Post(() =>
            {
                Application = (Application)Activator.CreateInstance(applicationType, true);
                StartActivity(Application, new Intent("android.intent.action.MAIN").SetClass(Application, launcherActivity), -1);
            });
            RunUntilIdle();
        }

        public static string Screen()
        {
            var sb = new StringBuilder();
            Activity top = Top;
            if (top == null)
            {
                return "(no activity: the app is closed)" + Environment.NewLine;
            }
            sb.Append("== ").Append(top.GetType().Name).Append(": ").AppendLine(top.Title);
            ((ViewGroup)top.Window.DecorView).DescribeChildren(sb, "");
            foreach (View overlay in Overlays)
            {
                overlay.Describe(sb, "[message] ");
            }
            var items = MenuOf(top).Items.Where(i => i.Visible).Select(i => Resources.IdName(i.ItemId) + " \"" + i.Title + "\"").ToList();
            if ((top as AppCompatActivity)?.SupportActionBar?.HomeAsUp == true)
            {
                items.Insert(0, "home");
            }
            if (items.Count > 0)
            {
                sb.Append("[menu] ").AppendLine(string.Join(", ", items));
            }
            Widget.PopupMenu.Showing?.Describe(sb, "");
            foreach (Dialog dialog in Dialogs)
            {
                dialog.Describe(sb);
            }
            if (camera != null)
            {
                sb.AppendLine("[camera] waiting for a barcode");
            }
            return sb.ToString();
        }

        public static void Tap(string id)
        {
            View view = Find(id);
            Run(() =>
            {
                if (view.Context is Activity activity && Dialogs.Count == 0)
                {
                    activity.DispatchTouchEvent(new MotionEvent(MotionEventActions.Down, view));
                    activity.DispatchTouchEvent(new MotionEvent(MotionEventActions.Up, view));
                }
                else
                {
                    view.PerformClick();
                }
            });
        }

        public static void TypeText(string id, string text)
        {
            View view = Find(id);
            Run(() =>
            {
                if (!view.EnterText(text))
                {
                    throw new InvalidOperationException(id + " takes no text");
                }
            });
        }

        public static void PickRow(string listId, int position)
        {
            View view = Find(listId);
            Run(() =>
            {
                if (!view.ClickRow(position))
                {
                    throw new InvalidOperationException(listId + " has no row " + position);
                }
            });
        }

        // Swipes a pager "left" (to the next page) or "right" (to the one before); at either end it stays.
        public static void Swipe(string pagerId, string direction)
        {
            Support.V4.View.ViewPager pager = Find(pagerId) as Support.V4.View.ViewPager ?? throw new InvalidOperationException(pagerId + " is not a pager");
            int page = pager.CurrentItem + (direction == "left" ? 1 : direction == "right" ? -1 : throw new ArgumentException("swipe left or right"));
            Run(() =>
            {
                if (page >= 0 && page < (pager.Adapter?.Count ?? 0))
                {
                    pager.ShowPage(page);
                }
            });
        }

        public static void ChooseMenu(string id)
        {
            Activity top = Top ?? throw new InvalidOperationException("The app is closed");
            Widget.PopupMenu popup = Widget.PopupMenu.Showing;
            if (popup != null)
            {
                Run(() =>
                {
                    if (!popup.PickItem(Resources.IdOfName(id)))
                    {
                        throw new InvalidOperationException("No menu item " + id);
                    }
                });
                return;
            }
            IMenuItem item = id == "home" ? new MenuItem(Android.Resource.Id.Home, null)
                : MenuOf(top).Items.FirstOrDefault(i => i.Visible && Resources.IdName(i.ItemId) == id) ?? throw new InvalidOperationException("No menu item " + id);
            Run(() => top.PerformOptionsItemSelected(item));
        }

        public static void Back()
        {
            Run(() =>
            {
                Dialog dialog = Dialogs.LastOrDefault();
                if (camera != null)
                {
                    camera.SetResult(null);
                    camera = null;
                }
                else if (Widget.PopupMenu.Showing != null)
                {
                    Widget.PopupMenu.Showing.Dismiss();
                }
                else if (dialog != null)
                {
                    if (dialog.cancelable)
                    {
                        dialog.Dismiss();
                    }
                }
                else
                {
                    Top?.OnBackPressed();
                }
            });
        }

        // Presses "positive", "negative" or "neutral", or picks item N, of the dialog on top.
        public static void PressDialogButton(string button)
        {
            Dialog dialog = Dialogs.LastOrDefault() ?? throw new InvalidOperationException("No dialog is shown");
            int which = button == "positive" ? Dialog.Positive : button == "negative" ? Dialog.Negative : button == "neutral" ? -3 : int.Parse(button);
            Run(() => dialog.Click(which));
        }

        // Runs the UI queue on the calling thread until it is empty and no async work started on it is pending
        // (or only a dialog waits for the user).
        public static void RunUntilIdle()
        {
            SynchronizationContext previous = SynchronizationContext.Current;
            bool wasOnUiThread = onUiThread;
            SynchronizationContext.SetSynchronizationContext(UiSync);
            onUiThread = true;
            try
            {
                DateTime deadline = DateTime.UtcNow.AddMilliseconds(IdleTimeoutMs);
                while (true)
                {
                    Action next;
                    lock (Gate)
                    {
                        if (Queue.Count == 0)
                        {
                            if (Volatile.Read(ref operations) <= 0 || DateTime.UtcNow > deadline)
                            {
                                return;
                            }
                            bool waitsForUser = camera != null || Dialogs.Any(d => !(d is ProgressDialog));
                            Monitor.Wait(Gate, waitsForUser ? 300 : 50);
                            if (Queue.Count == 0 && waitsForUser)
                            {
                                return;
                            }
                            continue;
                        }
                        next = Queue.Dequeue();
                    }
                    next();
                }
            }
            finally
            {
                onUiThread = wasOnUiThread;
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        internal static Activity Top
        {
            get { return Activities.LastOrDefault(); }
        }

        internal static void Post(Action action)
        {
            lock (Gate)
            {
                Queue.Enqueue(action);
                Monitor.PulseAll(Gate);
            }
        }

        internal static void RunOnUiThread(Action action)
        {
            if (onUiThread)
            {
                action();
            }
            else
            {
                Post(action);
            }
        }

        private static void Run(Action action)
        {
            Post(action);
            RunUntilIdle();
        }

        private static View Find(string id)
        {
            int viewId = Resources.IdOfName(id);
            Dialog dialog = Dialogs.LastOrDefault();
            View root = dialog != null ? dialog.view : Top?.Window.DecorView;
            View view = root?.FindViewById(viewId);
            if (view == null || !view.IsShown)
            {
                throw new InvalidOperationException("No view " + id + " is shown");
            }
            if (!view.Enabled)
            {
                throw new InvalidOperationException(id + " is disabled");
            }
            return view;
        }

        private static Menu MenuOf(Activity activity)
        {
            Menu menu = activity.menu;
            if (menu == null)
            {
                menu = activity.menu = new Menu();
                if (onUiThread)
                {
                    activity.BuildMenu(menu);
                }
                else
                {
                    Run(() => activity.BuildMenu(menu));
                }
            }
            return menu;
        }

        internal static void StartActivity(Context from, Intent intent, int requestCode)
        {
            Post(() => Launch(from as Activity, intent, requestCode));
        }

        private static void Launch(Activity caller, Intent intent, int requestCode)
        {
            Type type = intent.Component;
            // An intent that names no activity class is only stored in LastExternalIntent, and
            // nothing runs. On Android, an implicit intent is resolved to a matching activity, or
            // startActivity throws ActivityNotFoundException when nothing matches.
            if (type == null)
            {
                LastExternalIntent = intent;
                return;
            }
            if ((intent.Flags & ActivityFlags.ClearTop) != 0)
            {
                int index = Activities.FindLastIndex(a => a.GetType() == type);
                while (index >= 0 && Activities.Count > index + 1)
                {
                    Destroy(Top);
                }
                if (index >= 0 && (intent.Flags & ActivityFlags.SingleTop) == 0)
                {
                    Destroy(Top);
                }
            }
            Activity top = Top;
            if ((intent.Flags & ActivityFlags.SingleTop) != 0 && top?.GetType() == type)
            {
                if (top.resumed)
                {
                    top.PerformPause();
                }
                top.PerformNewIntent(intent);
                top.PerformResume();
                return;
            }
            if (top != null && top.resumed)
            {
                top.PerformPause();
            }
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            activity.Application = Application;
            activity.caller = requestCode >= 0 ? caller : null;
            activity.requestCode = requestCode;
            Activities.Add(activity);
            activity.PerformCreate();
            activity.PerformPostCreate();
            activity.PerformResume();
            if (top != null && Activities.Contains(top))
            {
                if (top.Intent != null && (top.Intent.Flags & ActivityFlags.NoHistory) != 0)
                {
                    Destroy(top);
                }
                else
                {
                    top.PerformStop();
                }
            }
        }

        internal static void Finish(Activity activity)
        {
            Post(() =>
            {
                if (!Activities.Contains(activity))
                {
                    return;
                }
                bool wasTop = activity == Top;
                Destroy(activity);
                if (activity.caller != null && Activities.Contains(activity.caller))
                {
                    activity.caller.PerformActivityResult(activity.requestCode, activity.resultCode, activity.resultData);
                }
                if (wasTop && Top != null && !Top.resumed)
                {
                    Top.PerformResume();
                }
            });
        }

        /// <summary>
        /// Removing an activity here runs only PerformPause, then drops it and its dialogs from the
        /// lists. Android also stops and destroys a finished activity, calling onStop and then
        /// onDestroy.
        /// </summary>
        private static void Destroy(Activity activity)
        {
            if (activity.resumed)
            {
                activity.PerformPause();
            }
            Activities.Remove(activity);
            Dialogs.RemoveAll(d => d.Context == activity);
        }

        internal static void RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (Receivers)
            {
                Receivers.Add(new KeyValuePair<BroadcastReceiver, IntentFilter>(receiver, filter));
            }
        }

        internal static void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (Receivers)
            {
                Receivers.RemoveAll(r => r.Key == receiver);
            }
        }

        /// <summary>
        /// A receiver is chosen by the intent's action alone. Android's IntentFilter also checks
        /// categories and data before delivering.
        /// </summary>
        internal static void SendBroadcast(Intent intent)
        {
            Post(() =>
            {
                List<BroadcastReceiver> targets;
                lock (Receivers)
                {
                    targets = Receivers.Where(r => r.Value.Actions.Contains(intent.Action)).Select(r => r.Key).ToList();
                }
                foreach (BroadcastReceiver receiver in targets)
                {
                    receiver.OnReceive(Application, intent);
                }
            });
        }

        internal static ISharedPreferences GetSharedPreferences(string name)
        {
            lock (Preferences)
            {
                if (!Preferences.TryGetValue(name, out SharedPreferences preferences))
                {
                    // Each name is cached to one instance, as on Android. Its values persist in a
                    // .txt file under DataFolder/shared_prefs, where Android keeps an XML file.
                    preferences = new SharedPreferences(Path.Combine(DataFolder, "shared_prefs", name + ".txt"));
                    Preferences[name] = preferences;
                }
                return preferences;
            }
        }

        private sealed class UiContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state)
            {
                Device.Post(() => d(state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                if (onUiThread)
                {
                    d(state);
                    return;
                }
                using (var done = new ManualResetEventSlim())
                {
                    Device.Post(() =>
                    {
                        try
                        {
                            d(state);
                        }
                        finally
                        {
                            done.Set();
                        }
                    });
                    done.Wait();
                }
            }

            public override void OperationStarted()
            {
                Interlocked.Increment(ref operations);
            }

            public override void OperationCompleted()
            {
                Interlocked.Decrement(ref operations);
                lock (Gate)
                {
                    Monitor.PulseAll(Gate);
                }
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }

        private sealed class HostWindowManager : Java.Lang.Object, IWindowManager
        {
            public Display DefaultDisplay { get; } = new Display();

            /// <summary>
            /// Adding a view only gives it a window token and lists it among the overlays that
            /// Screen prints under "[message]". The layout params are ignored, while Android's
            /// WindowManager lays the view out with them.
            /// </summary>
            public void AddView(View view, ViewGroup.LayoutParams @params)
            {
                view.windowToken = new Window.Token();
                Overlays.Add(view);
            }

            public void RemoveViewImmediate(View view)
            {
                view.windowToken = null;
                Overlays.Remove(view);
            }
        }
    }
}
