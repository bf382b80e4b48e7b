/*
 * A lazily created, process-wide singleton holding configuration values with built-in defaults. It
 * covers the communication port, language, paging, device import and export patterns, and the cash
 * register and POS connection settings. Every property is a public read-write auto-property with
 * no validation, so the values stay at these defaults until other code assigns them.
 */
using Common.Enum;
using StandardHelper.Enum;
using System.Drawing;


namespace Common.GlobalProperties
{
    public class ConfigurationSetup
    {
        private static ConfigurationSetup _instance;
        private static readonly object _syncRoot = new object();

        public static ConfigurationSetup Instance()
        {
            if (_instance == null)
            {
                lock (_syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new ConfigurationSetup();
                    }
                }
            }
            return _instance;
        }

        public int ComunicationPort { get; set; } = 12000;
        public string DefaultLanguage { get; set; } = "it-IT";
        public int DefaultItemXPage { get; set; } = 20;
        /// <summary>
        /// Property initialisers run when the private constructor runs, so this bitmap is fetched
        /// from GlobalResources when Instance() first builds the object.
        /// </summary>
        public Bitmap DefaultLoadBitmap { get; set; } = GlobalResources.GifLoadNerp;
        public bool TabVisualization { get; set; } = true;
        public int StepSend { get; set; } = 250;
        /// <summary>
        /// Properties with no initialiser start at the type default: 0 for numbers and enums, false
        /// for bools, and null for StylePrefix.
        /// </summary>
        public string StylePrefix { get; set; }
        /// <summary>
        /// These defaults are wildcard file patterns, not full paths.
        /// </summary>
        public string DeviceImportCommandPath { get; set; } = "*.cmd";
        public string DeviceImportFilePath { get; set; } = "*.txt";
        public DeviceImportType DeviceImportType { get; set; }
        public string DeviceExportCommandPath { get; set; } = "*.cmd";
        public string DeviceExportFilePath { get; set; } = "*.txt";
        public CashRtModel CashRtModel { get; set; }
        public long CashBarrierId { get; set; }
        public string CashRtIp { get; set; } = "";
        public int CashRtPort { get; set; }
        public bool CashRtWithCashDrawer { get; set; }
        public PosType PosType { get; set; }
        public bool PosEnabled { get; set; }
        public string PosIp { get; set; } = "";
        public int PosPort { get; set; }
        public string PosIdTerminal { get; set; } = "";
        public string PosIdCash { get; set; } = "";
        public int PosTimeout { get; set; } = 180;
        public bool PosExternalTicket { get; set; } = false;
        public bool PrintOrderRecapOnSplit { get; set; } = false;


        private ConfigurationSetup()
        {
        }
    }
}
