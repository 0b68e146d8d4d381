/*
 * Currency code in Id, and the Symbol that RoundForDisplay shows.
 */
namespace MelriVik.Omni.Domain.DataModel.Base.Setup
{
    public class Currency
    {
        public string Id { get; set; }
        public string Symbol { get; set; }
    }
}
