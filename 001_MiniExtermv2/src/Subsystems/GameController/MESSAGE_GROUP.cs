/*
 * Names the groups that GameController registrations and messages are sorted into.
 */
namespace MiniExterm_v2.Subsystems.GameController
{
    public enum MESSAGE_GROUP
    {
        INPUT,
        TRIGGERS,
        PHYSICS,
        EVENTS,
        SYSTEM,
    }
}
