// Replacement for the ServiceStack service client (ServiceStack.Client and ServiceStack.Interfaces are not
// served here): the members this code base calls. Its wire format is its own, shared only with the
// server stand-in in stubs/Server: a request class goes as JSON (ServiceStack.Text) to
// {base}json/reply/{full name of its type}, in the body for POST and in the query for GET; the answer is
// the JSON of the response class. An answer other than 2xx throws the WebException.
using System;
using System.IO;
using System.Net;
using System.Text;
using ServiceStack.Text;

namespace ServiceStack
{
    public interface IServiceClient
    {
        TResponse Post<TResponse>(IReturn<TResponse> requestDto);

        TResponse Get<TResponse>(IReturn<TResponse> requestDto);
    }

    public class JsonServiceClient : IServiceClient
    {
        public JsonServiceClient(string baseUri)
        {
            BaseUri = baseUri.EndsWith("/") ? baseUri : baseUri + "/";
        }

        public string BaseUri { get; }

        public TimeSpan? Timeout { get; set; }

        public TResponse Post<TResponse>(IReturn<TResponse> requestDto)
        {
            return JsonSerializer.DeserializeFromString<TResponse>(Send("POST", "json/reply/" + requestDto.GetType().FullName, JsonSerializer.SerializeToString(requestDto, requestDto.GetType())));
        }

        public TResponse Get<TResponse>(IReturn<TResponse> requestDto)
        {
            var json = JsonSerializer.SerializeToString(requestDto, requestDto.GetType());
            return JsonSerializer.DeserializeFromString<TResponse>(Send("GET", "json/reply/" + requestDto.GetType().FullName + "?" + Uri.EscapeDataString(json), null));
        }

        internal string Send(string method, string pathAndQuery, string body)
        {
            var request = (HttpWebRequest)WebRequest.Create(BaseUri + pathAndQuery);
            request.Method = method;
            request.ServicePoint.ConnectionLimit = 100;
            request.ServicePoint.UseNagleAlgorithm = false;
            if (Timeout.HasValue)
                request.Timeout = (int)Timeout.Value.TotalMilliseconds;
            if (body != null)
            {
                request.ContentType = "application/json";
                var bytes = Encoding.UTF8.GetBytes(body);
                using (var stream = request.GetRequestStream())
                    stream.Write(bytes, 0, bytes.Length);
            }
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }
    }

    /// <summary>
    /// Credentials request of the server's authentication.
    /// </summary>
    public class Authenticate : IReturn<AuthenticateResponse>
    {
        public string provider { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }
    }

    public class AuthenticateResponse
    {
        public string UserName { get; set; }

        public string SessionId { get; set; }
    }

    /// <summary>
    /// Asks the server for its public RSA key, as XML.
    /// </summary>
    public class GetPublicKey : IReturn<string>
    {
    }
}
