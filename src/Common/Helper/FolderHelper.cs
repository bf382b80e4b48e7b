using System;

namespace Common.Helper
{
    /// <summary>
    /// The application's working folder; Logger keeps its file there.
    /// </summary>
    public class FolderHelper
    {
        public static FolderHelper Current { get; } = new FolderHelper(AppDomain.CurrentDomain.BaseDirectory);

        public FolderHelper(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }
}
