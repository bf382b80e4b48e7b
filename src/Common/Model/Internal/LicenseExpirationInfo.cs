using System;
using ServiceStack.DataAnnotations;

namespace Common.Model.Internal
{
    /// <summary>
    /// Payload of the licence channels.
    /// </summary>
    [Serializable]
    [RuntimeSerializable]
    public class LicenseExpirationInfo : Models
    {
    }
}
