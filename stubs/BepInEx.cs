// Stand-in for the BepInEx IL2CPP plug-in loader: only the members that src/ uses.
// A log source writes to standard output once it has been added to Logger.Sources.
namespace BepInEx
{
    public class BepInPlugin(string guid, string name, string version) : Attribute;
}

namespace BepInEx.IL2CPP
{
    public abstract class BasePlugin
    {
        public abstract void Load();
    }
}

namespace BepInEx.Logging
{
    public static class Logger
    {
        public static List<ManualLogSource> Sources { get; } = new();
    }

    public class ManualLogSource(string sourceName)
    {
        public string SourceName { get; } = sourceName;

        public void LogMessage(object data) => Log("Message", data);
        public void LogDebug(object data) => Log("Debug", data);
        public void LogError(object data) => Log("Error", data);

        private void Log(string level, object data)
        {
            if (Logger.Sources.Contains(this))
                Console.WriteLine($"[{level}:{SourceName}] {data}");
        }
    }
}
