/*
 * Gives locally owned bullet weapons an automatic reload mode chosen from tags in the weapon
 * archetype's name. Wielding a weapon stores the matching mode in the shared static AutoReload and
 * runs DoReload at once. Every later ammo-status update runs DoReload again with the last stored
 * mode. The mode is one field for all weapons, so it follows the weapon most recently wielded by
 * the local player.
 */
using Gear;
using Player;
using HarmonyLib;

namespace ModulationWeapon
{
    public enum AutoReloadType
    {
        None = 0,
        AlwaysFullClip = 1,
        AutoReload = 2
    }

    [HarmonyPatch(typeof(BulletWeapon))]
    internal static class Inject_BulletWeapon
    {
        /// <summary>
        /// Post_Wield overwrites this on each local wield; DoReload reads it.
        /// </summary>
        public static AutoReloadType AutoReload = AutoReloadType.None;

        [HarmonyPostfix]
        [HarmonyPatch(nameof(BulletWeapon.OnWield))]
        private static void Post_Wield(BulletWeapon __instance)
        {
            if (!__instance.Owner.IsLocallyOwned)
                return;

            string mod = __instance.ArchetypeData.name;

            // AlwaysFullClip is tested first, so a name such as "Rifle
            // [AutoReload][AlwaysFullClip]" gets AlwaysFullClip, and case is ignored.
            if (mod.Contains("[AlwaysFullClip]", System.StringComparison.OrdinalIgnoreCase))
            {
                AutoReload = AutoReloadType.AlwaysFullClip;
            }
            else if (mod.Contains("[AutoReload]", System.StringComparison.OrdinalIgnoreCase))
            {
                AutoReload = AutoReloadType.AutoReload;
            }
            else
            {
                AutoReload = AutoReloadType.None;
            }

            // Applies the new mode now, without waiting for the next ammo update.
            DoReload(__instance);
        }

        [HarmonyPostfix]
        [HarmonyPatch(nameof(BulletWeapon.UpdateAmmoStatus))]
        private static void Post_UpdateAmmoStatus(BulletWeapon __instance)
        {
            DoReload(__instance);
        }

        private static void DoReload(BulletWeapon weapon)
        {
            if (!weapon.Owner.IsLocallyOwned)
                return;

            switch (AutoReload)
            {
                case AutoReloadType.AlwaysFullClip:
                    // Calls the inventory reload on every ammo update, not only when the clip is
                    // empty.
                    weapon.Owner.Inventory.DoReload();
                    break;
                case AutoReloadType.AutoReload:
                    // Reloads only once the clip is empty and the inventory allows it; a running
                    // player is switched to standing.
                    if (weapon.m_clip == 0 && weapon.m_inventory.CanReloadCurrent())
                    {
                        weapon.TryTriggerReloadAnimationSequence();
                        if (weapon.Owner.Locomotion.IsRunning)
                        {
                            weapon.Owner.Locomotion.ChangeState(PlayerLocomotion.PLOC_State.Stand, false);
                        }
                    }
                    break;
            }
        }
    }
}
