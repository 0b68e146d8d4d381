namespace MelriVik.Omni.Domain.Services.Pos.Terminals
{
    public class TerminalService
    {
        // The next receipt id follows the later of the last id the service knows and the one remembered here
        // (which is ahead after offline posts): its trailing number is raised by one, keeping its width.
        public string GetNextReceiptID(IRemoteTerminalRepository terminalRepository, string previousReceiptId, string terminalId)
        {
            var lastReceiptId = terminalRepository.GetLastReceiptID(terminalId);
            var latest = TrailingNumber(previousReceiptId) > TrailingNumber(lastReceiptId) ? previousReceiptId : lastReceiptId;
            if (string.IsNullOrEmpty(latest))
            {
                return string.Empty;
            }
            var digits = TrailingDigits(latest);
            var next = (TrailingNumber(latest) + 1).ToString().PadLeft(digits, '0');
            return latest.Substring(0, latest.Length - digits) + next;
        }

        private static int TrailingDigits(string receiptId)
        {
            var digits = 0;
            while (digits < receiptId.Length && char.IsDigit(receiptId[receiptId.Length - 1 - digits]))
            {
                digits++;
            }
            return digits;
        }

        private static long TrailingNumber(string receiptId)
        {
            if (string.IsNullOrEmpty(receiptId))
            {
                return -1;
            }
            var digits = TrailingDigits(receiptId);
            return digits == 0 ? 0 : long.Parse(receiptId.Substring(receiptId.Length - digits));
        }
    }
}
