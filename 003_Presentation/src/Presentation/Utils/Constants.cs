/*
 * Broadcast action names for changes to the open sale, plus a preference key. The
 * Broadcast-prefixed names are aliases holding the same strings as the two names before them.
 */
namespace Presentation.Utils
{
    public static class Constants
    {
        public const string TransactionUpdated = "Com.Melrivik.Omni.Pos.TransactionUpdated";
        public const string RetailItemAddedToTransaction = "Com.Melrivik.Omni.Pos.RetailItemAddedToTransaction";
        public const string BroadcastTransactionUpdated = TransactionUpdated;
        public const string BroadcastRetailItemAddedToTransaction = RetailItemAddedToTransaction;

        // Preference key of the last card payment the payment terminal answered.
        public const string LastEftTransactionId = "LastEftTransactionId";
    }
}
