/*
 * A process-wide singleton that queues CallbackMsg objects and raises OnDequeueCallback for each
 * one from the queue's dequeue event. Send only enqueues, and delivery happens when QueueManager
 * dequeues, so senders never run subscriber code directly. The queue and its handler are set up
 * once in the private constructor, which is reached only through Instance().
 */
using System;
using Common.Helper;

namespace Common.FunctionsHelper
{
    public class PipeCallback
    {
        #region Singleton

        private static PipeCallback _instance;
        private static object _syncRoot = new Object();

        public static PipeCallback Instance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both saw null from building two queues.
            if (_instance == null)
            {
                lock (_syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new PipeCallback();
                    }
                }
            }
            return _instance;
        }

        private PipeCallback()
        {
            _queue = new QueueManager<CallbackMsg>("PipeCallback", true, 2);
            _queue.SetWaitNext(SLEEP_TIME);
            _queue.OnDequeue += queue_OnDequeue;
        }
        #endregion

        #region Members

        private const int SLEEP_TIME = 5;
        private Helper.QueueManager<CallbackMsg> _queue;

        public event OnDequeueCallbackEventArg OnDequeueCallback;
        public delegate void OnDequeueCallbackEventArg(object sender, CallbackMsg e);

        #endregion

        #region Methods

        #region Public

        public void Send(CallbackMsg callbackMsg)
        {
            _queue.Enqueue(callbackMsg);
        }

        #endregion

        #region Private
        private void queue_OnDequeue(object sender, DequeueEventArgs<CallbackMsg> e)
        {
            try
            {
                // An exception thrown by a subscriber is logged here instead of reaching the
                // queue.
                OnDequeueCallback?.Invoke(this,e.Data);
            }
            catch (System.Exception ex)
            {
                Helper.Logger.Error(ex);
            }
        }
        #endregion
        #endregion
    }
}
