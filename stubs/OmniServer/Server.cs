// Stands in for the back-office Omni web service: an HTTP server on 127.0.0.1 that answers the functions the
// app's service client calls. A call is a POST to /<function> (any path before it is ignored) with a JSON
// object of arguments; the reply is the JSON of the result, or HTTP 404/500 with {"FaultCode", "Message"}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace OmniServer
{
    public partial class Server : IDisposable
    {
        // As the client: objects keep their runtime type where it differs from the declared one; whole decimals
        // are written as the service writes them (1, not 1.0)
        public static readonly JsonSerializerSettings Json = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            Converters = { new PlainDecimalConverter() }
        };
        private static readonly JsonSerializer serializer = JsonSerializer.Create(Json);

        private readonly Dictionary<string, Func<JObject, object>> functions = new Dictionary<string, Func<JObject, object>>();
        private readonly HttpListener listener = new HttpListener();
        private readonly ServerData data;

        public Server(int port, string dataFile = null)
        {
            data = ServerData.Load(dataFile ?? Path.Combine(AppContext.BaseDirectory, "data.json"));
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            AddReplication();
            AddLookups();
            AddTransactions();
            AddReceipts();
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    ThreadPool.QueueUserWorkItem(_ => Handle(context));
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Handle(HttpListenerContext context)
        {
            var function = context.Request.Url.Segments.Last().Trim('/');
            var status = 200;
            object reply;
            try
            {
                Func<JObject, object> handler;
                if (context.Request.HttpMethod != "POST" || !functions.TryGetValue(function, out handler))
                {
                    throw new Fault("UnknownFunction", "The service has no function " + function, 404);
                }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream))
                {
                    body = reader.ReadToEnd();
                }
                var args = string.IsNullOrWhiteSpace(body) ? new JObject() : JObject.Parse(body);
                lock (data)
                {
                    reply = handler(args);
                }
            }
            catch (Fault fault)
            {
                status = fault.Status;
                reply = new { fault.FaultCode, fault.Message };
            }
            catch (Exception ex)
            {
                status = 500;
                reply = new { FaultCode = "ServerError", ex.Message };
            }
            var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply, Json));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static T Arg<T>(JObject args, string name)
        {
            var token = args[name];
            return token == null || token.Type == JTokenType.Null ? default(T) : token.ToObject<T>(serializer);
        }

        private static string Text(JObject args, string name)
        {
            return (string)args[name] ?? string.Empty;
        }

        private static bool Matches(string value, string filter)
        {
            return string.IsNullOrEmpty(filter) || value == filter;
        }

        private static bool Contains(string value, string search)
        {
            return value != null && value.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static Fault NotFound(string what, string id)
        {
            return new Fault(what + "NotFound", string.Format("{0} {1} was not found", what, id));
        }

        private T Clone<T>(T value)
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value, Json), Json);
        }
    }

    public class Fault : Exception
    {
        public Fault(string faultCode, string message, int status = 500)
            : base(message)
        {
            FaultCode = faultCode;
            Status = status;
        }

        public string FaultCode { get; }
        public int Status { get; }
    }

    internal class PlainDecimalConverter : JsonConverter<decimal>
    {
        public override bool CanRead => false;

        public override void WriteJson(JsonWriter writer, decimal value, JsonSerializer serializer)
        {
            var whole = decimal.Truncate(value);
            writer.WriteRawValue((value == whole ? whole : value).ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public override decimal ReadJson(JsonReader reader, Type objectType, decimal existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
