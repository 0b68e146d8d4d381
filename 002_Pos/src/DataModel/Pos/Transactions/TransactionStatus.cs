namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions
{
    /// <summary>
    /// Underlying values follow declaration order; reordering changes any stored number.
    /// </summary>
    public enum TransactionStatus
    {
        PaymentPending,
        CashBack,
        // Fully paid: ready to be posted
        Closed,
        Suspended
    }
}
