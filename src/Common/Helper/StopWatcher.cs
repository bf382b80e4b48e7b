/*
 * Provides one process-wide stopwatch through Instance, which creates it lazily under a lock with
 * a second null check so that concurrent first calls share one object. Elapsed time accumulates
 * across Start and Stop pairs until Reset.
 */
using System;
using System.Diagnostics;

namespace Common.Helper
{
    public class StopWatcher
    {
        private static StopWatcher _instance;
        private static object _syncRoot = new object();

        public static StopWatcher Instance()
        {
            if(_instance == null)
            {
                lock(_syncRoot)
                {
                    if(_instance == null)
                    {
                        _instance = new StopWatcher();
                    }
                }
            }

            return _instance;
        }

        private Stopwatch _sw;

        public bool IsRunning
        {
            get
            {
                return _sw.IsRunning;
            }
        }

        private StopWatcher()
        {
            _sw = new Stopwatch();
            
        }

        public void Start()
        {
            // Start on a running watch does nothing, so nested starts are not counted twice.
            if(!IsRunning) _sw.Start();
        }

        public TimeSpan Stop()
        {
            _sw.Stop();

            return _sw.Elapsed;
        }

        public TimeSpan Reset()
        {
            if (IsRunning)
            {
                _sw.Stop();
            }

            // The elapsed time is read before Reset zeroes it, so the caller gets the total since
            // the last reset.
            TimeSpan duration = _sw.Elapsed;

            _sw.Reset();

            return duration;
        }
    }
}
