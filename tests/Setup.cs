using System.Threading;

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
