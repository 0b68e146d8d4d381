/*
 * Carries print output back as a single text.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Settings
{
    public class PrintBufferResponse
    {
        public string Text { get; set; }
    }
}
