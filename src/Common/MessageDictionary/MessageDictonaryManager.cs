using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Helper;

namespace Common.MessageDictionary
{
    /// <summary>
    /// The texts shown for property names and enum values, read once from MessageDictionary.ini in
    /// the application folder: "Name=Text" for a property, "EnumType.Value=Text" for an enum value.
    /// A name without an entry is shown as it is.
    /// </summary>
    public class MessageDictonaryManager
    {
        private static MessageDictonaryManager _instance;
        private static readonly object _syncRoot = new object();
        private readonly Dictionary<string, string> _messages = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static MessageDictonaryManager Instance()
        {
            if (_instance == null)
            {
                lock (_syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new MessageDictonaryManager();
                    }
                }
            }
            return _instance;
        }

        private MessageDictonaryManager()
        {
            var file = Path.Combine(FolderHelper.Current.Path, "MessageDictionary.ini");
            if (!File.Exists(file)) return;
            foreach (var line in File.ReadLines(file).Select(l => l.Trim()).Where(l => l.Contains("=") && !l.StartsWith(";") && !l.StartsWith("[")))
            {
                var split = line.IndexOf('=');
                _messages[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
            }
        }

        public string GetProperty(string name)
        {
            return _messages.TryGetValue(name, out string text) ? text : name;
        }

        public string GetNameFromEnumValue(string enumTypeName, string value)
        {
            return _messages.TryGetValue($"{enumTypeName}.{value}", out string text) ? text : value;
        }
    }
}
