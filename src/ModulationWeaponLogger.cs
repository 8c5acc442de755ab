/*
 * Static logging wrapper that creates a BepInEx ManualLogSource and registers it with the global
 * log sources on first use. It then routes messages to the source by severity.
 */
using BepInEx.Logging;

namespace ModulationWeapon
{
    internal static class ModulationWeaponLogger
    {
        static ModulationWeaponLogger()
        {
            _logger = new ManualLogSource("ModulationWeapon");
            BepInEx.Logging.Logger.Sources.Add(_logger);
        }

        private static readonly ManualLogSource _logger;

        private static string Format(object msg)
        {
            return msg.ToString();
        }

        public static void Info(object data) => _logger.LogMessage(Format(data));
        /// <summary>
        /// Verbose and Debug both write at the debug level.
        /// </summary>
        public static void Verbose(object data)
        {
            _logger.LogDebug(Format(data));
        }
        public static void Debug(object data) => _logger.LogDebug(Format(data));
        public static void Error(object data) => _logger.LogError(Format(data));
    }
}
