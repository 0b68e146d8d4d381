/*
 * Keys for the argument bundle that NumpadFragment reads and for the result Intent it returns. The
 * fragment reads Currency as an argument and also writes it back under the same key, together with
 * Result.
 */
namespace Presentation.Activities.Numpad
{
    // Intent extras of NumpadActivity, in and out.
    public static class NumpadExtras
    {
        public const string Title = "NumpadTitle";
        public const string Prompt = "NumpadPrompt";
        public const string DefaultAmount = "NumpadDefaultAmount";
        public const string OriginalAmount = "NumpadOriginalAmount";
        public const string Mode = "NumpadMode";
        public const string Currency = "NumpadCurrency";
        public const string Max = "NumpadMax";
        public const string Negative = "NumpadNegative";
        public const string Result = "NumpadResult";
    }
}
