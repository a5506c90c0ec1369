using MiniExterm_v2.Entities;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.GameController;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.Physics;
using Microsoft.Xna.Framework.Input;

namespace MiniExterm_v2.Subsystems.Screen
{
    public enum CUTSCENE
    {
        INTRODUCTION,
        LIVINGROOM_BOSS,
        NEW_GAME,
        LIVINGROOM_COMPLETE,
    }
}
