/*
 * Empty interface for item storage; it declares no members.
 */
namespace MelriVik.Omni.Domain.Services.Pos.Items
{
    public interface IItemRepository
    {
    }
}
