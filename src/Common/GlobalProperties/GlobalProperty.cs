/*
 * A lazily created, process-wide singleton of state shared by the client and cash UIs. It holds
 * versions, user and server lists, the logged-in token and credentials, the open and tabbed
 * windows, and the brushes used to colour rows, items and states. Nothing here reacts to changes;
 * it is a set of read-write properties that other code fills and reads. Among the collections,
 * only OpenWindows, TabWindows and Languages are created by the constructor, so the other lists,
 * the token and the user objects stay null until assigned.
 */
using Common.Enum;
using Common.Model;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Common.GlobalProperties
{
    public class GlobalProperty
    {
        private static GlobalProperty _instance;
        private static readonly object _syncRoot = new object();

        public static GlobalProperty Instance()
        {
            if (_instance == null)
            {
                lock (_syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new GlobalProperty();
                    }
                }
            }
            return _instance;
        }

        #region Clien/Cash common property

        public long ClientVersion { get; set; }
        public string CashVersion { get; set; }
        public List<string> UserList { get; set; }
        public List<string> ServerList { get; set; }
        public object Home { get; set; }
        /// <summary>
        /// Keyed by string; TabWindows is keyed by arbitrary objects, so lookups there rely on
        /// those objects' own equality.
        /// </summary>
        public Dictionary<string, Window> OpenWindows { get; set; }

        public Dictionary<object, Window> TabWindows { get; set; }

        public TokenModel Token { get; set; }
        /// <summary>
        /// False when no token is set; otherwise it returns whatever the token reports.
        /// </summary>
        public bool IsServerClient
        {
            get
            {
                return Token?.IsServerClient ?? false;
            }

        }
        public string User { get; set; }
        public string Password { get; set; }

        public Application CurrentApplication { get; set; }
        public string CurrClientVersion { get; set; }
        public bool ConnAlarm { get; set; }
        public string PublicKey { get; set; }
        public bool CryptCallback { get; set; }
        public string CurrServer { get; set; }

        /// <summary>
        /// Each brush is its own unfrozen SolidColorBrush, created on the thread that first calls
        /// Instance(); WPF ties unfrozen brushes to that thread's dispatcher, so use them there.
        /// Properties that share a colour, such as the three using (67, 184, 40), still hold
        /// separate instances, so changing one brush's Color leaves the others unchanged.
        /// </summary>
        public SolidColorBrush LineConfirmedAndClose { get; set; } = new SolidColorBrush(System.Windows.Media.Color.FromRgb(67, 184, 40));
        public SolidColorBrush LineConfirmNotClose { get; set; } = new SolidColorBrush(System.Windows.Media.Color.FromRgb(204, 142, 43));
        public SolidColorBrush LineNotConfirm { get; set; } = new SolidColorBrush(System.Windows.Media.Color.FromRgb(204, 54, 43));
        public SolidColorBrush LineNotPaid { get; set; } = new SolidColorBrush(System.Windows.Media.Color.FromRgb(184, 176, 31));
        public SolidColorBrush NewItem { get; set; } = new SolidColorBrush(System.Windows.Media.Colors.Bisque);
        public SolidColorBrush IncreasePrice { get; set; } = new SolidColorBrush(System.Windows.Media.Color.FromRgb(31, 184, 51));
        public SolidColorBrush DecreasePrice { get; set; } = new SolidColorBrush(System.Windows.Media.Color.FromRgb(214, 58, 58));

        /// <summary>
        /// Typed as Brush, so any kind of brush can be assigned here, unlike the SolidColorBrush
        /// properties around it.
        /// </summary>
        public Brush LineReverted { get; set; } = new SolidColorBrush(System.Windows.Media.Color.FromRgb(150, 150, 150));

        #region Documents marginPerc color
        public SolidColorBrush MarginWarning { get; set; } = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 0));
        public SolidColorBrush MarginTooLow { get; set; } = new SolidColorBrush(System.Windows.Media.Color.FromRgb(204, 142, 43));
        public SolidColorBrush MarginTooTooLow { get; set; } = new SolidColorBrush(System.Windows.Media.Color.FromRgb(204, 54, 43));
        public SolidColorBrush ItemPromo { get; set; } = new SolidColorBrush(System.Windows.Media.Color.FromRgb(67, 184, 40));
        #endregion
        #endregion

        #region Client property
        public SolidColorBrush ItemActive { get; set; } = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
        public SolidColorBrush ItemInactive { get; set; } = new SolidColorBrush(System.Windows.Media.Color.FromRgb(235, 146, 30));
        public SolidColorBrush EventChecked { get; set; } = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
        public SolidColorBrush EventUnChecked { get; set; } = new SolidColorBrush(System.Windows.Media.Color.FromRgb(235, 146, 30));
        public SolidColorBrush StateActive { get; set; } = new SolidColorBrush(System.Windows.Media.Color.FromRgb(67, 184, 40));
        public SolidColorBrush StateInactive { get; set; } = new SolidColorBrush(System.Windows.Media.Color.FromRgb(204, 142, 43));
        public SolidColorBrush StateOnError { get; set; } = new SolidColorBrush(System.Windows.Media.Color.FromRgb(204, 54, 43));
        #endregion

        #region Cash property
        /// <summary>
        /// A public field rather than a constant, so any code can change it at run time.
        /// </summary>
        public string DEFAULT_STYLE_PREFIX = "Default";

        public UserModel CashUser { get; set; }
        public List<string> Languages { get; set; }
        public bool LogDB { get; set; }
        public string GroupIDForAutomaticExecution { get; set; }
        public string ClientBasePath { get; set; }
        public CeDiType CeDiType { get; set; }

        #endregion

        private GlobalProperty()
        {

            OpenWindows = new Dictionary<string, Window>();
            TabWindows = new Dictionary<object, Window>();
            // Languages starts with these two entries in this order;
            // ConfigurationSetup.DefaultLanguage defaults to the first of them.
            Languages = new List<string> { "it-IT", "en-US" };
        }

    }

}
