/*
 * A lazily created, process-wide singleton of state for the cash application. It holds the
 * application's version and identity, its windows, its login and closing flags, the HTTP listener
 * and a dictionary of raw setting strings. GetSetting turns one of those strings into a typed
 * value, using the CashSettingDescriptorAttribute on the setting's enum member to decide when to
 * parse an enum.
 */
using Common.Enum;
using Common.Helper;
using Common.Model;
using ServiceStack;
using StandardHelper.Enum;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;

namespace Common.GlobalProperties
{
    public class GlobalPropertyCash
    {
        private static GlobalPropertyCash _instance;
        private static readonly object _syncRoot = new object();

        public static GlobalPropertyCash Instance()
        {
            if (_instance == null)
            {
                lock (_syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new GlobalPropertyCash();
                    }
                }
            }
            return _instance;
        }

        public string DEFAULT_STYLE_PREFIX = "Default";

        /// <summary>
        /// TabWindows, unlike OpenWindows, is not created here and stays null until it is assigned.
        /// </summary>
        private GlobalPropertyCash()
        {
            OpenWindows = new Dictionary<string, Window>();
            Languages = new List<string> { "it-IT", "en-US" };
            CashSettings = new Dictionary<CashSetting, string>();
        }

        public long CashVersion { get; set; }

        public Dictionary<string, Window> OpenWindows { get; set; }

        public Dictionary<Object, Window> TabWindows { get; set; }

        public Application CurrentApplication { get; set; }

        public List<string> Languages { get; set; }

        public UserModel CashUser { get; set; }

        public TcpListener ListnerHttp { get; set; }
        public Dictionary<CashSetting, string> CashSettings { get; set; }


        public bool Licensed { get; set; }
        public string CashBasePath { get; set; }
        public bool IsOnLogin { get; set; }
        public bool DailyClosingProgress { get; set; }
        public int CashCode { get; set; }
        public long CashID { get; set; }

        /// <summary>
        /// A missing or empty entry gives default(T). Otherwise an enum setting type is parsed into
        /// that type and then cast to T, so T must be that enum. For bool, the result is true only
        /// for the string 1. Any other type goes through Convert.ChangeType with the current
        /// culture, so 250 read as int gives 250. Any failure is logged with the setting and its
        /// raw value, and the method returns default(T).
        /// </summary>
        public T GetSetting<T>(CashSetting cashSetting)
        {
            string s = "";
            try
            {
                if (CashSettings.TryGetValue(cashSetting, out string v) && !v.IsNullOrEmpty())
                {
                    s = v;

                    CashSettingDescriptorAttribute attribute = cashSetting.GetAttribute<CashSettingDescriptorAttribute>();
                    if (attribute.SettingType.IsEnum)
                    {
                        return (T)EnumsNET.Enums.Parse(attribute.SettingType, v);
                    }

                    if (typeof(T) == typeof(bool))
                    {
                        return (T)Convert.ChangeType(v == "1", typeof(T));
                    }

                    return (T)Convert.ChangeType(v, typeof(T));

                }

                return default;
            }
            catch (Exception ex)
            {
                Logger.Error($"CashSetting on  error:'{cashSetting}' with val:'{s}'");
                Logger.Error(ex);
                return default;
            }
        }

    }
}
