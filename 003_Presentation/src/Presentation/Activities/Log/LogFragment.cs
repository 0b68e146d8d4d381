/*
 * Shows the logs of one type in a RecyclerView, or every log when no type was passed, and lets the
 * user email them from the options menu. OnCreateView builds the list and reads the type argument.
 * OnResume reloads the list through the log service each time the fragment resumes and keeps the
 * result in the logs field. The export reads that same field: SaveTextLogs writes it to a text
 * file on external storage, and then SendLogs or SendLogsAndDatabase opens a mail chooser with the
 * file attached. SendLogsAndDatabase also copies the SQLite database into the cache directory and
 * attaches the copy. An exception during loading or exporting ends in an error dialog.
 */
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using MelriVik.Omni.Domain.DataModel.Pos.Log;
using MelriVik.Omni.Domain.Services.Pos.Log;
using Presentation.Activities.Base;
using Presentation.Adapters;
using Presentation.Utils;
using Presentation.Utils.Utils;
using System;
using System.Collections.Generic;
using System.Text;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.DB;
using MelriVik.Mobile.POS.Core.Infrastructure.Data.SQLite.Log;
using Android.Views.InputMethods;
using MelriVik.Omni.GUIExtensions.Android.Dialog;

namespace Presentation.Activities.Log
{
    public class LogFragment : PosFragment
    {
        private LogService logService;
        private LogAdapter adapter;
        /// <summary>
        /// LoadLogs fills this field and SaveTextLogs reads it. It stays null until the first load
        /// succeeds.
        /// </summary>
        private List<MelriVik.Omni.Domain.DataModel.Pos.Log.Log> logs;
        private RecyclerView recyclerView;
        /// <summary>
        /// Null means no type argument was passed, and every log is loaded.
        /// </summary>
        private LogType? logType;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            logService = new LogService(new LogRepository());

            HasOptionsMenu = true;
            var view = ViewUtils.Inflate(inflater, Resource.Layout.fragment_log, null);

            if (Arguments != null && Arguments.ContainsKey("LogType"))
            {
                // Turns the integer stored by LogActivity's pager adapter back into the enum.
                logType = (LogType)Enum.ToObject(typeof(LogType), Arguments.GetInt("LogType"));
            }
            else
            {
                logType = null;
            }
            
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerview);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            // Tells the RecyclerView that changes to its items never change its own size, so it
            // can skip measuring itself again.
            recyclerView.HasFixedSize = true;
            recyclerView.AddItemDecoration(new DefaultItemDecoration(Resources.GetDimensionPixelSize(Resource.Dimension.recyclerview_padding)));

            adapter = new LogAdapter(LogClickedListener);
            recyclerView.SetAdapter(adapter);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Reloading on each resume lets entries written while the fragment was in the
            // background show up when it returns.
            LoadLogs();

        }

        /// <summary>
        /// This method is async void, so callers cannot await it, and the catch below is the only
        /// place a failed load is handled. A failure shows the logger_error dialog and leaves the
        /// list as it was.
        /// </summary>
        public async void LoadLogs()
        {
            try
            {
                if (logType != null)
                {
                    // When a type is set, the service is queried with LogLevel.Information
                    // together with that type. When no type is set, GetAllAsync is called instead.
                    logs = await logService.GetAsync(LogLevel.Information, (LogType)logType);
                }
                else
                {
                    logs = await logService.GetAllAsync();
                }
                adapter.SetItems(logs);
            }
            catch (Exception)
            {
                await new AsyncDialog(Activity).SetMessage(Resource.String.logger_error).SetPositiveButton(Resource.String.ok).Show();
            }
        }

        private async void LogClickedListener(MelriVik.Omni.Domain.DataModel.Pos.Log.Log log)
        {
            // Shows the full entry, with the timestamp as the title and a body made of the
            // message, a blank line, then the stack trace.
            await new AsyncDialog(Activity)
                .SetTitle(log.TimeStamp.ToString("F"))
                .SetMessage(log.Message + System.Environment.NewLine + System.Environment.NewLine + log.Stacktrace)
                .SetPositiveButton(Resource.String.ok)
                .Show();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.menu_log, menu);
        }
        
        private void SaveTextLogs()
        {
            var sdCardPath = Android.OS.Environment.ExternalStorageDirectory.Path;

            // The file sits at the root of external storage under a fixed name. SendEmail and
            // SendEmailAndDatabase build the same path to attach it.
            var filePath = System.IO.Path.Combine(sdCardPath, "android_logs.txt");

            if (System.IO.File.Exists(filePath))
            {
                // Deleting the old file first means the StreamWriter starts from an empty file,
                // even though it opens in append mode.
                System.IO.File.Delete(filePath);
            }

            using (var writer = new System.IO.StreamWriter(filePath, true))
            {
                var sb = new StringBuilder();
                // Reads the logs from the last LoadLogs. If no load has finished, the field is
                // null and the loop throws, and the caller's catch turns that into the save error
                // dialog.
                foreach (var log in logs)
                {
                    // Each entry is written as the timestamp, the message and a blank line. If
                    // there is a stack trace, it follows with two blank lines. A dashed separator
                    // and two blank lines close the entry.
                    sb.Append(log.TimeStamp.ToString("F") + System.Environment.NewLine + log.Message + System.Environment.NewLine + System.Environment.NewLine);

                    if (!string.IsNullOrEmpty(log.Stacktrace))
                    {
                        sb.Append(log.Stacktrace + System.Environment.NewLine + System.Environment.NewLine + System.Environment.NewLine);
                    }

                    sb.Append("------------------------------------------------------" + System.Environment.NewLine + System.Environment.NewLine + System.Environment.NewLine);
                }

                // The whole text is built in memory first and then written in one call.
                writer.Write(sb.ToString());
            }
        }

        private void SendEmailAndDatabase()
        {
            var path = Android.OS.Environment.ExternalStorageDirectory.Path;

            var filePath = System.IO.Path.Combine(path, "android_logs.txt");
            // This is the same cache path and file name that CopyDatabase writes, so CopyDatabase
            // has to run first or this attachment has no file behind it.
            var databaseFilePath = System.IO.Path.Combine(Activity.CacheDir.Path, "MelriVikMobilePos.db3");

            var email = new Intent(Intent.ActionSendMultiple);

            Java.IO.File fileWithinMyDir = new Java.IO.File(filePath);
            Java.IO.File database = new Java.IO.File(databaseFilePath);

            fileWithinMyDir.SetReadable(false, false);
            email.PutExtra(Intent.ExtraSubject, "Logger");
            // The log file is shared as a plain file URI. The database copy is shared through a
            // FileProvider whose authority is the package name plus ".fileprovider", and that
            // authority must match the provider the app declares.
            email.PutParcelableArrayListExtra(Intent.ExtraStream, new List<IParcelable> { Android.Net.Uri.FromFile(fileWithinMyDir), FileProvider.GetUriForFile(Activity, Activity.PackageName + ".fileprovider", database) });
            // Lets the app that receives the mail read the FileProvider content URI.
            email.AddFlags(ActivityFlags.GrantReadUriPermission);
            // The rfc822 MIME type asks the chooser to offer apps that handle email messages.
            email.SetType("message/rfc822");
            Activity.StartActivity(Intent.CreateChooser(email, "Send mail..."));
        }


        /// <summary>
        /// Attaches a single file, using ActionSend with one stream extra instead of a list.
        /// </summary>
        private void SendEmail()
        {
            var sdCardPath = Android.OS.Environment.ExternalStorageDirectory.Path;

            var filePath = System.IO.Path.Combine(sdCardPath, "android_logs.txt");

            var email = new Intent(Intent.ActionSend);
                
            Java.IO.File fileWithinMyDir = new Java.IO.File(filePath);

            Android.Net.Uri uri = Android.Net.Uri.FromFile(fileWithinMyDir);
            fileWithinMyDir.SetReadable(false, false);
            email.PutExtra(Intent.ExtraSubject, "Logger");
            email.PutExtra(Intent.ExtraStream, uri);
            email.SetType("message/rfc822");
            Activity.StartActivity(Intent.CreateChooser(email, "Send mail..."));
        }

	    private void CopyDatabase()
        {
            // The copy goes to the app's cache directory. If that directory cannot be written,
            // nothing is copied and no error is raised.
            Java.IO.File sd = Activity.CacheDir;

            if (sd.CanWrite())
            {
                var databaseName = "MelriVikMobilePos.db3";

                Java.IO.File currentDB = new Java.IO.File(SqliteHelper.DatabaseFilePath);
                Java.IO.File backupDB = new Java.IO.File(sd, databaseName);

                if (backupDB.Exists())
                {
                    // A copy left from an earlier export is removed, so the new copy is written
                    // from scratch.
                    backupDB.Delete();
                }

                if (currentDB.Exists())
                {
                    Java.Nio.Channels.FileChannel src = null;
                    Java.Nio.Channels.FileChannel dst = null;
                    try
                    {
                        src = new Java.IO.FileInputStream(currentDB).Channel;
                        dst = new Java.IO.FileOutputStream(backupDB).Channel;
                        // Copies src.Size() bytes starting at position 0, which is the whole
                        // database file as it is on disk at this moment.
                        dst.TransferFrom(src, 0, src.Size());
                    }
                    finally
                    {
                        // Both channels are closed even when opening the second stream or the
                        // transfer throws. The null-conditional covers a stream that was never
                        // opened.
                        src?.Close();
                        dst?.Close();
                    }
                }
            }
        }

        public async void SendLogs()
        {
            try
            {
                // The text file is written before the mail intent is built, so if writing fails
                // the chooser never opens.
                SaveTextLogs();
                SendEmail();
            }
            catch (Exception)
            {
                await new AsyncDialog(Activity).SetMessage(Resource.String.logger_save_log_error).SetPositiveButton(Resource.String.ok).Show();
            }
        }

        public async void SendLogsAndDatabase()
        {
            try
            {
                // The order matters: the text file and the database copy must both exist before
                // SendEmailAndDatabase attaches them.
                SaveTextLogs();
                CopyDatabase();
                SendEmailAndDatabase();
            }
            catch (Exception)
            {
                await new AsyncDialog(Activity).SetMessage(Resource.String.logger_save_log_error).SetPositiveButton(Resource.String.ok).Show();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Both items come from menu_log. Returning true marks the selection as handled, so
                // base handling is skipped.
                case Resource.Id.log_save_file:
                    SendLogs();
                    return true;
                case Resource.Id.log_save_file_and_database:
                    SendLogsAndDatabase();
                    return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /* Checks if external storage is available for read and write */
        public bool IsExternalStorageWritable()
        {
            var state = Android.OS.Environment.ExternalStorageState;
            // MediaMountedReadOnly and every other state return false.
            if (Android.OS.Environment.MediaMounted.Equals(state))
            {
                return true;
            }
            return false;
        }
	}
}
