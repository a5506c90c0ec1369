/*
 * Numbers the cutscene trigger ids: ResetCamera is 1 and each later member counts up by one, so
 * Start is 2, Scene6 is 7 and End is 13.
 */
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Components.Triggers;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Components.Input;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Utilities;
using System.Xml.Serialization;
using MiniExterm_v2.Subsystems.Screen;

namespace MiniExterm_v2.Entities
{
    enum CutSceneTriggers
    {
        /// <summary>
        /// Starting at 1 leaves 0, the enum's default, without a name.
        /// </summary>
        ResetCamera = 1,
        Start,
        Scene2,
        Scene3, 
        Scene4, 
        Scene5, 
        Scene6, 
        Scene7, 
        Scene8,
        Scene9,
        Scene10,
        Scene11,
        End,
    }

    /// <summary>Trigger ids of the new game cutscene: the same numbers as CutSceneTriggers</summary>
    enum CUTSCENE_LIST
    {
        SCENE_6 = CutSceneTriggers.Scene6,
        SCENE_7 = CutSceneTriggers.Scene7,
        CUTSCENE_END = CutSceneTriggers.End,
    }
}
