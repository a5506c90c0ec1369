using MiniExterm_v2.Factories.Cutscenes;

namespace MiniExterm_v2.Subsystems.Screen
{
    /// <summary>
    /// The cutscene after a zone's boss is beaten; it goes on to the level's results
    /// </summary>
    public class BossDeathCutScene : CutScene
    {
        private ResultsScreen results;

        public BossDeathCutScene(CUTSCENE cutscene, ResultsScreen results)
            : base(cutscene)
        {
            this.results = results;
        }

        public override void LoadContent()
        {
            // base runs first and picks entities from its own switch; the level-complete case then
            // replaces them.
            base.LoadContent();

            // Any other cutscene keeps whatever the base LoadContent built.
            if (cutscene == CUTSCENE.LIVINGROOM_COMPLETE)
                entities = LivingroomCompleteCutsceneFactory.CreateLivingroomCompleteCutScene(results);
        }
    }
}
