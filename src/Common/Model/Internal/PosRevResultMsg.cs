using System;

namespace Common.Model.Internal
{
    /// <summary>
    /// The till's answer to a statement: Error is "None" when it ran.
    /// </summary>
    [Serializable]
    public class PosRevResultMsg
    {
        public string Error { get; set; }
    }
}
