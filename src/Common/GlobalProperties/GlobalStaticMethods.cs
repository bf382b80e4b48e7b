/*
 * Static constants and helpers for database naming and address checks, plus two helpers that
 * switch the application-wide mouse cursor.
 */
using System;
using System.Security.Policy;
using System.Windows.Input;

namespace Common.GlobalProperties
{
    public static class GlobalStaticMethods
    {
        #region fields

        public const string AUTOSAVE = "AutoSave";
        public const string UpdateChecker = "Nerp\\NerpUpdateChecker";
        /// <summary>
        /// A public const, so its value is copied at compile time into every assembly that reads
        /// it; changing it means rebuilding those assemblies.
        /// </summary>
        public const long Version = 43L;
        public const string DefaultServerDbName = "ERP";

        /// <summary>
        /// A blank or whitespace name gives DefaultServerDbName; anything else is trimmed, so "
        /// Shop " gives "Shop".
        /// </summary>
        public static string DbNameOrDefault(string dbName)
        {
            return string.IsNullOrWhiteSpace(dbName) ? DefaultServerDbName : dbName.Trim();
        }

        public static string DbAddressOrDefault(string dbAddress, string fallbackAddress)
        {
            return string.IsNullOrWhiteSpace(dbAddress) ? fallbackAddress : dbAddress.Trim();
        }

        /// <summary>
        /// Takes the host before any colon and then before any backslash: localhost with an
        /// instance name after a backslash gives localhost, and MYPC:1433 gives MYPC, which matches
        /// only on a machine with that name. A blank address counts as local.
        /// </summary>
        public static bool IsLocalDbAddress(string dbAddress)
        {
            if (string.IsNullOrWhiteSpace(dbAddress))
                return true;

            string host = dbAddress.Trim().Split(':')[0].Split('\\')[0].Trim();
            return host.Length == 0 ||
                   host == "." ||
                   host.Equals("localhost", StringComparison.OrdinalIgnoreCase) ||
                   host == "127.0.0.1" ||
                   host == "::1" ||
                   host.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase);
        }
        public static string UserDb = "sa";
        public static string PswDb = "<DB_PASSWORD>";
        public static string ServerDbName = "ERP";
        public static string CashDbName = "NerpCash";
        public static string UserDbDashL = "Super";
        public static string PswDbDashL = "<DASHBOARD_DB_PASSWORD>";
        public static string ServerDbNameDashL = "DashboardLicense";

        public static string AddressDbDashL = "203.0.113.10";

        #endregion

        #region methods
        #region CursorMouse

        public static void MouseStateWait()
        {
            Mouse.OverrideCursor = Cursors.Wait;
        }

        /// <summary>
        /// Sets the arrow explicitly instead of clearing the override with null, so the override
        /// stays in force.
        /// </summary>
        public static void MouseStateArrow()
        {
            Mouse.OverrideCursor = Cursors.Arrow;
        }
        #endregion
        #endregion

    }
}
