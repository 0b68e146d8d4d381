/*
 * Empty interface for transaction storage; it declares no members.
 */
namespace MelriVik.Omni.Domain.Services.Pos.Transactions
{
    public interface ITransactionRepository
    {
    }
}
