/*
 * Checks the next receipt id built from a remote last id and a remembered one.
 */
using MelriVik.Omni.Domain.Services.Pos.Terminals;
using Xunit;

namespace Pos.Tests.Domain
{
    public class TerminalServiceTests
    {
        [Fact]
        public void NextReceiptIdFollowsTheLaterOfRemoteAndRemembered()
        {
            var remote = new LastReceiptRepository { LastReceiptId = "P1000041" };
            var service = new TerminalService();

            // The later of the two goes up by one: remote 41 wins over empty or 40, and remembered
            // 45 beats it.
            Assert.Equal("P1000042", service.GetNextReceiptID(remote, string.Empty, "P1"));
            Assert.Equal("P1000046", service.GetNextReceiptID(remote, "P1000045", "P1"));
            Assert.Equal("P1000042", service.GetNextReceiptID(remote, "P1000040", "P1"));

            remote.LastReceiptId = "R0999";
            // Digit width is kept: R0999 becomes R1000.
            Assert.Equal("R1000", service.GetNextReceiptID(remote, null, "P1"));

            remote.LastReceiptId = string.Empty;
            // With no id on either side the result is empty.
            Assert.Equal(string.Empty, service.GetNextReceiptID(remote, string.Empty, "P1"));
        }
    }
}
