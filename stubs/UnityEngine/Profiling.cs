// Stand-in for the Unity engine: the scripts only name this namespace.
namespace UnityEngine.Profiling
{
    static class Profiler { }
}
