// Stand-in for the Android host (Xamarin.Android): android.app.Activity. Android.App.Device runs its lifecycle.
using System;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Activity : ContextWrapper
    {
        private Window window;
        private string title;
        internal Activity caller;
        internal int requestCode = -1;
        internal Result resultCode = Result.Canceled;
        internal Intent resultData;
        internal bool resumed;
        internal Menu menu;

        public Intent Intent { get; set; }

        public Application Application { get; internal set; }

        public Window Window
        {
            get { return window ?? (window = new Window(this)); }
        }

        public IWindowManager WindowManager
        {
            get { return Device.WindowManager; }
        }

        public MenuInflater MenuInflater
        {
            get { return new MenuInflater(this); }
        }

        public ScreenOrientation RequestedOrientation { get; set; }

        public int TaskId
        {
            // TaskId is always 1 in this stub, unlike Android, where it is the id of the task the
            // activity runs in.
            get { return 1; }
        }

        public string Title
        {
            get { return title ?? Device.Resources.ResolveText(GetType().GetCustomAttribute<ActivityAttribute>()?.Label) ?? GetType().Name; }
            set { title = value; }
        }

        public void SetTitle(int titleId)
        {
            Title = GetString(titleId);
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnPostCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
        }

        public virtual bool OnCreateOptionsMenu(IMenu menu)
        {
            return true;
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public virtual bool DispatchTouchEvent(MotionEvent ev)
        {
            // An Up event clicks its target directly in this stub, whereas Android passes the
            // event down through the window's views, whose own touch handling decides whether a
            // click happens.
            if (ev.Action == MotionEventActions.Up && ev.Target != null)
            {
                ev.Target.PerformClick();
            }
            return true;
        }

        public virtual void OnWindowFocusChanged(bool hasFocus)
        {
        }

        public virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        public void SetContentView(int layoutResID)
        {
            SetContentView(LayoutInflater.From(this).Inflate(layoutResID, null));
        }

        public void SetContentView(View view)
        {
            var decor = (ViewGroup)Window.DecorView;
            foreach (View old in decor.children.ToArray())
            {
                decor.RemoveChild(old);
            }
            decor.AddView(view);
        }

        public View FindViewById(int id)
        {
            return Window.DecorView.FindViewById(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return Window.DecorView.FindViewById<T>(id);
        }

        public void Finish()
        {
            Device.Finish(this);
        }

        public void SetResult(Result resultCode)
        {
            SetResult(resultCode, null);
        }

        public void SetResult(Result resultCode, Intent data)
        {
            this.resultCode = resultCode;
            resultData = data;
        }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            Device.StartActivity(this, intent, requestCode);
        }

        public void RunOnUiThread(Action action)
        {
            Device.RunOnUiThread(action);
        }

        public void InvalidateOptionsMenu()
        {
            menu = null;
        }

        internal virtual void PerformCreate()
        {
            // OnCreate always gets a null bundle in this stub, while Android passes the saved
            // state when it recreates an activity.
            OnCreate(null);
        }

        internal void PerformPostCreate()
        {
            OnPostCreate(null);
        }

        internal virtual void PerformResume()
        {
            resumed = true;
            OnResume();
            OnWindowFocusChanged(true);
        }

        internal virtual void PerformPause()
        {
            OnWindowFocusChanged(false);
            OnPause();
            resumed = false;
        }

        internal virtual void PerformStop()
        {
        }

        internal void PerformNewIntent(Intent intent)
        {
            OnNewIntent(intent);
        }

        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data)
        {
            OnActivityResult(requestCode, resultCode, data);
        }

        internal virtual void BuildMenu(Menu menu)
        {
            OnCreateOptionsMenu(menu);
        }

        internal virtual bool PerformOptionsItemSelected(IMenuItem item)
        {
            return OnOptionsItemSelected(item);
        }
    }
}
