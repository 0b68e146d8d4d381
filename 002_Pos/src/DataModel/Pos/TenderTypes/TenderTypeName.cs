/*
 * Card aliases CreditCard with the value 1; Points follows with the value 2.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.TenderTypes
{
    public enum TenderTypeName
    {
        Cash,
        CreditCard,
        Card = CreditCard,
        Points
    }
}
