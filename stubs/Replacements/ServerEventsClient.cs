// Replacement for the ServiceStack server-events client (ServiceStack.Client is not served here): the members
// this code base calls. Its wire format is its own, shared only with the server stand-in in stubs/Server:
// GET {base}event-stream?channels=a,b keeps an HTTP answer open on which every event is one line
// "selector<TAB>channel<TAB>json". The first event is cmd.onConnect with the subscription, the server
// sends cmd.onHeartbeat every HeartbeatIntervalMs; every other event is a message of a channel, handed to
// the handler registered for that channel and to OnMessage. Channels change by
// POST {base}event-subscribe|event-unsubscribe?id=..&channels=..; Dispose posts event-unregister.
// When the stream breaks, OnException is called and the client connects again, then calls OnReconnect.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ServiceStack.Text;

namespace ServiceStack
{
    public delegate void ServerEventCallback(ServerEventsClient client, ServerEventMessage msg);

    public class ServerEventMessage
    {
        public string Selector { get; set; }

        public string Channel { get; set; }

        public string Json { get; set; }
    }

    public class ServerEventConnect
    {
        public string Id { get; set; }

        public long HeartbeatIntervalMs { get; set; }

        public long IdleTimeoutMs { get; set; }
    }

    public class ServerEventsClient : IDisposable
    {
        private readonly Dictionary<string, ServerEventCallback> _handlers = new Dictionary<string, ServerEventCallback>();
        private HttpWebResponse _stream;
        private volatile bool _stopped;

        public ServerEventsClient(string baseUri, params string[] channels)
        {
            ServiceClient = new JsonServiceClient(baseUri);
            Channels = channels;
        }

        public JsonServiceClient ServiceClient { get; }

        public string[] Channels { get; private set; }

        public string SubscriptionId => ConnectionInfo?.Id;

        public ServerEventConnect ConnectionInfo { get; private set; }

        public Action<ServerEventConnect> OnConnect { get; set; }

        public Action<ServerEventMessage> OnMessage { get; set; }

        public Action<ServerEventMessage> OnCommand { get; set; }

        public Action<ServerEventMessage> OnUpdate { get; set; }

        public Action OnHeartbeat { get; set; }

        public Action OnReconnect { get; set; }

        public Action<Exception> OnException { get; set; }

        /// <summary>
        /// Opens the event stream and waits for the subscription; events are then read on a
        /// background thread.
        /// </summary>
        public Task<ServerEventConnect> Connect()
        {
            return Task.Run(() =>
            {
                var reader = open();
                Task.Factory.StartNew(() => readLoop(reader), TaskCreationOptions.LongRunning);
                return ConnectionInfo;
            });
        }

        public void SubscribeToChannels(params string[] channels)
        {
            Channels = Channels.Union(channels).ToArray();
            ServiceClient.Send("POST", $"event-subscribe?id={SubscriptionId}&channels={string.Join(",", channels)}", "");
        }

        public void UnsubscribeFromChannels(params string[] channels)
        {
            Channels = Channels.Except(channels).ToArray();
            ServiceClient.Send("POST", $"event-unsubscribe?id={SubscriptionId}&channels={string.Join(",", channels)}", "");
        }

        public void RegisterHandlers(Dictionary<string, ServerEventCallback> handlers)
        {
            lock (_handlers)
                foreach (var handler in handlers)
                    _handlers[handler.Key] = handler.Value;
        }

        public void RemoveAllRegistrations()
        {
            lock (_handlers)
                _handlers.Clear();
        }

        public void Dispose()
        {
            if (_stopped) return;
            _stopped = true;
            try
            {
                if (SubscriptionId != null)
                    ServiceClient.Send("POST", $"event-unregister?id={SubscriptionId}", "");
            }
            catch (WebException) { }
            _stream?.Close();
        }

        private StreamReader open()
        {
            var request = (HttpWebRequest)WebRequest.Create($"{ServiceClient.BaseUri}event-stream?channels={string.Join(",", Channels)}");
            request.ServicePoint.ConnectionLimit = 100;
            request.ReadWriteTimeout = System.Threading.Timeout.Infinite;
            _stream = (HttpWebResponse)request.GetResponse();
            var reader = new StreamReader(_stream.GetResponseStream(), Encoding.UTF8);
            var connect = split(reader.ReadLine());
            ConnectionInfo = JsonSerializer.DeserializeFromString<ServerEventConnect>(connect.Json);
            OnConnect?.Invoke(ConnectionInfo);
            return reader;
        }

        private void readLoop(StreamReader reader)
        {
            while (!_stopped)
            {
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        dispatch(split(line));
                    throw new IOException("The event stream was closed by the server.");
                }
                catch (Exception ex)
                {
                    if (_stopped) return;
                    OnException?.Invoke(ex);
                }
                while (!_stopped)
                {
                    try
                    {
                        Thread.Sleep(1000);
                        reader = open();
                        OnReconnect?.Invoke();
                        break;
                    }
                    catch (Exception) { }
                }
            }
        }

        private void dispatch(ServerEventMessage msg)
        {
            if (msg.Selector == "cmd.onHeartbeat")
            {
                OnHeartbeat?.Invoke();
                return;
            }
            ServerEventCallback handler;
            lock (_handlers)
                _handlers.TryGetValue(msg.Channel, out handler);
            handler?.Invoke(this, msg);
            OnMessage?.Invoke(msg);
        }

        private static ServerEventMessage split(string line)
        {
            var parts = line.Split(new[] { '\t' }, 3);
            return new ServerEventMessage { Selector = parts[0], Channel = parts[1], Json = parts[2] };
        }
    }
}
