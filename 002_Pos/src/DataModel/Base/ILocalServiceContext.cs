/*
 * An empty interface; implementing it requires no members.
 */
namespace MelriVik.Omni.Domain.DataModel.Base
{
    public interface ILocalServiceContext
    {
    }
}
