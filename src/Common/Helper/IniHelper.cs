namespace Common.Helper
{
    using System;
    using System.Linq;
    using System.IO;

    public static class IniHelper
    {
        /// <summary>
        /// Legge la linea dell'ini che contiene la chiave (insensitive‑case, ignora spazi e commenti)
        /// </summary>
        public static string GetIniKey(string filePath, string key)
        {
            if (!File.Exists(filePath))
                throw new FileNotFoundException(filePath);

            // Keys match case-insensitively at the start of a trimmed line with no space before
            // "=", so "Key = x" is not found. Section headers are ignored, so the first match in
            // any section wins.
            var line = File.ReadLines(filePath)
                           .FirstOrDefault(l => l.TrimStart().StartsWith(key + "=", StringComparison.OrdinalIgnoreCase));

            if (string.IsNullOrEmpty(line))
                throw new Exception("key non trovata.");

            // Returns the text after "=" with its spaces trimmed; an empty value gives "".
            return line.TrimStart().Substring((key + "=").Length).Trim();
        }
    }
}
