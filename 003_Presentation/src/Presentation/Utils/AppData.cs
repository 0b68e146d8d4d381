/*
 * Static, process-wide state shared by all screens, so values survive from one activity to the
 * next. The terminal is loaded lazily by TerminalGetCurrent from the TerminalId preference and
 * kept after that; the Terminal setter replaces it. Scanner listeners form a multicast delegate
 * that screens join and leave, and ReportBarcodeScanned passes each code to all of them.
 */
using System;
using Android.Content;
using Infrastructure.ExternalAccessory.BarcodeScanner;
using MelriVik.Omni.Domain.DataModel.Base.Setup;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions;
using Presentation.Models;

namespace Presentation.Utils
{
    // What the running app holds between its screens: the terminal with the staff logged in, the open sale,
    // the accessories and who listens to the barcode scanner.
    public static class AppData
    {
        private static Terminal terminal;
        private static ExternalAccessoryManager externalAccessoryManager;
        private static Action<string, BarcodeType> barcodeScanned;

        public static RetailTransaction Transaction { get; set; }

        public static bool InitialReplicationDone { get; set; }

        // Hands an object to the next activity started.
        public static object ActivityData { get; set; }

        public static Terminal Terminal
        {
            set { terminal = value; }
        }

        public static ExternalAccessoryManager ExternalAccessoryManager
        {
            get { return externalAccessoryManager ?? (externalAccessoryManager = new ExternalAccessoryManager()); }
        }

        public static Terminal TerminalGetCurrent(Context context)
        {
            // Loaded only on first use. Later calls return the cached object even if the
            // TerminalId preference changes, until the Terminal setter is used.
            if (terminal == null)
            {
                terminal = new TerminalModel(context).GetTerminal(PreferenceUtils.GetString(context, "TerminalId", ""));
            }
            return terminal;
        }

        public static void SubscribeToScanner(Action<string, BarcodeType> listener)
        {
            // A listener added twice is called twice per scan. Each -= removes one copy, and
            // removing one that was never added does nothing.
            barcodeScanned += listener;
        }

        public static void UnsubscribeToScanner(Action<string, BarcodeType> listener)
        {
            barcodeScanned -= listener;
        }

        public static void ReportBarcodeScanned(string code, BarcodeType type)
        {
            // With no listener subscribed, the scan is dropped.
            barcodeScanned?.Invoke(code, type);
        }

        public static void Clear()
        {
            Transaction = null;
            ActivityData = null;
            // Clearing logs the staff off but keeps the terminal, so the next TerminalGetCurrent
            // does not reload it.
            if (terminal != null)
            {
                terminal.Staff = null;
            }
        }
    }
}
