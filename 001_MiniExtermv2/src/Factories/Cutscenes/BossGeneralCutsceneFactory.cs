using System.Collections.Generic;
using MiniExterm_v2.Entities;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Screen;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Components;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Components.Input;
using MiniExterm_v2.Components.Audio;

namespace MiniExterm_v2.Factories.Cutscenes
{
    /// <summary>
    /// The General's entrance before the Living Room's boss level
    /// </summary>
    public class BossGeneralCutsceneFactory
    {
        //How long the scene lasts
        private const int SceneLength = 6000;

        /// <summary>
        /// The scene ends on event 13: the timer raises it after SceneLength (6000 ms) and the
        /// screen-change entity listens for it. Pressing confirm switches to the same screen
        /// earlier.
        /// </summary>
        public static List<Entity> CreateBossGeneralCutScene(GameScreen next)
        {
            List<Entity> tmp = new List<Entity>();

            GraphicsEngine.camera.Reset();

            // Add black bars.
            tmp.Add(CommonEntityFactory.WideScreenBars());

            // The streaks rush past along the bars while the intro plays
            Entity scene = new Entity();
            PositionInformationComponent scenePosition = new PositionInformationComponent();
            scenePosition.Position = new Vector3(960, 1080, 0);
            scene.AddComponent(scenePosition);
            ParticleEmitterFactory.BossGeneralCutSceneSideParticles(scenePosition, 0, SceneLength);
            AudioBackground intro = new AudioBackground(scenePosition, AudioManager.GetCue("BossGeneralIntro"));
            scene.AddComponent(intro);
            // The 13 here must match the event id given to EventScreenChange below, or the scene
            // never leaves on its own.
            EventTimer end = new EventTimer(SceneLength, 13, false);
            scene.AddComponent(end);
            tmp.Add(scene);

            // Add screen change at the end or on OK press.
            Entity skipMessageEntity = new Entity();
            EventScreenChange skipMessageCue = new EventScreenChange(13, next);
            skipMessageEntity.AddComponent(skipMessageCue);
            InRawChangeScreen skipMessageInput = new InRawChangeScreen(InputEngine.Action.MENU_CONFIRM, next);
            skipMessageEntity.AddComponent(skipMessageInput);
            tmp.Add(skipMessageEntity);

            return tmp;
        }
    }
}
