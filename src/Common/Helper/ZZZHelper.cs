/*
 * Registers the license name and key with the LicenseManager of Z.EntityFramework.Extensions.
 */
using Z.EntityFramework.Extensions;

namespace Common.Helper
{
    public static class ZZZHelper
    {
        public static void InitZZZ()
        {
            var name = "YOUR_LICENSE_NAME";
            var key = "YOUR_LICENSE_KEY";

            LicenseManager.AddLicense(name, key);
        }
    }
}
