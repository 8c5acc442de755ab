// Loads the plug-in, then a running local player draws each named gun with a partly filled clip
// and fires it shot by shot until a shot empties the clip.
using Gear;
using Player;

new ModulationWeapon.EntryPoint().Load();

var player = new PlayerAgent { IsLocallyOwned = true };
player.Inventory.Reserve = 10;
player.Locomotion.ChangeState(PlayerLocomotion.PLOC_State.Run, false);

foreach (string name in args)
{
    var gun = new BulletWeapon { ArchetypeData = { name = name }, Owner = player, ClipSize = 5, m_clip = 2 };
    gun.OnWield();
    Print(gun);
    for (int left = gun.m_clip; left > 0; )
    {
        left = --gun.m_clip;
        gun.UpdateAmmoStatus();
        Print(gun);
    }
}

void Print(BulletWeapon gun) => Console.WriteLine(
    $"{gun.ArchetypeData.name}: clip {gun.m_clip}, reserve {player.Inventory.Reserve}, running {player.Locomotion.IsRunning}");
