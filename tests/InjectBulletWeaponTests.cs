/*
 * Checks what the loaded plug-in does to a gun's clip, its owner's reserve and running state,
 * picked by bracketed tags in the gun's name. Draw sets up a running player with a five-round clip
 * and wields the gun, and Shoot spends one round and then calls UpdateAmmoStatus, so wield and
 * each shot are the two points where the patches can act. The mode is shared, so the tests expect
 * each wield by the local player to replace it.
 */
using Gear;
using HarmonyLib;
using Player;
using Xunit;

namespace ModulationWeapon.Tests
{
    // One class: the mode is one value for all guns.
    public class InjectBulletWeaponTests
    {
        /// <summary>
        /// Loading happens once for the whole class, so every test runs against the same patches
        /// and log source.
        /// </summary>
        static InjectBulletWeaponTests()
        {
            new EntryPoint().Load();
        }

        /// <summary>
        /// The player starts running so tests can see whether a reload stood them still. OnWield
        /// comes last because it sets Inventory.Wielded, which DoReload and CanReloadCurrent read.
        /// </summary>
        private static BulletWeapon Draw(string name, int clip, int reserve, bool local = true)
        {
            var player = new PlayerAgent { IsLocallyOwned = local };
            player.Inventory.Reserve = reserve;
            player.Locomotion.ChangeState(PlayerLocomotion.PLOC_State.Run, false);
            var gun = new BulletWeapon { ArchetypeData = { name = name }, Owner = player, ClipSize = 5, m_clip = clip };
            gun.OnWield();
            return gun;
        }

        private static void Shoot(BulletWeapon gun)
        {
            // The round is spent before UpdateAmmoStatus so the patched hook sees the lowered
            // clip.
            gun.m_clip--;
            gun.UpdateAmmoStatus();
        }

        [Fact]
        public void LoadPatchesAndRegistersLogSource()
        {
            Assert.True(Harmony.HasAnyPatches("ModulationWeapon"));
            Assert.Contains(BepInEx.Logging.Logger.Sources, s => s.SourceName == "ModulationWeapon");
        }

        [Fact]
        public void WieldPicksModeAndHandlesClipAtOnce()
        {
            var gun = Draw("Rifle [autoreload]", 0, 10);
            // The lower-case tag still matches, and DoReload takes min(5 - 0, 10) = 5, giving clip
            // 5 and reserve 5.
            Assert.Equal((5, 5), (gun.m_clip, gun.m_inventory.Reserve));
        }

        [Fact]
        public void AlwaysFullClipTopsUpAfterEachShot()
        {
            var gun = Draw("Pistol [AlwaysFullClip]", 5, 10);
            Shoot(gun);
            // The shot leaves 4 and the top-up takes min(5 - 4, 10) = 1, giving 5 and 9.
            Assert.Equal((5, 9), (gun.m_clip, gun.m_inventory.Reserve));
        }

        [Fact]
        public void AutoReloadReloadsEmptyClipAndStandsPlayer()
        {
            var gun = Draw("Rifle [AutoReload]", 1, 10);
            Shoot(gun);
            Assert.Equal((5, 5), (gun.m_clip, gun.m_inventory.Reserve));
            Assert.False(gun.Owner.Locomotion.IsRunning);
        }

        [Fact]
        public void BothTagsInAnyCaseGetAlwaysFullClip()
        {
            Assert.Equal(5, Draw("Gun [autoreload] [ALWAYSfullclip]", 2, 10).m_clip);
        }

        [Fact]
        public void UntaggedGunAfterTaggedOneRunsDownUntouched()
        {
            Draw("Pistol [AlwaysFullClip]", 2, 10);
            var gun = Draw("Shotgun", 1, 10);
            Shoot(gun);
            // Clip 1 drops to 0 with reserve still 10, so the earlier tagged wield left no mode
            // behind.
            Assert.Equal((0, 10), (gun.m_clip, gun.m_inventory.Reserve));
        }

        [Fact]
        public void AutoReloadLeavesPartialClipAndEmptyClipWithoutReserve()
        {
            var partial = Draw("Rifle [AutoReload]", 2, 10);
            Shoot(partial);
            var dry = Draw("Rifle [AutoReload]", 1, 0);
            Shoot(dry);
            // Clip 2 drops to 1 and is not refilled, and with reserve 0 the empty clip stays at 0.
            Assert.Equal((1, 0), (partial.m_clip, dry.m_clip));
            Assert.True(partial.Owner.Locomotion.IsRunning && dry.Owner.Locomotion.IsRunning);
        }

        [Fact]
        public void OtherPlayersGunChangesNeitherModeNorClip()
        {
            var local = Draw("Pistol [AlwaysFullClip]", 5, 10);
            var remote = Draw("Rifle [AutoReload]", 2, 10, local: false);
            Shoot(remote);
            Shoot(local);
            // The remote gun drops 2 to 1 untouched, and the local pistol still tops up 4 to 5.
            Assert.Equal((1, 5), (remote.m_clip, local.m_clip));
        }
    }
}
