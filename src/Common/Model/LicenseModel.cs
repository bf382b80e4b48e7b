/*
 * Serializable record with a single flag, CanMobile, on top of the base fields.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class LicenseModel : Models
    {
        public bool CanMobile { get; set; }
    }
}
