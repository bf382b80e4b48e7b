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
        /// Every QueueManager and every ClientManagerService keeps a pool thread busy, and test classes run at once.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init() => ThreadPool.SetMinThreads(100, 100);
    }
}
