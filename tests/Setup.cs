using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Setup
{
    // Unity's state is one per process: the tests run one after another, with preferences and log in a folder of their own.
    [ModuleInitializer]
    internal static void Init()
    {
        UnityHost.DataFolder = Path.Combine(Path.GetTempPath(), "spin-wheel-tests-" + System.Environment.ProcessId);
    }
}
