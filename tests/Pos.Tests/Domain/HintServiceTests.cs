/*
 * Runs the hint service over the in-memory hint store: a new hint shows once, saving it uses that
 * showing up, clearing marks a staff's hints done, and reset brings them back.
 */
using MelriVik.Omni.Domain.DataModel.Pos.Hints;
using MelriVik.Omni.Domain.Services.Pos.Hints;
using Xunit;

namespace Pos.Tests.Domain
{
    public class HintServiceTests
    {
        [Fact]
        public void HintIsShownOnceUntilReset()
        {
            var service = new HintService(new HintRepository());

            var hint = service.GetHint("101", Hint.HintTypes.SalesStock);
            Assert.Equal(1, hint.ShowCountLeft);
            service.SaveHint(hint);
            Assert.Equal(0, service.GetHint("101", Hint.HintTypes.SalesStock).ShowCountLeft);

            service.ClearHints("102");
            Assert.Equal(0, service.GetHint("102", Hint.HintTypes.SalesPOS).ShowCountLeft);

            service.ResetHints("101");
            Assert.Equal(1, service.GetHint("101", Hint.HintTypes.SalesStock).ShowCountLeft);
        }
    }
}
