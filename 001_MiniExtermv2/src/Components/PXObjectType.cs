/*
 * Tags objects with their kind, from blocks, doors and walls to NPCs, the player, projectiles and
 * trigger volumes; NONE is first, so it is the default value.
 */
namespace MiniExterm_v2.Components
{
    public enum PXObjectType
    {
        NONE,
        CookieJar,
        PushableBlock,
        CrackedBlock,
        DoorLocked,
        DoorOpen,
        SmallNpc,
        TriggerVolume,
        Player,
        Wall,
        SolidBlock,
        ThrowableBlock,
        PickedUpBlock,
        Projectile,
        BigNpc,
        DetectionTrigger,
        CrackedWall,
    }
}
