// Stand-in for the game's gun and player: only the members that src/ uses, with real state.
// OnWield and UpdateAmmoStatus are virtual so that Harmony's postfixes run; reloads take no time.
using Player;

namespace Gear
{
    public class ArchetypeData
    {
        public string name = "";
    }

    public class BulletWeapon
    {
        public ArchetypeData ArchetypeData = new();
        public PlayerAgent Owner = null!;
        public int ClipSize;
        public int m_clip;

        public PlayerInventory m_inventory => Owner.Inventory;

        public virtual void OnWield()
        {
            m_inventory.Wielded = this;
        }

        public virtual void UpdateAmmoStatus()
        {
        }

        public void TryTriggerReloadAnimationSequence() => m_inventory.DoReload();
    }
}

namespace Player
{
    public class PlayerAgent
    {
        public bool IsLocallyOwned;
        public PlayerInventory Inventory = new();
        public PlayerLocomotion Locomotion = new();
    }

    public class PlayerInventory
    {
        public int Reserve;
        public Gear.BulletWeapon Wielded = null!;

        public void DoReload()
        {
            int taken = Math.Min(Wielded.ClipSize - Wielded.m_clip, Reserve);
            Wielded.m_clip += taken;
            Reserve -= taken;
        }

        public bool CanReloadCurrent() => Wielded.m_clip < Wielded.ClipSize && Reserve > 0;
    }

    public class PlayerLocomotion
    {
        public enum PLOC_State
        {
            Stand,
            Run
        }

        public PLOC_State State;

        public bool IsRunning => State == PLOC_State.Run;

        public void ChangeState(PLOC_State state, bool force) => State = state;
    }
}
