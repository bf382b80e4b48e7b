/*
 * A lazily created, process-wide singleton of server runtime state. It holds the version,
 * timeouts, encryption and license data, base paths and image folders, the maintenance window, the
 * server type, and the JSON service client with its token. Apart from the singleton accessor,
 * CheckMobile is its only behaviour; everything else is read-write properties and registry key
 * constants.
 */
using Common.Enum;
using Common.Helper;
using Common.Model;
using ServiceStack;
using System;
using System.Net.Sockets;

namespace Common.GlobalProperties
{
    public class GlobalServerProperty
    {
        #region fields

        private static GlobalServerProperty _instance;

        /// <summary>
        /// Registry subkey paths; the three application-specific keys are nested under the first
        /// one.
        /// </summary>
        public const string NerpRegKey = @".DEFAULT\SOFTWARE\Nerp";
        public const string NerpClientRegKey = @".DEFAULT\SOFTWARE\Nerp\NerpClient";
        public const string NerpCashRegKey = @".DEFAULT\SOFTWARE\Nerp\NerpCash";
        public const string NerpServerRegKey = @".DEFAULT\SOFTWARE\Nerp\NerpServer";
        public const string ElectronicPriceDirName = "ElectronicPrice";

        private static readonly object _syncRoot = new object();

        #endregion

        #region methods
        public static GlobalServerProperty Instance()
        {
            if (_instance == null)
            {
                lock (_syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new GlobalServerProperty();
                    }
                }
            }
            return _instance;
        }

        public long ServerVersion { get; set; }
        public int IdleTimeout { get; set; }
        public int HeartbeatInterval { get; set; }
        public int ConnectionClientTimeout { get; set; }


        public string SymmetricKey { get; set; }
        public bool CryptCallback { get; set; }
        public Common.Model.LicenseModel LicenseModel { get; set; }


        public string ServerBasePath { get; set; }
        public string UpdateServiceBasePath { get; set; }
        public string ActivationKey { get; set; }
        public bool ValidateCustInvoice { get; set; }
        public string ItemsImageFolder { get; set; }
        public string CashCategoryImageFolder { get; set; }
        public string ItemsCategoryImageFolder { get; set; }
        public string ImagesFolder { get; set; }

        public long UpdateServiceVersion { get; set; }

        public long UpdateConsoleVersion { get; set; }

        public string UpdateConsoleBasePath { get; set; }

        /// <summary>
        /// Built as TimeSpan(hours, minutes, seconds), giving defaults of 04:30 and 05:30.
        /// </summary>
        public TimeSpan StartTimeMaintenance { get; set; } = new TimeSpan(4, 30, 0);

        public TimeSpan StopTimeMaintenance { get; set; } = new TimeSpan(5, 30, 0);

        public bool InMaintenance { get; set; }

        public ServerType ServerType { get; set; }

        /// <summary>
        /// Stored for reuse by whoever reads this property; the singleton never creates the client
        /// itself.
        /// </summary>
        public ServiceStack.JsonServiceClient Client { get; set; }

        public TokenModel Token { get; set; }

        public string ServerAddress { get; set; }


        /// <summary>
        /// Throws UnauthorizedAccessException when the license lacks mobile support; LicenseModel
        /// must be assigned first, or the call fails with a NullReferenceException.
        /// </summary>
        public void CheckMobile()
        {
            if (!LicenseModel.CanMobile)
            {
                throw new UnauthorizedAccessException("Not license supported.");
            }
        }
        #endregion

        private GlobalServerProperty()
        {
        }
    }
}
