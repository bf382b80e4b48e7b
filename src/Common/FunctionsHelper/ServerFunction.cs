/*
 * Base class for a server function: a subclass declares message types and subtypes, receives
 * messages on its own queue and announces its lifecycle over the shared Pipe. The constructor
 * registers the instance with Pipe.Instance() and sends a ServerFunctionStart message. Start runs
 * OnStartup and then reports ServerFunctionInServer or ServerFunctionError. Messages arrive
 * through GetModels, are queued, and are handed to IncomingMsg from the queue's dequeue event.
 * Dispose stops the queue, calls the subclass dispose, unregisters from the Pipe and sends
 * ServerFunctionStop.
 */
using Common.Helper;
using Common.Model.Internal;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Common.Enum;
using FunctionHelper;
using Common.Model;

namespace Common.FunctionsHelper
{
    public abstract class ServerFunction : IServerFunction, IDisposable
    {

        private const int SLEEP_TIME = 5;
        /// <summary>
        /// Set just before the start announcement and cleared first in Dispose; IsAlive reads it.
        /// It is volatile so that a read from another thread sees the latest write.
        /// </summary>
        private volatile bool _continue;
        private QueueManager<MsgModels> _queue;
        /// <summary>
        /// The missing kind ends up as a one-element array holding the enum default: here through
        /// an empty array that the main constructor replaces, and in the next overload directly.
        /// </summary>
        protected ServerFunction(Functions name, params MsgType[] msgType) : this(name, new MsgSubType[0], msgType) { }
        protected ServerFunction(Functions name, params MsgSubType[] msgSubType) : this(name, msgSubType, new MsgType[1]) { }

        public Common.Enum.MsgType[] MsgTypes { get; private set; }
        public Common.Enum.MsgSubType[] MsgSubTypes { get; private set; }

        public Common.Enum.Functions Function { get; private set; }

        /// <summary>
        /// Not a stored time: returns the current clock reading while the function is running, and
        /// null once Dispose has cleared _continue.
        /// </summary>
        public DateTime? IsAlive { get => _continue ? DateTime.Now : (DateTime?)null; }

        public Exception FunctionError { get; protected set; }

        
        /// <summary>
        /// Reads and changes the wait value of this function's queue, which starts at SLEEP_TIME.
        /// </summary>
        public int QueueInterval
        {
            get => _queue.WaitNext;
            set => _queue.SetWaitNext(value);
        }
        protected Pipe Pipe { get; private set; }
        protected PipeCallback PipeCallback { get; private set; }

        protected bool IsOnServerContext { get; private set; }

        protected ServerFunction(Common.Enum.Functions function, MsgSubType[] msgSubType, params MsgType[] msgType)
        {
            // Any exception is logged and swallowed, so construction never throws, and the steps
            // after the failing one may not have run.
            try
            {
                this.Function = function;
                _queue = new QueueManager<MsgModels>(this.GetType().Name, true, 1);
                _queue.SetWaitNext(SLEEP_TIME);

                _queue.OnDequeue += onDequeue;
                _queue.OnDequeueError += onDequeueError;

                IsOnServerContext = false;
                // Scans the call stack for any method whose name contains "start",
                // case-insensitively; only then is the function treated as running in server
                // context.
                var stackTrace = new StackTrace(); //whoCallMe
                var currStack = stackTrace.GetFrames();
                foreach (var frame in currStack)
                {
                    var m = frame.GetMethod();
                    if (m != null && m.Name.ToLower().Contains("start"))
                    {
                        IsOnServerContext = true;
                        break;
                    }

                }


                // A null or empty list becomes a single default entry, so MsgTypes and MsgSubTypes
                // are never empty after a successful construction.
                if (msgType == null || msgType.Length == 0)
                    msgType = new MsgType[1];
                this.MsgTypes = msgType;

                if (msgSubType == null || msgSubType.Length == 0)
                    msgSubType = new MsgSubType[1];
                this.MsgSubTypes = msgSubType;


                this.PipeCallback = PipeCallback.Instance();

                this.Pipe = Pipe.Instance();
                this.Pipe.Register(this);

                // Marked alive before the start message is sent, so IsAlive is non-null for
                // anything that reacts to that message.
                _continue = true;
                this.SendMessage(this, MsgType.ServerFunction, MsgSubType.ServerFunctionStart, new ServerFunctionInfoModel(this.GetType().Name));

            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }

        }

        private void onDequeueError(object sender, DequeueErrorEventArgs e)
        {
            Logger.Error(e.Error);
        }

        public void Start()
        {
            try
            {
                OnStartup();
                this.SendMessage(this, MsgType.ServerFunction, MsgSubType.ServerFunctionInServer, new ServerFunctionInfoModel(this.GetType().Name));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                //Putting a ServerFunction in error, interrupting its execution, can seriously compromise the server functionality
                this.FunctionError = ex;
                this.SendMessage(this, MsgType.ServerFunction, MsgSubType.ServerFunctionError, new ServerFunctionInfoModel(this.GetType().Name));
            }
        }

        /// <summary>
        /// Copy-on-write: a new array replaces MsgTypes instead of the old one being changed, so a
        /// reader holding the previous array keeps a consistent list. Adding a type that is already
        /// present does nothing.
        /// </summary>
        public void AddEventType(MsgType msgType)
        {
            if (MsgTypes.Contains(msgType))
                return;
            var mt = new List<MsgType>(MsgTypes);
            mt.Add(msgType);
            MsgTypes = mt.ToArray();
        }

        public void RemoveEventType(MsgType msgType)
        {
            if (!MsgTypes.Contains(msgType))
                return;
            var mt = new List<MsgType>(MsgTypes);
            mt.Remove(msgType);
            MsgTypes = mt.ToArray();
        }



        protected void SendMessage(IServerFunction sender, MsgType msgType, MsgSubType msgSubType, Models content, params Models[] contents)
        {
            this.SendMessage(new MsgModels(sender, msgType, msgSubType, content, contents));
        }

        protected void SendMessage(IServerFunction sender, MsgType msgType, MsgSubType msgSubType, params Models[] contents)
        {
            this.SendMessage(new MsgModels(sender, msgType, msgSubType, contents));
        }

        protected void SendMessage(MsgModels msg)
        {
            this.Pipe.Send(msg);
        }


        protected void SendCallback(CallbackMsg callbackMsg)
        {
            this.PipeCallback.Send(callbackMsg);
        }

        protected void Log(Exception ex)
        {
            Logger.Error(ex);
        }

        /// <summary>
        /// Queue callback: exceptions from IncomingMsg are logged here and are not passed back to
        /// the queue.
        /// </summary>
        private void onDequeue(object sender, DequeueEventArgs<MsgModels> e)
        {
            try
            {
                this.IncomingMsg(e.Data);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
        /// <summary>
        /// Entry point for incoming messages: a null message is dropped, and anything else is
        /// queued for IncomingMsg.
        /// </summary>
        public void GetModels(MsgModels msg)
        {
            if (msg == null)
                return;
            _queue.Enqueue(msg);
        }

        protected abstract void OnStartup();
        protected abstract void IncomingMsg(MsgModels msg);
        public abstract void Stop();

        protected abstract void dispose();
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Always stops the queue. The subclass dispose, the unregistering and the stop message run
        /// only on an explicit Dispose, not from the finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            _continue = false;
            _queue.OnDequeue -= onDequeue;
            _queue.Dispose();
            if (disposing)
            {
                dispose();

                // unregister the service provider from the registry, where the constructor put it
                this.Pipe.Unregister(this);

                this.SendMessage(this, MsgType.ServerFunction, MsgSubType.ServerFunctionStop, new ServerFunctionInfoModel(this.GetType().Name));
            }
        }

        ~ServerFunction()
        {
            Dispose(false);
        }
    }

}
