using System.Collections.Generic;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Factories;
using MiniExterm_v2.Factories.Cutscenes;

namespace MiniExterm_v2.Subsystems.Screen
{
    /// <summary>
    /// Plays a cutscene; its entities are built when the screen is shown
    /// </summary>
    public class CutScene : GameScreen
    {
        /// <summary>
        /// Protected so subclasses can pick their own cutscenes after the base switch.
        /// </summary>
        protected CUTSCENE cutscene;
        //the screen a cutscene leads into when it is not always the same (the boss's level)
        private GameScreen next;

        /// <summary>
        /// next is only read for the living room boss cutscene; it stays null when not given.
        /// </summary>
        public CutScene(CUTSCENE cutscene, GameScreen next = null)
        {
            this.cutscene = cutscene;
            this.next = next;
        }

        public override void LoadContent()
        {
            base.LoadContent();

            // The default case leaves an empty list, so entities is never null after loading, even
            // for cutscenes not handled here.
            switch (cutscene)
            {
                case CUTSCENE.INTRODUCTION:
                    entities = IntroCutsceneFactory.CutSceneIntroduction();
                    break;
                case CUTSCENE.NEW_GAME:
                    entities = NewGameCutsceneFactory.CreateNewGameCutScene();
                    break;
                case CUTSCENE.LIVINGROOM_BOSS:
                    entities = BossGeneralCutsceneFactory.CreateBossGeneralCutScene(next);
                    break;
                default:
                    entities = new List<Entity>();
                    break;
            }
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
        }
    }
}
