/*
 * Names game items, a key and a heart, with NONE as the default.
 */
namespace MiniExterm_v2.Subsystems.GameController
{
    public enum GameItem
    {
        NONE,
        KEY,
        HEART,
    }
}
