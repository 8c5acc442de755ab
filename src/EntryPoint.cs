/*
 * BepInEx IL2CPP plugin whose Load creates a Harmony instance, applies every attribute-declared
 * patch in this assembly, then logs completion.
 */
using BepInEx;
using BepInEx.IL2CPP;
using HarmonyLib;

namespace ModulationWeapon
{
    [BepInPlugin("ModulationWeapon", "ModulationWeapon", "1.0.0")]
    public class EntryPoint : BasePlugin
    {
        private Harmony m_Harmony = null!;

        public override void Load()
        {
            m_Harmony = new Harmony("ModulationWeapon");
            m_Harmony.PatchAll();

            ModulationWeaponLogger.Verbose("Applied all patches!");
        }
    }
}
