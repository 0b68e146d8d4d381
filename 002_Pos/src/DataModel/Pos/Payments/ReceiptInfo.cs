/*
 * One key and value of receipt data, built either empty or with both values set at once.
 */
namespace MelriVik.Omni.Domain.DataModel.Pos.Payments
{
    public class ReceiptInfo
    {
        public ReceiptInfo()
        {
        }

        public ReceiptInfo(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }
        public string Value { get; set; }
    }
}
