using System.Threading;
using Xunit;

// The helpers' queues poll on pool threads; classes running at once starve them on a small machine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Tests
{
    static class Setup
    {
        /// <summary>
        /// Every QueueManager and every ClientManagerService keeps a pool thread busy. The test host's base
        /// folder is the SDK's: the application folder, where Logger keeps its file and MessageDictonaryManager
        /// reads MessageDictionary.ini, is the tests' folder instead.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init()
        {
            ThreadPool.SetMinThreads(100, 100);
            typeof(Common.Helper.FolderHelper).GetProperty("Path").SetValue(Common.Helper.FolderHelper.Current, System.IO.Path.GetDirectoryName(typeof(Setup).Assembly.Location));
        }
    }
}
