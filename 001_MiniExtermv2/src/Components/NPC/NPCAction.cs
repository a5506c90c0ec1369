/*
 * Lists the states an NPC can be in, from moving and idle to dying and dead.
 */
using System;

namespace MiniExterm_v2.Components.NPC
{
    public enum Action
    {
        NONE,
        MOVING,
        IDLE,
        DYING,
        DEAD,
        DAMAGED, 
        ATTACKING,
        DETECTING,
        SPECIAL,
        CHASING,
    }
}
