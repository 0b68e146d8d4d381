/*
 * Base activity for the app's screens. It picks the layout and the locked orientation from a
 * tablet flag and lifts the action bar's elevation onto the shadow views. While resumed it
 * registers a broadcast receiver and adds itself to an observer list that every received intent is
 * fanned out to; OnPause undoes all of this. That path carries scanner data into AppData and the
 * auto-logoff broadcast from PosApplication into Logoff. It also forwards touches, login and
 * logoff to PosApplication's timers, shows a two-second overlay message under the status bar, and
 * can pull the task back to the front when it loses focus.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Infrastructure.ExternalAccessory.BarcodeScanner;
using Presentation.Utils;
using Presentation.Utils.Utils;
using Receiver = Presentation.Utils.Receiver;

namespace Presentation.Activities.Base
{
    public class PosActivity : AppCompatActivity, IBroadcastObserver
    {
        /// <summary>
        /// When true, OnWindowFocusChanged brings the task back to the front whenever the window
        /// loses focus.
        /// </summary>
        protected bool KeepAppOpen { get; set; }
        /// <summary>
        /// Checked only when the logoff broadcast arrives; subclasses set it to false to ignore
        /// auto-logoff.
        /// </summary>
        protected bool AllowAutoLogoff { get; set; } = true;

        /// <summary>
        /// Set by subclasses before OnResume to start the external scanner while resumed and stop
        /// it on pause.
        /// </summary>
        protected bool HasBarcodeScanner { get; set; }
        protected int ContentId
        {
            get { return Resource.Id.content_holder; }
        }

        /// <summary>
        /// Read from a boolean resource on every access; layout, orientation and fragment tinting
        /// all branch on it.
        /// </summary>
        public virtual bool IsTablet
        {
            get { return Resources.GetBoolean(Resource.Boolean.tablet); }
        }

        private BroadcastReceiver receiver;
        /// <summary>
        /// Observers are kept only while the receiver is registered, so they are notified only
        /// between OnResume and OnPause. List.Add allows duplicates and Remove drops one
        /// occurrence, so each AddObserver needs a matching RemoveObserver.
        /// </summary>
        private readonly System.Collections.Generic.List<IBroadcastObserver> observers = new System.Collections.Generic.List<IBroadcastObserver>();
        private TextView actionBarMessage;

        protected override void OnCreate(Bundle bundle)
        {
            // Orientation is requested before base.OnCreate so the activity starts in it.
            SetStartingOrientation();
            base.OnCreate(bundle);

            // because of problem in android
            LocaleUtils.OnCreate(this);

            // The receiver is built here but only registered in OnResume; it hands each intent to
            // AlertObservers.
            receiver = new Receiver(AlertObservers);

            // Virtual, so subclasses swap in their own layouts; the shadow lookups below return
            // null in layouts without those views, which skips the elevation step.
            SetContentView();

            View shadow = FindViewById(Resource.Id.shadow);
            View shadowBottom = FindViewById(Resource.Id.shadowBottom);
            if (shadow != null && shadowBottom != null && SupportActionBar != null)
            {
                // The action bar's elevation is moved onto the shadow views and the content
                // holder, and the bar's own elevation is set to 0 so the shadow is drawn only
                // once.
                ViewCompat.SetElevation(shadow, SupportActionBar.Elevation);
                ViewCompat.SetElevation(shadowBottom, SupportActionBar.Elevation);
                ViewCompat.SetElevation(FindViewById(ContentId), SupportActionBar.Elevation);
                SupportActionBar.Elevation = 0;
            }
        }

        protected virtual void SetContentView()
        {
            if (IsTablet)
            {
                SetContentView(Resource.Layout.app_bar_content_master_detail);
            }
            else
            {
                SetContentView(Resource.Layout.app_bar_content);
            }
        }

        /// <summary>
        /// On tablets the content card takes the attached fragment's TabletBackgroundColor; the
        /// null-conditional call covers layouts without that card.
        /// </summary>
        public override void OnAttachFragment(Android.Support.V4.App.Fragment fragment)
        {
            base.OnAttachFragment(fragment);

            if (IsTablet && fragment is PosFragment posFragment)
            {
                CardView card = FindViewById<CardView>(ContentId);
                card?.SetCardBackgroundColor(posFragment.TabletBackgroundColor);
            }
        }

        /// <summary>
        /// Runs only the framework's attach handling, without the content-card tinting, so a
        /// subclass can tint a different card.
        /// </summary>
        public void OnAttachFragmentSkipContent(Android.Support.V4.App.Fragment fragment)
        {
            base.OnAttachFragment(fragment);
        }

        protected virtual void SetStartingOrientation()
        {
            if (IsTablet)
            {
                RequestedOrientation = ScreenOrientation.Landscape;
            }
            else
            {
                RequestedOrientation = ScreenOrientation.Portrait;
            }
        }     

        protected override void OnResume()
        {
            base.OnResume();

            // The filter takes every action in BroadcastUtils.BroadcastActions, and the activity
            // adds itself as an observer, so its own BroadcastReceived sees every intent the
            // receiver gets.
            IntentFilter intentFilter = new IntentFilter();
            foreach (var broadcastAction in BroadcastUtils.BroadcastActions)
            {
                intentFilter.AddAction(broadcastAction);
            }
            RegisterReceiver(receiver, intentFilter);
            AddObserver(this);
            HockeyApp.Android.Tracking.StartUsage(this);

            if (HasBarcodeScanner)
            {
                AppData.ExternalAccessoryManager.StartBarcodeScanner(this); 
            }
        }

        protected override void OnPause()
        {
            // Teardown mirrors OnResume. The overlay message is removed here because it is added
            // to the WindowManager directly.
            if (HasBarcodeScanner)
            {
                AppData.ExternalAccessoryManager.StopBarcodeScanner();
            }
            HockeyApp.Android.Tracking.StopUsage(this);
            RemoveObserver(this);
            UnregisterReceiver(receiver);
            RemoveLoadingMessage();
            base.OnPause();
        }

        public void AddObserver(IBroadcastObserver observer)
        {
            observers.Add(observer);
        }

        public void RemoveObserver(IBroadcastObserver observer)
        {
            observers.Remove(observer);
        }

        private void AlertObservers(Intent intent)
        {
            observers.ForEach((x) => { x.BroadcastReceived(intent); });
        }

        public virtual void BroadcastReceived(Intent intent)
        {
            switch (intent.Action)
            {
                // Scanner intents carry the scanned text in a string extra. Only non-empty text is
                // reported, with an unknown barcode type, and AppData then passes it on to its
                // subscribers.
                case "MelriVik.Moto.TC55":
                    if (intent.Extras != null)
                    {
                        string data = intent.Extras.GetString("com.motorolasolutions.emdk.datawedge.data_string", string.Empty);

                        if (!string.IsNullOrEmpty(data))
                        {
                            AppData.ReportBarcodeScanned(data, BarcodeType.Unknown);
                        }
                    }
                    break;
                // This action is sent by PosApplication when its auto-logoff timer fires.
                case "Com.Melrivik.Omni.Pos.Logoff":
                    if (AllowAutoLogoff)
                    {
                        Logoff();
                    }
                    break;
            }
        }

        protected virtual void Logoff()
        {
            Intent intent = new Intent();
            intent.SetClass(this, typeof(RetailHome.RetailHomeActivity));
            // ClearTop with SingleTop reuses a RetailHomeActivity already in the stack and removes
            // the activities above it. The "Logoff" extra tells that activity why it was opened,
            // and Finish removes this screen too.
            intent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
            intent.PutExtra("Logoff", true);
            StartActivity(intent);
            Finish();
        }

        /// <summary>
        /// Builds a new non-focusable panel for each call, as wide as the screen and as tall as the
        /// theme's actionBarSize. Its top is placed at the top of the visible display frame, which
        /// is just below the status bar. If the attribute is missing, GetDimensionPixelSize falls
        /// back to 0.
        /// </summary>
        private WindowManagerLayoutParams ActionBarLayoutParams
        {
            get
            {
                var rectangle = new Rect();
                Window.DecorView.GetWindowVisibleDisplayFrame(rectangle);
                var position = rectangle.Top;
                var attributes = ObtainStyledAttributes(new[] { Resource.Attribute.actionBarSize });
                var actionBarHeight = attributes.GetDimensionPixelSize(0, 0);
                attributes.Recycle();

                return new WindowManagerLayoutParams(ViewGroup.LayoutParams.MatchParent, actionBarHeight,
                    WindowManagerTypes.ApplicationPanel, WindowManagerFlags.NotFocusable,
                    Format.Translucent)
                {
                    Gravity = GravityFlags.Top,
                    X = 0,
                    Y = position,
                    WindowAnimations = Android.Resource.Style.AnimationToast
                };
            }
        }

        /// <summary>
        /// Any current message is removed first. The reference check after the two-second wait
        /// makes sure that, if a newer call has replaced the view in the meantime, this older call
        /// does not remove the newer message.
        /// </summary>
        public async void ShowLoadingMessage(string message)
        {
            RemoveLoadingMessage();

            if (actionBarMessage == null)
            {
                actionBarMessage = new TextView(this, null, Resource.Style.PosTextView)
                {
                    LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent),
                    Gravity = GravityFlags.Center,
                    Text = message
                };
                actionBarMessage.SetTextColor(new Color(ContextCompat.GetColor(this, Resource.Color.pos_background)));
                actionBarMessage.SetBackgroundResource(Resource.Color.pos_button_operations);
            }

            var shownMessage = actionBarMessage;
            WindowManager.AddView(actionBarMessage, ActionBarLayoutParams);
            await Task.Delay(2000);
            if (actionBarMessage == shownMessage)
            {
                RemoveLoadingMessage();
            }
        }

        public void RemoveLoadingMessage()
        {
            // A null WindowToken means the view is not attached, so RemoveViewImmediate is called
            // only for a view that is actually showing.
            if (actionBarMessage != null && actionBarMessage.WindowToken != null)
            {
                WindowManager.RemoveViewImmediate(actionBarMessage);
                actionBarMessage = null;
            }
        }
        
        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            // Every touch-down restarts PosApplication's auto-logoff countdown, so the timeout
            // counts minutes without touches.
            if (ev.Action == MotionEventActions.Down)
            {
                if (Application is PosApplication posApplication)
                {
                    posApplication.ScreenTouched();
                }
            }
            return base.DispatchTouchEvent(ev);
        }

        /// <summary>
        /// Starts the auto-logoff timer with the current terminal's minutes. Nothing starts without
        /// a terminal, and PosApplication.Login ignores a value of 0.
        /// </summary>
        public void LoggedIn()
        {
            if (AppData.TerminalGetCurrent(this) != null)
            {
                if (Application is PosApplication posApplication)
                {
                    posApplication.Login(AppData.TerminalGetCurrent(this).AutoLogOffAfterMin);
                }
            }
        }

        public void LoggedOff()
        {
            if (Application is PosApplication posApplication)
            {
                posApplication.Logoff();
            }
        }

        public void StartReplicationTimer()
        {
            if (Application is PosApplication posApplication)
            {
                posApplication.StartReplicationTimer();
            }
        }

        public override void OnWindowFocusChanged(bool hasFocus)
        {
            base.OnWindowFocusChanged(hasFocus);

            if (KeepAppOpen)
            {
                if (!hasFocus)
                {
                    // Losing focus, for example to the pulled-down notification panel, moves this
                    // task back to the front. The close-system-dialogs broadcast then collapses
                    // the panel.
                    var am = (ActivityManager)GetSystemService(ActivityService);
                    am.MoveTaskToFront(TaskId, MoveTaskFlags.WithHome);
                    var closeNotificationPanelIntent = new Intent("android.intent.action.CLOSE_SYSTEM_DIALOGS");
                    SendBroadcast(closeNotificationPanelIntent);
                }
            }
        }
    }
}
