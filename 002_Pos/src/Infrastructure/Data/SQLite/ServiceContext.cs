using MelriVik.Omni.Domain.DataModel.Base;

namespace Infrastructure.Data.SQLite
{
    // The scope of a local call; every call opens its own connection, so it carries nothing
    public class ServiceContext : ILocalServiceContext
    {
    }
}
