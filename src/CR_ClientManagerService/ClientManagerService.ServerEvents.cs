/*
 * Handles the server-events side of the client: reference-counted channel subscriptions, a
 * background heartbeat loop, and dispatch of incoming messages to typed events. InitCallback
 * subscribes the three fixed channels, starts checkUser and wires the events client callbacks.
 * OnMessage only enqueues messages; the queue's dequeue handler onDequeue decrypts them when the
 * crypt flag is set and raises OnTokenChanged, OnExpiredLicense or OnExpirationLicenseBetween
 * according to the channel. checkUser posts heartbeats at the server's interval, and after an
 * OnReconnect callback it fetches the public key and logs in again. Connect must set ClientEvents
 * before InitCallback or AddSubscribe run, because they use it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Common.Service.ServiceHelper;
using ServiceStack;
using Common.Enum;
using System.Threading.Tasks;
using Common.Service.ServiceModel.Login.Request;
using Common.Service.ServiceModel.Login.Response;
using Common.Helper;
using Common.Helper.Extention;
using Common.GlobalProperties;
using Common.FunctionsHelper;

namespace CR_ClientManagerService
{
    public partial class ClientManagerService : IDisposable
    {
        /// <summary>
        /// Connect sets this and Disconnect clears it; Connect treats a non-null value as already
        /// connected.
        /// </summary>
        public ServerEventsClient ClientEvents { get; private set; }

        public AuthenticateResponse AuthResponse { get; private set; }

        /// <summary>
        /// Connect and the reconnect path in checkUser set this to the events client's own
        /// ServiceClient, so logins and heartbeats go through that same client object.
        /// </summary>
        public IServiceClient EncryptedClient { get; set; }

        /// <summary>
        /// Login and each heartbeat reply replace this value; onDequeue uses the current value as
        /// the password for decrypting messages.
        /// </summary>
        public string SymmetricKey { get; set; }

        public string ServerDbName { get; set; }

        public string ServerDbAddress { get; set; }

        protected long CurrClientVersion { get; set; }

        protected string Username { get; set; }

        protected string Password { get; set; }

        protected string IpAddress { get; set; }

        protected string Port { get; set; }

        protected string PublicKey { get; set; }
    }

    public partial class ClientManagerService : IDisposable
    {
        /// <summary>
        /// Messages from OnMessage wait here until the queue raises onDequeue, which the
        /// constructor attaches.
        /// </summary>
        private QueueManager<ServerEventMessage> _queueMsg;

        /// <summary>
        /// Holds one do-nothing handler per subscribed channel, keyed by channel name; the whole
        /// map is passed to RegisterHandlers.
        /// </summary>
        private Dictionary<string, ServerEventCallback> _handlers;

        /// <summary>
        /// Reference count per channel. A channel is subscribed on its first AddSubscribe and
        /// unsubscribed when its count drops back to zero.
        /// </summary>
        private Dictionary<string, int> _subscribeChannelCount;


        /// <summary>
        /// Only the first request for a channel touches the events client, and later requests only
        /// raise the count. For example, two AddSubscribe calls for one channel leave a count of 2
        /// and a single subscription.
        /// </summary>
        public void AddSubscribe(string channel)
        {
            try
            {
                if (_subscribeChannelCount.TryGetValue(channel, out int count))
                {
                    _subscribeChannelCount[channel] = count + 1;
                }
                else
                {
                    _subscribeChannelCount[channel] = 1;
                    ClientEvents.SubscribeToChannels(channel);
                    // The handler does nothing; channel messages are processed through OnMessage
                    // and the queue.
                    _handlers.Add(channel, (client, m) => { });
                    ClientEvents.RegisterHandlers(_handlers);
                }
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
            }
        }

        /// <summary>
        /// A call for a channel that was never added does nothing. With a count of 2, the first
        /// call leaves 1, and the second removes the subscription, the handler and the count entry.
        /// </summary>
        public void Unsubscribe(string channel)
        {
            try
            {
                if (_subscribeChannelCount.TryGetValue(channel, out int count))
                {
                    _subscribeChannelCount[channel] = count - 1;
                    // Se il numero di riferimenti è 0 allora posso processare lo scollegamento dal canale
                    if (_subscribeChannelCount[channel] == 0)
                    {
                        ClientEvents.UnsubscribeFromChannels(channel);
                        _handlers.Remove(channel);
                        _subscribeChannelCount.Remove(channel);
                    }
                }

            }
            catch (Exception e)
            {
                Logger.DebugWarning($"Unsubscribe warning: {e.Message}");
            }
        }


        #region check user
        /// <summary>
        /// OnReconnect sets this so the next loop pass logs in again before its heartbeat. It is
        /// volatile because the events client callback and the loop task both use it.
        /// </summary>
        private volatile bool _isReconnect = false;
        /// <summary>
        /// True while the checkUser loop runs. It keeps a second loop from starting, and Logout
        /// clears it to stop the loop.
        /// </summary>
        private volatile bool _continue = false;
        /// <summary>
        /// Copy of the global CryptCallback flag, taken at the end of each loop pass; onDequeue
        /// reads it to decide whether to decrypt.
        /// </summary>
        private bool _cryptCallback;
        /// <summary>
        /// Starts the heartbeat loop only when none is running. This lets the OnHeartbeat callback
        /// call it on every heartbeat without starting extra loops.
        /// </summary>
        public void checkUser()
        {
            int tryRec = 0;
            if (_continue)
                return;
            _continue = true;
            _isReconnect = false;
            Task.Run(() =>
            {
                // Fallback idle timeout, used until ConnectionInfo is available; after that the
                // server's IdleTimeoutMs replaces it on each pass.
                int sleepMillis = 30000;
                while (_continue)
                {
                    try
                    {
                        if (ClientEvents != null && ClientEvents.ConnectionInfo != null) 
                            sleepMillis = ClientEvents.ConnectionInfo.IdleTimeoutMs.ToInt();
                        //proviamo ad alzare un popup qualora il client non riceve ping dal server al termine del timeout
                        //malsuno con la normale connessione
                        if (!_isReconnect && _lastPing != null && (DateTime.Now - _lastPing.Value).TotalMilliseconds >= sleepMillis + 10000)
                        {
                            // Raised when the last ping is older than the idle timeout plus 10
                            // seconds, for example after 40 seconds without a heartbeat when the
                            // timeout is 30000 ms. It runs on its own task so its handler does not
                            // hold up the loop, and no heartbeat is sent on that pass.
                            Task.Run(() => { OnDisconnectPopUp?.Invoke(this, new EventArgs()); });
                        }
                        else
                        {
                            HeartbeatResponse res = null;
                            if (_isReconnect)
                            {
                                //ho riattivato la connessione ma non le chiamate successive quindi rifaccio una chiamata ogni tot
                                Thread.Sleep(5000);
                                // tryRec counts reconnect attempts that throw before the reset
                                // below. The fourth failed attempt makes it 4, and the catch then
                                // clears _isReconnect so later passes send plain heartbeats.
                                tryRec++;
                                // After a reconnect, the public key is fetched again and the
                                // global PublicKey and Token are refreshed before the heartbeat is
                                // posted.
                                PublicKey = ClientEvents.ServiceClient.Get<string>(new GetPublicKey());
                                GlobalProperty.Instance().PublicKey = PublicKey;
                                EncryptedClient = ClientEvents.ServiceClient;
                                var loginResponse = Login();
                                if (loginResponse.Result)
                                {
                                    GlobalProperty.Instance().Token = loginResponse.Token;
                                }
                                res = EncryptedClient.Post(new HeartbeatRequest(GlobalProperty.Instance().User, ClientEvents.SubscriptionId, true));
                                tryRec = 0;
                                _isReconnect = false;
                            }
                            else
                            {
                                res = EncryptedClient.Post(new HeartbeatRequest(GlobalProperty.Instance().User, ClientEvents.SubscriptionId));
                            }

                            // Each heartbeat reply replaces the symmetric key and the global
                            // CryptCallback flag with the server's values.
                            if (res != null)
                            {
                                SymmetricKey = res.SymmetricKey;
                                GlobalProperty.Instance().CryptCallback = res.CryptCallback;
                            }
                            // OnReconnect is raised after every successful heartbeat pass, not
                            // only after a real reconnect.
                            connect(false);
                        }
                        _cryptCallback = GlobalProperty.Instance().CryptCallback;
                    }
                    catch (Exception ex)
                    {
                        // Any failure in a pass, including a null ClientEvents or EncryptedClient,
                        // is logged as a warning and the loop carries on.
                        if (tryRec > 3)
                        {
                            _isReconnect = false;
                            tryRec = 0;
                        }
                        Logger.DebugWarning(ex);
                    }
                    finally
                    {
                        //i timeout lato client prima che il server in modo da forzare la riconnessione per evitare errori di sessione
                        //poichè se il server è schedulato più di una volta, da errore di sessione
                        if (ClientEvents != null && ClientEvents.ConnectionInfo != null)
                            Thread.Sleep(ClientEvents.ConnectionInfo.HeartbeatIntervalMs.ToInt());
                        else
                        {
                            // The wait after every pass, failed ones included, uses the server's
                            // heartbeat interval when ConnectionInfo is known and 10 seconds
                            // otherwise.
                            Thread.Sleep(10000);
                        }

                    }
                }
            });
        }
        #endregion

        /// <summary>
        /// Runs after the events client reconnects. Every channel with a positive count is
        /// unsubscribed and then subscribed again; a failure on one channel is logged and the
        /// remaining channels are still processed.
        /// </summary>
        private void reinitCallback()
        {
            foreach (var item in _subscribeChannelCount)
            {
                if (item.Value > 0)
                {
                    try
                    {
                        ClientEvents.UnsubscribeFromChannels(item.Key);
                        ClientEvents.SubscribeToChannels(item.Key);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error($"Error in resubscribe" + item.Key + ". Msg error: '" + ex.Message + "'");
                    }
                }
            }
        }

        /// <summary>
        /// Must follow a successful Connect. An exception partway through skips the rest of the
        /// wiring and is only logged.
        /// </summary>
        public void InitCallback()
        {
            try
            {
                AddSubscribe(ChannelsComunication.Token.ToString());
                AddSubscribe(ChannelsComunication.License.ToString());
                AddSubscribe(ChannelsComunication.ExpirationLicenseBetween.ToString());
                //Add use check
                checkUser();
                ClientEvents.OnMessage = e =>
                {
                    // Null messages are dropped; others are only queued, so this callback returns
                    // without decoding them.
                    if (e != null)
                        _queueMsg.Enqueue(e);
                };

                ClientEvents.OnHeartbeat = () =>
                {
                    try
                    {
                        checkUser();
                        // _lastPing feeds the stale-ping check in checkUser.
                        _lastPing = DateTime.Now;
                    }
                    catch (Exception ex)
                    {
                        Logger.DebugError(ex);
                    }
                };

                ClientEvents.OnCommand = e =>
                {

                };

                ClientEvents.OnException = e =>
                {
                    if (e != null) Logger.DebugError(e);
                    // Every exception reported by the events client is raised as a lost connection
                    // through OnDisconnect.
                    disconnect(e);
                };

                ClientEvents.OnConnect = e =>
                {

                };

                ClientEvents.OnReconnect = () =>
                {
                    // Resetting _lastPing keeps checkUser from raising the popup for the gap
                    // before the reconnect, and _isReconnect makes its next pass log in again.
                    _lastPing = DateTime.Now;
                    _isReconnect = true;
                    reinitCallback();
                    Logger.Info("Client reconnected");
                };

                ClientEvents.OnUpdate = e =>
                {

                };
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
            }
        }

        /// <summary>
        /// When _cryptCallback is set, the JSON payload is a byte array. It is decrypted with
        /// SymmetricKey, read as UTF-16 text, and that text is parsed as CallbackMsg JSON.
        /// Otherwise the payload is parsed as CallbackMsg JSON directly. Empty data before or after
        /// decryption is logged and dropped.
        /// </summary>
        private void onDequeue(object sender, DequeueEventArgs<ServerEventMessage> e)
        {
            try
            {
                CallbackMsg cbm;

                if (_cryptCallback)
                {
                    var bytearr = e.Data.Json.FromJson<byte[]>();

                    if (bytearr.IsNullOrEmpty())
                    {
                        Logger.VerboseWarning("PRE decrypt byte array is null or empty");
                        return;
                    }

                    //lo decrypto
                    bytearr = AesHelper.SimpleDecryptWithPassword(bytearr, SymmetricKey);

                    if (bytearr.IsNullOrEmpty())
                    {
                        Logger.VerboseWarning("POST decrypt byte array is null or empty");
                        return;
                    }

                    //deserializzo per avere l'oggetto callback
                    cbm = System.Text.Encoding.Unicode.GetString(bytearr).FromJson<CallbackMsg>();
                }
                else
                {
                    //crypt non attivo, deserializzo e basta
                    cbm = e.Data.Json.FromJson<CallbackMsg>();
                }


                // The model is cast with as, so a model of another type reaches the handler as
                // null. Unknown channels and a null channel are ignored.
                if (cbm.Channel != null)
                {
                    switch (cbm.Channel)
                    {
                        case ChannelsComunication.Token:
                            OnTokenChanged?.Invoke(this, cbm.Model as Common.Model.TokenModel);
                            break;
                        case ChannelsComunication.License:
                            OnExpiredLicense?.Invoke(this, cbm.Model as Common.Model.Internal.LicenseExpirationInfo);
                            break;
                        case ChannelsComunication.ExpirationLicenseBetween:
                            OnExpirationLicenseBetween?.Invoke(this, cbm.Model as Common.Model.Internal.LicenseExpirationInfo);
                            break;
                        default:

                            break;
                    }
                }
                else
                {
                    //Non implementato
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Only logs the loss and raises OnDisconnect; it does not close or clear ClientEvents.
        /// </summary>
        private void disconnect(Exception ex)
        {
            Logger.VerboseWarning("Connection lost".Trace());
            if (ex != null)
                Logger.VerboseWarning(ex);

            OnDisconnect?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Raises OnReconnect whatever the value of isReconnect; the flag only picks the log
        /// message, and checkUser always passes false.
        /// </summary>
        private void connect(bool isReconnect = false)
        {
            if (isReconnect)
                Logger.VerboseInfo("Client reconnected");
            else
                Logger.VerboseInfo("Client connected");
            OnReconnect?.Invoke(this, new EventArgs());
        }

        #region Custom Events

        /// <summary>
        /// The channel events are raised from onDequeue, OnReconnect from the heartbeat loop task,
        /// OnDisconnect from the events client's exception callback, and OnDisconnectPopUp on a
        /// separate task.
        /// </summary>
        public delegate void OnDisconnectEvent(object sender, EventArgs eventArgs);
        public delegate void OnDisconnectPopUpEvent(object sender, EventArgs eventArgs);
        public delegate void OnExpirationLicenseBetweenEvent(object sender, Common.Model.Internal.LicenseExpirationInfo licenseExpInfo);
        public delegate void OnExpiredLicenseEvent(object sender, Common.Model.Internal.LicenseExpirationInfo licenseExpInfo);
        public delegate void OnReconnectEvent(object sender, EventArgs eventArgs);
        public delegate void OnTokenChangedEvent(object sender, Common.Model.TokenModel tokenModel);
        public event OnExpirationLicenseBetweenEvent OnExpirationLicenseBetween;
        public event OnExpiredLicenseEvent OnExpiredLicense;
        public event OnTokenChangedEvent OnTokenChanged;
        public event OnDisconnectEvent OnDisconnect;
        public event OnReconnectEvent OnReconnect;
        public event OnDisconnectPopUpEvent OnDisconnectPopUp;

        #endregion
    }
}
