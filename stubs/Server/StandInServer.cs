// Stand-in for the application server (see Program.cs). It speaks the wire format of the ServiceStack
// replacement in stubs/Replacements: request classes as JSON on /json/reply/{type}, server events as lines on
// /event-stream. It authenticates the users it was given, hands out its public key (an RSA key made at
// start), answers login, logout and heartbeat, keeps the event subscriptions with their channels and
// sends them heartbeats and messages. A user who logs in again gets a new token, which is published on
// the Token channel to that user's earlier subscriptions. It knows nothing of licences.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Common.Enum;
using Common.FunctionsHelper;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Login.Request;
using Common.Service.ServiceModel.Login.Response;
using ServiceStack;
using ServiceStack.Text;

namespace Server
{
    public partial class StandInServer : IDisposable
    {
        public const int HeartbeatIntervalMs = 10000;
        public const int IdleTimeoutMs = 30000;

        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, string> _users;
        private readonly Dictionary<Type, Func<object, object>> _handlers = new Dictionary<Type, Func<object, object>>();
        private readonly ConcurrentDictionary<string, Subscription> _subscriptions = new ConcurrentDictionary<string, Subscription>();
        private readonly ConcurrentDictionary<string, string> _loggedSubscriptions = new ConcurrentDictionary<string, string>();
        private readonly string _publicKey;
        private readonly string _symmetricKey = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
        private Timer _heartbeat;
        private long _userIds;

        public StandInServer(int port, Dictionary<string, string> users)
        {
            _users = users;
            using (var rsa = new RSACryptoServiceProvider(2048))
                _publicKey = rsa.ToXmlString(false);
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            On<Authenticate>(authenticate);
            On<GetPublicKey>(r => _publicKey);
            On<LoginRequest>(login);
            On<LogoutRequest>(logout);
            On<HeartbeatRequest>(r => new HeartbeatResponse(_symmetricKey, false));
            registerOperations();
        }

        private class Subscription
        {
            public string Id;
            public HashSet<string> Channels;
            public HttpListenerResponse Response;
        }

        public void On<TRequest>(Func<TRequest, object> handler)
        {
            _handlers[typeof(TRequest)] = r => handler((TRequest)r);
        }

        public void Start()
        {
            _listener.Start();
            _heartbeat = new Timer(s => Send(_subscriptions.Values, "cmd.onHeartbeat", "", "{}"), null, HeartbeatIntervalMs, HeartbeatIntervalMs);
            Task.Factory.StartNew(() =>
            {
                while (_listener.IsListening)
                {
                    try
                    {
                        var context = _listener.GetContext();
                        Task.Run(() => handle(context));
                    }
                    catch (Exception) { }
                }
            }, TaskCreationOptions.LongRunning);
        }

        public void Dispose()
        {
            _heartbeat?.Dispose();
            foreach (var s in _subscriptions.Values)
                try { s.Response.Abort(); } catch (Exception) { }
            _listener.Close();
        }

        /// <summary>
        /// Publishes the message on a channel to every subscription of that channel.
        /// </summary>
        public void Publish(ChannelsComunication channel, Models model)
        {
            publish(_subscriptions.Values.Where(s => s.Channels.Contains(channel.ToString())), channel, model);
        }

        private void publish(IEnumerable<Subscription> targets, ChannelsComunication channel, Models model)
        {
            Send(targets, "cmd." + channel, channel.ToString(), JsonSerializer.SerializeToString(new CallbackMsg(model, channel, "cmd." + channel)));
        }

        private void Send(IEnumerable<Subscription> targets, string selector, string channel, string json)
        {
            var bytes = Encoding.UTF8.GetBytes($"{selector}\t{channel}\t{json}\n");
            foreach (var s in targets.ToList())
            {
                try
                {
                    lock (s)
                    {
                        s.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        s.Response.OutputStream.Flush();
                    }
                }
                catch (Exception)
                {
                    _subscriptions.TryRemove(s.Id, out _);
                }
            }
        }

        private object authenticate(Authenticate request)
        {
            if (request.UserName == null || !_users.TryGetValue(request.UserName, out string password) || password != request.Password)
                throw new UnauthorizedAccessException("Invalid UserName or Password");
            // The SessionId is a new GUID that is stored nowhere, and no later request is checked
            // against it, unlike ServiceStack, whose credentials authentication saves a session
            // under that ID.
            return new AuthenticateResponse { UserName = request.UserName, SessionId = Guid.NewGuid().ToString("N") };
        }

        private object login(LoginRequest request)
        {
            if (request.Username == null || !_users.TryGetValue(request.Username, out string password) || password != request.Password)
                return new LoginResponse(null, null, null, null);
            var token = new TokenModel { ID = Interlocked.Increment(ref _userIds), Token = Guid.NewGuid().ToString("N") };
            var earlier = _loggedSubscriptions.Where(s => s.Value == request.Username && s.Key != request.SubscriptionId).Select(s => s.Key).ToList();
            if (request.SubscriptionId != null)
                _loggedSubscriptions[request.SubscriptionId] = request.Username;
            publish(_subscriptions.Values.Where(s => earlier.Contains(s.Id) && s.Channels.Contains(ChannelsComunication.Token.ToString())), ChannelsComunication.Token, token);
            return new LoginResponse(token, _symmetricKey, "StandIn", "127.0.0.1");
        }

        private object logout(LogoutRequest request)
        {
            var sessions = _loggedSubscriptions.Where(s => s.Value == request.Username).Select(s => s.Key).ToList();
            foreach (var session in sessions)
                _loggedSubscriptions.TryRemove(session, out _);
            return new LogoutResponse(sessions.Count > 0);
        }

        private void handle(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath.Trim('/');
            var id = context.Request.QueryString["id"];
            var channels = (context.Request.QueryString["channels"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (path)
                {
                    case "event-stream":
                        var subscription = new Subscription { Id = Guid.NewGuid().ToString("N"), Channels = new HashSet<string>(channels), Response = context.Response };
                        context.Response.SendChunked = true;
                        _subscriptions[subscription.Id] = subscription;
                        Send(new[] { subscription }, "cmd.onConnect", "", JsonSerializer.SerializeToString(new ServerEventConnect { Id = subscription.Id, HeartbeatIntervalMs = HeartbeatIntervalMs, IdleTimeoutMs = IdleTimeoutMs }));
                        return;
                    case "event-subscribe":
                        _subscriptions[id].Channels.UnionWith(channels);
                        break;
                    case "event-unsubscribe":
                        _subscriptions[id].Channels.ExceptWith(channels);
                        break;
                    case "event-unregister":
                        if (_subscriptions.TryRemove(id, out var gone))
                            gone.Response.Close();
                        _loggedSubscriptions.TryRemove(id, out _);
                        break;
                    default:
                        var type = path.StartsWith("json/reply/") ? findType(path.Substring("json/reply/".Length)) : null;
                        if (type == null)
                        {
                            reply(context, 404, JsonSerializer.SerializeToString(new { Message = $"No handler for {path}" }));
                            return;
                        }
                        var json = context.Request.HttpMethod == "GET"
                            ? Uri.UnescapeDataString(context.Request.Url.Query.TrimStart('?'))
                            : new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                        var request = JsonSerializer.DeserializeFromString(json, type);
                        var response = _handlers.TryGetValue(type, out var handler) ? handler(request) : answerRecords(request);
                        reply(context, 200, JsonSerializer.SerializeToString(response, response.GetType()));
                        return;
                }
                reply(context, 200, "{}");
            }
            catch (UnauthorizedAccessException ex)
            {
                reply(context, 401, JsonSerializer.SerializeToString(new { ex.Message }));
            }
            catch (Exception ex)
            {
                reply(context, 500, JsonSerializer.SerializeToString(new { ex.Message }));
            }
        }

        private static Type findType(string fullName)
        {
            return typeof(ResponseModel).Assembly.GetType(fullName) ?? typeof(Authenticate).Assembly.GetType(fullName);
        }

        private static void reply(HttpListenerContext context, int status, string json)
        {
            var bytes = Encoding.UTF8.GetBytes(json);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
