namespace MelriVik.Omni.Domain.DataModel.Loyalty.Transactions
{
    public class LoyTransaction
    {
    }
}
