/*
 * Declares per-staff hint storage: read by staff and hint type, save a record, reset a staff
 * member's hints.
 */
using MelriVik.Omni.Domain.DataModel.Pos.Hints;

namespace MelriVik.Omni.Domain.Services.Pos.Hints
{
    public interface IHintRepository
    {
        Hint GetHint(string staffId, Hint.HintTypes hintType);

        void SaveHint(Hint hint);

        void ResetHints(string staffId);
    }
}
