/*
 * Reads and writes values under a subkey of one of four registry hives, chosen by the Registries
 * argument. Both methods open the subkey, act on it and close it, and they log any exception
 * instead of throwing it: ReadRegistry then returns default(T), and WriteRegistry returns false.
 */
using Common.Helper;
using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace Common.Helper
{
    public static class RegistryHelper
    {
        public static T ReadRegistry<T>(string keyName, string propertyName, Registries registries)
        {
            try
            {
                object value = null;
                RegistryKey registryKey = null;


                // A hive value not listed here leaves registryKey null, and so does a missing
                // subkey.
                switch (registries)
                {
                    case Registries.CurrUser: registryKey = Registry.CurrentUser.OpenSubKey(keyName); break;
                    case Registries.User: registryKey = Registry.Users.OpenSubKey(keyName); break;
                    case Registries.LocalMachine: registryKey = Registry.LocalMachine.OpenSubKey(keyName); break;
                    case Registries.Root: registryKey = Registry.ClassesRoot.OpenSubKey(keyName); break;
                }

                if (registryKey != null)
                {
                    value = registryKey.GetValue(propertyName);
                    registryKey.Close();
                }


                // A missing key or value yields null. That stays null for reference types; for
                // value types it raises an exception that ends as default(T). The cast does not
                // convert: a DWORD value comes back as int, so T = long fails and returns 0.
                return (T)value;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return default(T);
            }
        }

        public static bool WriteRegistry(string keyName, Dictionary<String, object> properties, Registries registries)
        {
            try
            {
                RegistryKey registryKey = null;

                switch (registries)
                {
                    case Registries.CurrUser: registryKey = Registry.CurrentUser.OpenSubKey(keyName, true); break;
                    case Registries.User: registryKey = Registry.Users.OpenSubKey(keyName, true); break;
                    case Registries.LocalMachine: registryKey = Registry.LocalMachine.OpenSubKey(keyName, true); break;
                    case Registries.Root: registryKey = Registry.ClassesRoot.OpenSubKey(keyName, true); break;
                }

                // A missing subkey writes nothing but still returns true.
                if (registryKey != null)
                {
                    // The key is closed on a failed write too.
                    using (registryKey)
                    {
                        foreach (var item in properties)
                        {
                            // Every value is stored as its ToString text, so the int 5 is written
                            // as the string "5". A null value throws, which leaves the earlier
                            // items written and returns false.
                            registryKey.SetValue(item.Key, item.Value.ToString());
                        }

                        registryKey.Close();
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }
    }
}
