/*
 * A loyalty card that carries only its id.
 */
namespace MelriVik.Omni.Domain.DataModel.Loyalty.Members
{
    public class Card
    {
        public string Id { get; set; }
    }
}
