/*
 * Keeps a Windows service installed and running through the service control manager. Create
 * registers the service with sc.exe from ServicePath, and Start and Stop act on it once.
 * StartChecking runs a background loop that re-creates a missing service and starts a stopped one
 * about every second. Every lookup re-reads the service list and compares names case-sensitively.
 * The loop runs on a thread-pool task until StopChecking clears _continueCheck, and _isChecking
 * keeps a second call from starting another loop. Errors in Start, Stop and the loop are logged,
 * not thrown, while Create throws to its caller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;

namespace Common.Helper
{
    public class ServiceManager
    {
        /// <summary>
        /// Volatile so the background loop sees StopChecking.
        /// </summary>
        private volatile bool _continueCheck;
        /// <summary>
        /// Set by StartChecking before the loop task starts and cleared when that loop ends.
        /// </summary>
        private bool _isChecking;

        public string ServicePath { get; private set; }
        public string ServiceName { get; private set; }
        public string DisplayName { get; private set; }
        /// <summary>
        /// Queries the service list on every read; the result is false when the service is not
        /// installed or is in any state other than Running.
        /// </summary>
        public bool IsRunning
        {
            get
            {
                var s = ServiceController.GetServices().FirstOrDefault(sc => sc.ServiceName.Equals(ServiceName));

                return s != null && s.Status == ServiceControllerStatus.Running;
            }
        }

        /// <summary>
        /// Bounds only the wait for the stop on the loop's first pass; the default is 5000 ms.
        /// </summary>
        public int WaitMS { get; set; }

        public ServiceManager(string servicePath, string serviceName, string displayName)
        {
            ServicePath = servicePath;
            ServiceName = serviceName;
            DisplayName = displayName;
            WaitMS = 5000;
            _continueCheck = true;
            _isChecking = false;
        }

        public void StartChecking()
        {
            // A loop still running after StopChecking goes on; only one loop runs at a time.
            _continueCheck = true;
            if (_isChecking) return;
            _isChecking = true;

            Task.Run(() =>
            {
                var checkOneTime = true;

                while (_continueCheck)
                {
                    try
                    {
                        ServiceController s = ServiceController.GetServices().FirstOrDefault(sc => sc.ServiceName.Equals(ServiceName));

                        if (s == null)
                        {
                            // A missing executable or a failed sc.exe throws out of Create; the
                            // catch below logs it and the loop tries again.
                            Create();
                        }
                        else
                        {
                            switch (s.Status)
                            {
                                case ServiceControllerStatus.Running:

                                    // Only on the first pass is a running service stopped and
                                    // awaited for at most WaitMS, so the next pass starts it again:
                                    // one restart per supervision session.
                                    if (checkOneTime)
                                    {
                                        s.Stop();
                                        var stopWatch = Stopwatch.StartNew();
                                        while (ServiceController.GetServices().FirstOrDefault(sc => sc.ServiceName.Equals(ServiceName)).Status != ServiceControllerStatus.Stopped && stopWatch.ElapsedMilliseconds < WaitMS)
                                        {
                                            Thread.Sleep(100);
                                        }
                                    }
                                    break;

                                case ServiceControllerStatus.Stopped:
                                    s.Start();
                                    // After a fixed 3000 ms wait, the status is polled every 100
                                    // ms until it leaves StartPending.
                                    Thread.Sleep(3000); //3000
                                    while (ServiceController.GetServices().FirstOrDefault(sc => sc.ServiceName.Equals(ServiceName)).Status == ServiceControllerStatus.StartPending)
                                    {
                                        Thread.Sleep(100);
                                    }

                                    break;

                                // Pending and paused states are left alone; the next pass looks at
                                // the service again.
                                case ServiceControllerStatus.StartPending: break;
                                case ServiceControllerStatus.StopPending: break;
                                case ServiceControllerStatus.ContinuePending: break;
                                case ServiceControllerStatus.PausePending: break;
                                case ServiceControllerStatus.Paused: break;

                            }
                        }


                        if (checkOneTime) checkOneTime = false;

                        // Throttles the loop to about one pass per second when a pass succeeds.
                        Thread.Sleep(1000);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(new Exception("There was an error during the " + DisplayName + " service startup. Please see inner exception for details", ex));
                    }
                }

                // Cleared so that a later StartChecking call can start a new loop.
                _isChecking = false;
            });
        }

        public void StopChecking()
        {
            _continueCheck = false;
        }
        public void Start()
        {
            try
            {
                var s = ServiceController.GetServices().FirstOrDefault(sc => sc.ServiceName.Equals(ServiceName));

                // A missing service is turned into an exception so that it is logged like any
                // other failure.
                if (s == null) throw new NullReferenceException();

                // A service that is already running or starting is left as it is, so calling Start
                // twice does nothing more.
                if (s.Status != ServiceControllerStatus.Running
                    && s.Status != ServiceControllerStatus.StartPending)
                    s.Start();
            }
            catch (Exception ex)
            {
                Logger.Error(new Exception("There was an error during the " + DisplayName + " service startup. Please see inner exception for details", ex));
            }
        }

        public void Stop()
        {
            try
            {
                var s = ServiceController.GetServices().FirstOrDefault(sc => sc.ServiceName.Equals(ServiceName));

                // A missing service leaves s null, and the resulting exception is logged.
                s.Stop();
            }
            catch (Exception ex)
            {
                Logger.Error(new Exception("There was an error during the " + DisplayName + " service startup. Please see inner exception for details", ex));
            }
        }

        public void Create()
        {
            if (!File.Exists(ServicePath)) throw new FileNotFoundException("Fle '" + ServicePath + "' not found. Cannot create " + DisplayName + " service", ServicePath);

            var s = ServiceController.GetServices().FirstOrDefault(sc => sc.ServiceName.Equals(ServiceName));

            // Creation is skipped when the service already exists, so repeated calls register it
            // only once.
            if (s != null) return;

            // For ServiceName "Svc", ServicePath "C:\svc\svc.exe" and DisplayName "My Svc", the
            // arguments are create "Svc" binPath= "C:\svc\svc.exe" DisplayName= "My Svc"; the
            // space after each "=" is part of the sc.exe syntax.
            var processInfo = new ProcessStartInfo
            {
                WindowStyle = ProcessWindowStyle.Hidden,
                FileName = "sc.exe",
                Arguments = "create \"" + StripQuotes(ServiceName) + "\" binPath= \"" + StripQuotes(ServicePath) + "\" DisplayName= \"" + StripQuotes(DisplayName) + "\"",
                UseShellExecute = false
            };

            using (var shellProcess = new Process() { StartInfo = processInfo })
            {
                shellProcess.Start();
                // A failed registration, for example without administrative rights, ends here
                // instead of waiting for a service that never comes.
                shellProcess.WaitForExit();
                if (shellProcess.ExitCode != 0) throw new InvalidOperationException("sc.exe exited with code " + shellProcess.ExitCode + ". Cannot create " + DisplayName + " service");
            }


            // The service control manager may list the new service a moment after sc.exe ends, so
            // this blocks until it does.
            while (ServiceController.GetServices().FirstOrDefault(sc => sc.ServiceName.Equals(ServiceName)) == null)
            {
                Thread.Sleep(100);
            }
        }

        private static string StripQuotes(string value)
        {
            // Quotes are removed so that a value cannot close the surrounding quoted argument
            // early; null becomes an empty string.
            return value == null ? "" : value.Replace("\"", "");
        }
    }
}
