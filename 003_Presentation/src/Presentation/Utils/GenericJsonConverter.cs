/*
 * Serializes values of T to JSON strings and back through Newtonsoft.Json's default settings.
 */
using Newtonsoft.Json;

namespace Presentation.Utils
{
    public class GenericJsonConverter<T>
    {
        public string SerializeItem(T item)
        {
            return JsonConvert.SerializeObject(item);
        }

        public T DeserializeItem(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }

}
