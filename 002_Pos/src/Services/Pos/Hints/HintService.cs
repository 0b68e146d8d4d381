/*
 * Tracks how many more times each staff member should see each hint type, storing Hint records
 * through an injected IHintRepository. GetHint falls back to a new record with one showing left
 * when none is stored. SaveHint lowers that count before saving unless told not to, so the
 * expected order is GetHint, show the hint, then SaveHint. ClearHints writes records with zero
 * showings left for five hint types, while ResetHints is left entirely to the repository.
 */
using MelriVik.Omni.Domain.DataModel.Pos.Hints;

namespace MelriVik.Omni.Domain.Services.Pos.Hints
{
    public class HintService
    {
        private IHintRepository hintRepository;

        public HintService(IHintRepository hintRepository)
        {
            this.hintRepository = hintRepository;
        }

        public Hint GetHint(string staffId, Hint.HintTypes hintType)
        {
            Hint hint = hintRepository.GetHint(staffId, hintType);
            if (hint == null)
            {
                hint = new Hint { StaffId = staffId, HintType = hintType, ShowCountLeft = 1 }; // Never been shown before, so gets one showing
            }
            return hint;
        }

        public void SaveHint(Hint hint, bool lowerCountLeft = true)
        {
            if (lowerCountLeft)
            {
                // There is no lower bound on the count: a new hint goes from 1 to 0 on its first
                // save, and a second default save stores -1.
                hint.ShowCountLeft--;
            }
            hintRepository.SaveHint(hint);
        }

        public void ResetHints(string staffId)
        {
            hintRepository.ResetHints(staffId);
        }

        public void ClearHints(string staffId)
        {
            // Passing false keeps ShowCountLeft at 0; with the default flag each of these records
            // would be saved as -1.
            SaveHint(new Hint { HintType = Hint.HintTypes.FullscreenPOS, ShowCountLeft = 0, StaffId = staffId }, false);
            SaveHint(new Hint { HintType = Hint.HintTypes.SalesPOS, ShowCountLeft = 0, StaffId = staffId }, false);
            SaveHint(new Hint { HintType = Hint.HintTypes.HospitalityScanningPOS, ShowCountLeft = 0, StaffId = staffId }, false);
            SaveHint(new Hint { HintType = Hint.HintTypes.SalesStock, ShowCountLeft = 0, StaffId = staffId }, false);
            SaveHint(new Hint { HintType = Hint.HintTypes.SalesQuantityOver, ShowCountLeft = 0, StaffId = staffId }, false);

        }
    }
}
