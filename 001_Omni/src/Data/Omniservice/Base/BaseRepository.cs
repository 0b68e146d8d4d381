/*
 * Sends every repository call to the back-office service as a synchronous JSON POST and turns the
 * reply into a typed result or an exception. All subclasses share the static Url, timeout, device
 * id and language, which Utils.InitWebService fills, so it must run before any PostData. Type
 * names in a reply pass through DataModelBinder. A failed status goes through Fault, which maps
 * known fault codes to domain exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using MelriVik.Omni.Domain.DataModel.Base.Retail;
using MelriVik.Omni.Domain.DataModel.Pos.Transactions.Exceptions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace MelriVik.Omni.Infrastructure.Data.Omniservice.Base
{
    // Calls the back-office service: the JSON of the request is POSTed to {Url}/{function} and the reply body is
    // the JSON of the result. An error reply (HTTP 4xx/5xx) carries {"FaultCode": .., "Message": ..}.
    public abstract class BaseRepository
    {
        // Objects keep their runtime type where it differs from the declared one (e.g. SaleLine.Item); a reply may name
        // only the data model's own types
        public static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto, SerializationBinder = new DataModelBinder() };

        // Fault codes that the screens catch as domain exceptions
        private static readonly Dictionary<string, Func<Exception>> domainFaults = new Dictionary<string, Func<Exception>>
        {
            { "SuspendedTransactionNotFound", () => new SuspendedTransactionNotFoundException() }
        };

        /// <summary>
        /// The client's own timeout is off, so only the per-call token in PostData limits how long
        /// a call runs.
        /// </summary>
        private static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        private const int DefaultTimeoutSeconds = 100;

        protected static string Url { get; set; }
        protected static int TimeoutSeconds { get; set; }
        protected static string DeviceId { get; set; }
        protected static string LanguageCode { get; set; }

        protected T PostData<T>(object request, string function, int timeout = 0)
        {
            // TrimEnd keeps a trailing '/' in Url from doubling.
            var message = new HttpRequestMessage(HttpMethod.Post, Url.TrimEnd('/') + "/" + function)
            {
                Content = new StringContent(JsonConvert.SerializeObject(request, JsonSettings), Encoding.UTF8, "application/json")
            };
            message.Headers.TryAddWithoutValidation("DeviceId", DeviceId);
            message.Headers.TryAddWithoutValidation("Accept-Language", LanguageCode);

            // The seconds are the timeout argument if above 0, else TimeoutSeconds if above 0,
            // else 100; for example, 0 with TimeoutSeconds 0 gives 100.
            var seconds = timeout > 0 ? timeout : TimeoutSeconds > 0 ? TimeoutSeconds : DefaultTimeoutSeconds;
            using (var cancel = new CancellationTokenSource(TimeSpan.FromSeconds(seconds)))
            using (var response = client.Send(message, cancel.Token))
            using (var reader = new StreamReader(response.Content.ReadAsStream(cancel.Token)))
            {
                // The body is read before the status check because Fault needs it.
                var body = reader.ReadToEnd();
                if (!response.IsSuccessStatusCode)
                {
                    throw Fault(function, (int)response.StatusCode, body);
                }
                // An empty body, or one that deserializes to null, counts as no reply.
                var result = string.IsNullOrWhiteSpace(body) ? default(T) : JsonConvert.DeserializeObject<T>(body, JsonSettings);
                if (string.IsNullOrWhiteSpace(body) || result == null)
                {
                    throw new Exception("The service gave no reply to " + function);
                }
                return result;
            }
        }

        /// <summary>
        /// A body not starting with '{' becomes an empty fault, so the status code serves as the
        /// code: a 500 with a plain-text body gives "Ping failed (500): " plus that body.
        /// </summary>
        private static Exception Fault(string function, int statusCode, string body)
        {
            var fault = body.TrimStart().StartsWith("{") ? JObject.Parse(body) : new JObject();
            var code = (string)fault["FaultCode"] ?? statusCode.ToString();
            Func<Exception> domainFault;
            if (domainFaults.TryGetValue(code, out domainFault))
            {
                return domainFault();
            }
            return new Exception(string.Format("{0} failed ({1}): {2}", function, code, (string)fault["Message"] ?? body));
        }

        /// <summary>
        /// Accepts a named type only from the assembly of Item, in the DataModel namespace and
        /// without '[' (so no generic arguments); any other name throws.
        /// </summary>
        private class DataModelBinder : DefaultSerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (assemblyName != typeof(Item).Assembly.GetName().Name || !typeName.StartsWith("MelriVik.Omni.Domain.DataModel.") || typeName.Contains("["))
                {
                    throw new JsonSerializationException("The reply names a type outside the data model: " + typeName);
                }
                return base.BindToType(assemblyName, typeName);
            }
        }
    }
}
