/*
 * Fields a member contact search can use: card, email, name, phone.
 */
namespace MelriVik.Omni.Domain.DataModel.Loyalty.Members
{
    public enum ContactSearchType
    {
        CardId,
        Email,
        Name,
        Phone
    }
}
