/*
 * Application object that owns two repeating timers shared by all activities. The auto-logoff
 * timer is started by Login, restarted by each screen touch through ScreenTouched, and stopped by
 * Logoff. When it fires, it saves and clears the open transaction and broadcasts the logoff action
 * that PosActivity handles. The replication timer reads its interval and its store, terminal and
 * batch settings from preferences, and runs a full replication on a background task each time it
 * fires.
 */
using System;
using Android.App;
using Android.Content;
using Infrastructure.Replication;
using Presentation.Models;
using Presentation.Utils;
using Presentation.Utils.Utils;
using Timer = System.Timers.Timer;

namespace Presentation.Activities.Base
{
    [Application]
    public class PosApplication : Android.App.Application
    {
        private Timer autoLogoffTimer;
        private Timer replicationTimer;
        private TransactionModel transactionModel;

        /// <summary>
        /// Both constructors call Init, so the timers and model exist however the runtime creates
        /// the application.
        /// </summary>
        protected PosApplication(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Init();
        }

        public PosApplication()
        {
            Init();
        }

        private void Init()
        {
            autoLogoffTimer = new Timer();
            replicationTimer = new Timer();
            transactionModel = new TransactionModel(this, null);
        }

        /// <summary>
        /// The timeout is in minutes and 0 disables auto-logoff. For example, 15 gives an interval
        /// of 15 × 1000 × 60 = 900000 ms. The timer repeats by default and Elapsed runs on a
        /// thread-pool thread.
        /// </summary>
        public void Login(int autologoffTimeout)
        {
            if (autologoffTimeout == 0)
            {
                return;
            }

            autoLogoffTimer.Interval = autologoffTimeout * 1000 * 60;
            autoLogoffTimer.Elapsed += AutoLogoffTimerOnElapsed;
            autoLogoffTimer.Start();
        }

        public void Logoff()
        {
            // Unhooking the handler as well as stopping keeps a later Login from adding a second
            // subscription on top of this one.
            autoLogoffTimer.Elapsed -= AutoLogoffTimerOnElapsed;
            autoLogoffTimer.Stop();
        }

        public void StartReplicationTimer()
        {
            // UpdateFrequency is in minutes, and a missing or 0 value leaves replication off.
            // Removing the handler before adding it keeps exactly one subscription across repeated
            // calls.
            int frequency = PreferenceUtils.GetInt(this, "UpdateFrequency", 0);
            if (frequency == 0)
            {
                return;
            }

            replicationTimer.Interval = frequency * 1000 * 60;
            replicationTimer.Elapsed -= ReplicationTimerOnElapsed;
            replicationTimer.Elapsed += ReplicationTimerOnElapsed;
            replicationTimer.Start();
        }

        private async void ReplicationTimerOnElapsed(object sender, System.Timers.ElapsedEventArgs elapsedEventArgs)
        {
            Main replicator = new Main("");
            string storeId = PreferenceUtils.GetString(this, "StoreId", "");
            string terminalId = PreferenceUtils.GetString(this, "TerminalId", "");
            int batchSize = PreferenceUtils.GetInt(this, "BatchSize", 0);
           
            // Replication runs off the timer thread on a task, and any exception from it is caught
            // and dropped.
            await System.Threading.Tasks.Task.Run(delegate
            {
                try
                {
                    replicator.ReplicateAll(storeId, terminalId, false, batchSize, null);
                }
                catch (Exception)
                {
                } 
            });
        }

        private async void AutoLogoffTimerOnElapsed(object sender, System.Timers.ElapsedEventArgs elapsedEventArgs)
        {
            // The open transaction is saved locally before it is cleared, then the logoff
            // broadcast reaches every resumed PosActivity.
            if (AppData.Transaction != null)
            {
                await transactionModel.SaveLocalRetailTransaction();
                AppData.Transaction = null;
            }

            BroadcastUtils.SendBroadcast(this, "Com.Melrivik.Omni.Pos.Logoff");
        }

        public override async void OnTrimMemory(TrimMemory level)
        {
            // Under memory pressure the open transaction is saved but kept in AppData.
            if (AppData.Transaction != null)
            {
                await transactionModel.SaveLocalRetailTransaction();
            }

            base.OnTrimMemory(level);
        }

        public void ScreenTouched()
        {
            // Stop followed by Start restarts the full interval. It does nothing when the timer is
            // not running, so touches never start auto-logoff on their own.
            if (autoLogoffTimer.Enabled)
            {
                autoLogoffTimer.Stop();
                autoLogoffTimer.Start();
            }
        }
    }
}
