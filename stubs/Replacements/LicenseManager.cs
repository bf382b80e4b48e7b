// Replacement for Z.EntityFramework.Extensions' LicenseManager (the package is not served here).
// It only records the registration; nothing in it checks or grants a licence.
using System.Collections.Generic;

namespace Z.EntityFramework.Extensions
{
    public static class LicenseManager
    {
        private static readonly List<KeyValuePair<string, string>> _licenses = new List<KeyValuePair<string, string>>();

        public static void AddLicense(string licenseName, string licenseKey)
        {
            lock (_licenses)
                _licenses.Add(new KeyValuePair<string, string>(licenseName, licenseKey));
        }
    }
}
