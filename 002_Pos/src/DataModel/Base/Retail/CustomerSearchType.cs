/*
 * Lists the fields a customer search can match on, or all of them.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Retail
{
    public enum CustomerSearchType
    {
        ID,
        Email,
        Name,
        Phone,
        All
    }
}
