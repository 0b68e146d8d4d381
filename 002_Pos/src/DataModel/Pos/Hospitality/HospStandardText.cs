namespace MelriVik.Omni.Domain.DataModel.Pos.Hospitality
{
    public class HospStandardText
    {
    }
}
