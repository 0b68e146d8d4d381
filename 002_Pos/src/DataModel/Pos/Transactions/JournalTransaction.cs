namespace MelriVik.Omni.Domain.DataModel.Pos.Transactions
{
    public class JournalTransaction
    {
    }
}
