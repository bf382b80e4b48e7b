using System;

namespace Common.Model
{
    [Serializable]
    public class TokenModel : Models
    {
        public bool IsServerClient { get; set; }
    }
}
