/*
 * The kind of terminal: MobilePOS or EFTPoint.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos
{
    public enum TerminalType
    {
        MobilePOS,
        EFTPoint
    }
}
