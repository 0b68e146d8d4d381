/*
 * Fixed feature switches, all read-only and all set to true, with no setter to change them at run
 * time.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Utils
{
    public static class MPOSFeatures
    {
        public static bool PrintPaymentReceiptsWithRetailTransactionReceipt { get; } = true;
        public static bool ReceiptPrintingOptional { get; } = true;
        public static bool EmailReceipt { get; } = true;
    }
}
