using System;

namespace Common.Http
{
    /// <summary>
    /// A key with its text, such as a property name with its header.
    /// </summary>
    [Serializable]
    public class KeyString
    {
        public KeyString(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }

        public string Value { get; set; }
    }
}
