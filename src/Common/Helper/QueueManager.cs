using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Common.Helper
{
    /// <summary>
    /// Message management by queue
    /// </summary>
    public class QueueManager<T> : IDisposable
    {
        /// <summary>
        /// The _queues
        /// </summary>
        private List<ConcurrentQueue<T>> _queues;

        /// <summary>
        /// The _wait next
        /// </summary>
        private TimeSpan _waitNext;

        /// <summary>
        /// The _continue
        /// </summary>
        private volatile bool _continue;

        /// <summary>
        /// The _is running
        /// </summary>
        private volatile bool _isRunning;

        /// <summary>
        /// The _paused
        /// </summary>
        private volatile bool _paused;

        /// <summary>
        /// The _is async
        /// </summary>
        private volatile bool _isAsync;

        /// <summary>
        /// Raised by every Start, so workers of an earlier Start end even when a new one follows
        /// a Stop before they looked at _continue.
        /// </summary>
        private volatile int _generation;

        /// <summary>
        /// Gets the wait next.
        /// </summary>
        public int WaitNext { get { return (int)_waitNext.TotalMilliseconds; } }

        /// <summary>
        /// Gets a value indicating whether this instance is running.
        /// </summary>
        public bool IsRunning { get { return _isRunning; } }

        /// <summary>
        /// Gets a value indicating whether this instance is asynchronous.
        /// </summary>
        public bool IsAsync { get { return _isAsync; } }

        /// <summary>
        /// Gets the count.
        /// </summary>
        public int Count
        {
            get
            {
                // This is only a snapshot, because workers dequeue concurrently.
                int counter = 0;
                foreach (var item in _queues)
                {
                    counter = counter + item.Count;
                }
                return counter;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the istances.
        /// </summary>
        /// <value>The istances.</value>
        public int Instances { get; set; }

        /// <summary>
        /// Occurs when [on dequeue event].
        /// </summary>
        public event onDequeueEventEventHandler OnDequeue;

        /// <summary>
        /// Occurs when [on dequeue error event].
        /// </summary>
        public event onDequeueErrorEventEventHandler OnDequeueError;

        /// <summary>
        /// OnDequeue
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DequeueEventArgs"/> instance containing the event data.</param>
        public delegate void onDequeueEventEventHandler(object sender, DequeueEventArgs<T> e);

        /// <summary>
        /// OnDequeueError
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DequeueErrorEventArgs"/> instance containing the event data.</param>
        public delegate void onDequeueErrorEventEventHandler(object sender, DequeueErrorEventArgs e);


        /// <summary>
        /// There is one queue and one worker task per instance. With zero instances there is no
        /// queue, and Enqueue logs and drops every message.
        /// </summary>
        public QueueManager(string name, bool start = true, int istances = 1)
        {
            _queues = new List<ConcurrentQueue<T>>();
            Instances = istances;
            Name = name;

            for (int i = 0; i < Instances; i++)
            {
                _queues.Add(new ConcurrentQueue<T>());
            }

            // By default, workers pause 5 ms between polls.
            _waitNext = new TimeSpan(0, 0, 0, 0, 5);
            _isAsync = false;
            _continue = false;
            _isRunning = false;
            _paused = false;

            if (start) Start();
        }

        /// <summary>
        /// Enqueue message
        /// </summary>
        /// <param name="data">The data.</param>
        public void Enqueue(T data)
        {
            //Find queue with minor counts
            var queue = _queues.OrderBy(q => q.Count).FirstOrDefault();

            if (queue == null)
            {
                Logger.DebugError("Queue not have an instance.");
                return;
            }

            //Add message
            queue.Enqueue(data);

            // When the chosen queue holds more than 100 items, all queues are emptied and every
            // pending message is lost. Only the short type name is compared, so any type named
            // Message, in any namespace, is exempt and can grow without bound.
            if (queue.Count > 100)
            {
                if (typeof(T).Name == "Message")
                    return;
                Logger.Warning($"[QueueManager #68] Queue name {Name}. Not enqueue {typeof(T).Name} - {queue.Count}. Queue cleared.");
                Clear();
            }
        }

        /// <summary>
        /// Message set a value in milliseconds to wait before process next message
        /// </summary>
        /// <param name="milliseconds">The milliseconds.</param>
        public void SetWaitNext(int milliseconds)
        {
            // Keep the value at zero or more. Thread.Sleep(-1) blocks the worker forever, and
            // other negatives throw from the finally block, which ends the worker loop.
            _waitNext = new TimeSpan(0, 0, 0, 0, milliseconds);
        }

        /// <summary>
        /// Message set a value in milliseconds to wait before process next message
        /// </summary>
        /// <param name="timeSpan">The timeSpan.</param>
        public void SetWaitNext(TimeSpan timeSpan)
        {
            _waitNext = timeSpan;
        }


        /// <summary>
        /// Sets the asynchronous.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        /// <returns>Nothing.</returns>
        public void SetAsync(bool value)
        {
            // In async mode each message runs on its own task, so handlers overlap and may finish
            // out of order.
            _isAsync = value;
        }

        /// <summary>
        /// Start queue management
        /// </summary>
        /// <returns>Nothing.</returns>
        public void Start()
        {
            // Start always clears the pause, even when the queue is already running.
            _paused = false;

            if (_isRunning) return;

            _isRunning = true;
            _continue = true;
            // The generation is raised before the workers are launched, so the new workers capture
            // the new value and workers from an earlier run stop.
            _generation++;
            for (int i = 0; i < Instances; i++)
            {
                start(i);
            }
        }

        /// <summary>
        /// Stop queue management
        /// </summary>
        /// <returns>Nothing.</returns>
        public void Stop()
        {
            // Workers exit only at their next check, after the current handler and sleep.
            // IsRunning therefore reads false before they have actually ended.
            _continue = false;
            _isRunning = false;

            Clear();
        }

        /// <summary>
        /// Pause queue management
        /// </summary>
        /// <param name="paused">if set to <c>true</c> [paused].</param>
        /// <returns>Nothing.</returns>
        public void Pause(bool paused = true)
        {
            _paused = paused;
        }

        /// <summary>
        /// Clear queue
        /// </summary>
        /// <returns>Nothing.</returns>
        public void Clear()
        {
            // Pausing keeps workers from taking items during the clear. The previous pause state
            // is then restored.
            var oldStatus = _paused;
            _paused = true;
            // Each queue is emptied in place, so Enqueue and Count never see the list change.
            for (int i = 0; i < Instances; i++)
            {
                while (_queues[i].TryDequeue(out _)) { }
            }
            _paused = oldStatus;
        }

        /// <summary>
        /// Starts the specified i.
        /// </summary>
        /// <param name="i">The i.</param>
        private void start(int i)
        {
            // The generation is captured at launch, and the loop compares against it.
            int generation = _generation;
            Task.Run(() =>
            {
                while (_continue && generation == _generation)
                {
                    _isRunning = true;
                    // The sleep in finally follows every turn, empty or not, so each queue handles
                    // at most one message per WaitNext.
                    try
                    {
                        //Message present
                        if (!_paused && !_queues[i].IsEmpty && _queues[i].TryDequeue(out T data))
                        {
                            //Message ready process
                            if (_isAsync)
                            {
                                Task.Run(() => 
                                {
                                    try
                                    {
                                        OnDequeue?.Invoke(this, new DequeueEventArgs<T>(data));
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Error(ex);
                                        OnDequeueError?.Invoke(this, new DequeueErrorEventArgs(ex));
                                    }
                                });
                            }
                            else
                            {
                                // In sync mode the handler runs on the worker, so later messages
                                // in this queue wait for it to return.
                                OnDequeue?.Invoke(this, new DequeueEventArgs<T>(data));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                        OnDequeueError?.Invoke(this, new DequeueErrorEventArgs(ex));
                    }
                    finally
                    {
                        //Wait next
                        Thread.Sleep(WaitNext);
                    }
                }
                // Only a worker from the current run clears the flag, so an old worker ending
                // after a restart does not mark the new run stopped.
                if (generation == _generation) _isRunning = false;
            });
        }

        #region IDisposable Support

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Stop();
            }
        }

        // This code added to correctly implement the disposable pattern.
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="QueueManager{T}"/> class.
        /// </summary>
        ~QueueManager()
        {
            // Dispose(false) does nothing, so the finalizer never touches the queues.
            Dispose(false);
        }
        #endregion
    }

    /// <summary>
    /// Class DequeueEventArgs.
    /// </summary>
    public class DequeueEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <value>The data.</value>
        public T Data { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DequeueEventArgs"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        public DequeueEventArgs(T data)
        {
            Data = data;
        }
    }

    /// <summary>
    /// Class DequeueErrorEventArgs.
    /// </summary>
    public class DequeueErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the error.
        /// </summary>
        /// <value>The error.</value>
        public Exception Error { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DequeueErrorEventArgs"/> class.
        /// </summary>
        /// <param name="error">The error.</param>
        public DequeueErrorEventArgs(Exception error)
        {
            Error = error;
        }
    }
}
