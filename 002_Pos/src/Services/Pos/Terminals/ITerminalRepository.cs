/*
 * Empty interface for terminal storage; it declares no members.
 */
namespace MelriVik.Omni.Domain.Services.Pos.Terminals
{
    public interface ITerminalRepository
    {
    }
}
