/*
 * Serializable token string with a flag telling whether its holder is a server client. It is also
 * marked for ServiceStack runtime serialization.
 */
using System;
using ServiceStack.DataAnnotations;

namespace Common.Model
{
    [Serializable]
    [RuntimeSerializable]
    public class TokenModel : Models
    {
        public string Token { get; set; }

        public bool IsServerClient { get; set; }
    }
}
