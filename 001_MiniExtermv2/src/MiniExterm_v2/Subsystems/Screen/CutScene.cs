using System.Collections.Generic;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Factories;

namespace MiniExterm_v2.Subsystems.Screen
{
    /// <summary>
    /// Plays a cutscene; its entities are built when the screen is shown
    /// </summary>
    public class CutScene : GameScreen
    {
        protected CUTSCENE cutscene;

        public CutScene(CUTSCENE cutscene)
        {
            this.cutscene = cutscene;
        }

        public override void LoadContent()
        {
            base.LoadContent();

            switch (cutscene)
            {
                case CUTSCENE.INTRODUCTION:
                    entities = IntroCutsceneFactory.CutSceneIntroduction();
                    break;
                case CUTSCENE.NEW_GAME:
                    entities = NewGameCutsceneFactory.CreateNewGameCutScene();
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
