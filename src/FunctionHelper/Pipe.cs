/*
 * Process-wide message bus: one lazily created Pipe keeps, for every MsgSubType, an array of
 * IServerFunction recipients. Send puts messages on a queue whose dequeue event hands each message
 * to the recipients of its subtype. Register and Unregister add or remove a function under the
 * subtypes it names directly, under the subtypes of each MsgType it names, or under all subtypes
 * for Broadcast. The singleton check and the registration changes share one lock object. Recipient
 * arrays are replaced rather than edited, and Dispose releases the queue.
 */
using Common.Enum;
using Common.FunctionsHelper;
using Common.Helper;
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace FunctionHelper
{
    public partial class Pipe : IDisposable
    {
        private static Pipe _instance;
        private static object _syncRoot = new object();

        /// <summary>
        /// Double-checked creation: the outer check skips the lock once the instance exists, and
        /// the inner one stops two threads that both saw null from each building a Pipe.
        /// </summary>
        public static Pipe Instance()
        {
            if (_instance == null)
            {
                lock (_syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new Pipe();
                    }
                }
            }
            return _instance;
        }
    }

    public partial class Pipe : IDisposable
    {
        private const int SLEEP_TIME = 1;
        /// <summary>
        /// Holds a key for every MsgSubType from construction on, so the indexer lookups in
        /// Register, Unregister and dispatch find an entry.
        /// </summary>
        private ConcurrentDictionary<MsgSubType, IServerFunction[]> _serverFunctions;
        private QueueManager<MsgModels> _queue;

        private Pipe()
        {
            _serverFunctions = new ConcurrentDictionary<MsgSubType, IServerFunction[]>();
            _queue = new QueueManager<MsgModels>("GlobalPipe", true, SLEEP_TIME);
            _queue.SetWaitNext(SLEEP_TIME);
            _queue.OnDequeue += queue_OnDequeue;
            initRecipients();
        }

        /// <summary>
        /// Register and Unregister take turns, so two calls at the same time keep both changes.
        /// </summary>
        public void Register(IServerFunction serverFunction)
        {
            lock (_syncRoot)
            if (serverFunction != null)
            {
                foreach (MsgType msgType in serverFunction.MsgTypes)
                {
                    if (msgType == MsgType.None)
                    {
                        continue;
                    }
                    else if (msgType == MsgType.Broadcast)
                    {
                        // Broadcast adds the function under every subtype, skipping keys where a
                        // recipient with the same Function text is already present.
                        foreach (MsgSubType subMsgType in _serverFunctions.Keys)
                        {
                            if (!_serverFunctions[subMsgType].Select(r => r.Function.ToString()).ToArray().Contains(serverFunction.Function.ToString()))
                                _serverFunctions[subMsgType] = _serverFunctions[subMsgType].Concat(new IServerFunction[] { serverFunction }).ToArray();
                        }
                    }
                    else
                    {
                        // Other message types expand into their subtypes; here duplicates are
                        // judged by the text of the whole function, not its Function member.
                        foreach (MsgSubType subMsgType in msgType.GetSubMsgByMsgType())
                        {
                            if (!_serverFunctions[subMsgType].Select(r => r.ToString()).ToArray().Contains(serverFunction.ToString()))
                            {
                                // Builds a new array instead of changing the old one, so a
                                // dispatch already looping over the previous array finishes on
                                // that unchanged array.
                                _serverFunctions[subMsgType] = _serverFunctions[subMsgType].Concat(new IServerFunction[] { serverFunction }).ToArray();
                            }
                        }
                    }
                }
                // Subtypes named directly are added too, and the text check keeps a function from
                // appearing twice under one subtype when a message type already covered it.
                foreach (var subMsgType in serverFunction.MsgSubTypes)
                {
                    if (subMsgType == MsgSubType.None)
                    {
                        continue;
                    }
                    if (!_serverFunctions[subMsgType].Select(r => r.ToString()).ToArray().Contains(serverFunction.ToString()))
                    {
                        _serverFunctions[subMsgType] = _serverFunctions[subMsgType].Concat(new IServerFunction[] { serverFunction }).ToArray();
                    }
                }
            }
        }
        public void Unregister(IServerFunction serverFunction)
        {
            lock (_syncRoot)
            if (serverFunction != null)
            {
                foreach (MsgType msgType in serverFunction.MsgTypes)
                {
                    if (msgType == MsgType.None)
                    {
                        continue;
                    }
                    else if (msgType == MsgType.Broadcast)
                    {
                        foreach (MsgSubType subMsgType in _serverFunctions.Keys)
                        {
                            // Broadcast removal drops every recipient whose Function text matches,
                            // from all subtypes, whichever object registered it.
                            if (_serverFunctions[subMsgType].Select(r => r.Function.ToString()).ToArray().Contains(serverFunction.Function.ToString()))
                                _serverFunctions[subMsgType] = _serverFunctions[subMsgType].Where(r => r.Function.ToString() != serverFunction.Function.ToString()).ToArray();
                        }
                    }
                    else
                    {
                        foreach (MsgSubType subMsgType in msgType.GetSubMsgByMsgType())
                        {
                            if (_serverFunctions[subMsgType].Select(r => r.ToString()).ToArray().Contains(serverFunction.ToString()))
                            {
                                _serverFunctions[subMsgType] = _serverFunctions[subMsgType].Where(r => r.ToString() != serverFunction.ToString()).ToArray();
                            }
                        }
                    }
                }
                foreach (var subMsgType in serverFunction.MsgSubTypes)
                {
                    if (subMsgType == MsgSubType.None)
                    {
                        continue;
                    }
                    if (_serverFunctions[subMsgType].Select(r => r.ToString()).ToArray().Contains(serverFunction.ToString()))
                    {
                        _serverFunctions[subMsgType] = _serverFunctions[subMsgType].Where(r => r.ToString() != serverFunction.ToString()).ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// Only enqueues; delivery happens later in queue_OnDequeue, and a failure to enqueue is
        /// logged, not thrown to the caller.
        /// </summary>
        public void Send(MsgModels msgModel)
        {
            try
            {
                _queue.Enqueue(msgModel);
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
            }
        }

        private void initRecipients()
        {
            foreach (MsgSubType type in Enum.GetValues(typeof(MsgSubType)))
            {
                // Every enum value starts with an empty array; the update branch also resets an
                // existing key to empty.
                _serverFunctions.AddOrUpdate(type, new IServerFunction[0], (MsgSubType k, IServerFunction[] v) => { return new IServerFunction[0]; });
            }
        }
        private void queue_OnDequeue(object sender, DequeueEventArgs<MsgModels> e)
        {
            try
            {
                if (e.Data != null)
                {
                    // The array for the subtype is read once, so registrations made during
                    // delivery affect the next message, not this one.
                    foreach (IServerFunction func in _serverFunctions[e.Data.MsgSubType])
                    {
                        // Skips the recipient that sent the message, so a function is not handed
                        // back what it sent.
                        if (func == e.Data.Sender)
                            continue;
                        // Each recipient is wrapped separately, so one that throws is logged and
                        // the rest still receive the message.
                        try
                        {
                            func.GetModels(e.Data);
                        }
                        catch (Exception ex)
                        {
                            Common.Helper.Logger.Error(ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
            }
        }
    }

    public partial class Pipe : IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The queue is disposed only on an explicit Dispose; the finalizer passes false and leaves
        /// it alone.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _queue.Dispose();
            }
        }
        ~Pipe()
        {
            Dispose(false);
        }
    }
}
