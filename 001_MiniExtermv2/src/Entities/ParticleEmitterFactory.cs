/*
 * Builds the particle effects for menus, cutscenes, gameplay hits and the results screen. Nearly
 * every method follows one recipe. It creates an Entity and an AiParticles component, which takes
 * the spawn area or a linked position, a direction vector, a particle count and flags. It then
 * creates a GxParticles component, which gets a position component, a draw layer, that same
 * AiParticles instance, the same count and textures loaded through ContentLoader. Most methods
 * then pass the entity to ParticleEmitterHandler.AddEmitter. MenuScreenLeaves and
 * WindowDustParticles2 return their entities instead, and WindowDustParticles3 returns bare
 * components.
 */
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Screen;
using System.Collections.Generic;

using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components.Triggers;

namespace MiniExterm_v2.Entities
{
    /// <summary>
    /// Static and without fields, so no state is shared between calls and the methods can be called
    /// in any order. Each call builds brand-new entities and components and calls
    /// ContentLoader.Load again for every texture it lists.
    /// </summary>
    public static class ParticleEmitterFactory
    {
        #region General

        /// <summary>
        /// Starburst particle effect that shoots off in random directions
        /// </summary>
        public static void StarBurst( Vector3 origin )
        {
            // A burst (starburst + custom burst into one)
            Entity burstEntity = new Entity();

            // The spawn box is a 2x2x2 cube centred on origin. For example, origin (100, 200, 0)
            // gives Min (99, 199, -1) and Max (101, 201, 1). PotTrailSpot, PotExplosion,
            // ItemObtained, both fire ball methods and ResultsScreenCookie build the same cube.
            BoundingBox box = new BoundingBox();
            box.Min = origin + new Vector3( -1f, -1f, -1f );
            box.Max = origin + new Vector3( 1f, 1f, 1f );

            // The single-float Vector3 constructor sets X, Y and Z all to 750. The direction is
            // therefore diagonal, and its Z is non-zero, unlike the hand-written directions in the
            // cutscene emitters.
            Vector3 direction = new Vector3( 750f );

            Texture2D[] textures = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Particles/Starburst/small_shine_v1")
            };

            // Declared const so that AiParticles and GxParticles are built from one value. Editing
            // the literal changes both constructors at once.
            const int count = 75;
            // The box overload with five trailing flags. The pattern true, true, true, false,
            // false here is repeated by PotTrailSpot, PotExplosion, ItemObtained, FireBallTrail,
            // FireBallExplosion, ResultsScreenCookie and WallExplosion. The second vector is zero
            // and the floats are 1, 0.5 and 1.
            AiParticles aiParticles = new AiParticles(burstEntity, box, direction, Vector3.Zero, 1f, 0.5f, 1f, count, true, true, true, false, false);
            // Set on the instance after construction. The burst-style emitters set linear to
            // false, while WindowDustParticles, WindowDustParticles2 and LivingroomCompleteScene2
            // set it to true.
            aiParticles.linear = false;
            // The drawing position is set to origin, the same point the spawn cube is centred on.
            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = origin;

            // GxParticles receives the AiParticles instance itself, so the drawing component works
            // from this exact simulation object. It also receives posInfo and the MAIN layer.
            GxParticles gxParticles = new GxParticles(posInfo, GRAPHICS_LAYER.MAIN, aiParticles, count, textures);

            // The components go onto burstEntity, the same entity passed into the AiParticles
            // constructor, so the component and the entity it was built for stay paired.
            burstEntity.AddComponent(aiParticles);
            burstEntity.AddComponent(posInfo);
            burstEntity.AddComponent(gxParticles);

            // Registration is the last step, after all three components are attached. Nothing is
            // returned, so callers keep no handle to the burst.
            ParticleEmitterHandler.AddEmitter(burstEntity);
        }

        #endregion

        #region Main Menu

        /// <summary>
        /// Background leaf effects on main menu screen... pretty much
        /// </summary>
        public static List<Entity> MenuScreenLeaves()
        {
            // Nothing in this method calls AddEmitter. The two leaf entities only take effect
            // through whatever the caller does with the returned list.
            List<Entity> returnList = new List<Entity>();

            // The entity
            Entity leavesEntity = new Entity();
            // The spawn band spans x from -500 to 1000 and y from -500 to 0, 1500 by 500 units.
            // All its y values are zero or below.
            BoundingBox box = new BoundingBox();
            box.Min = new Vector3( -500f, -500f, -1f );
            box.Max = new Vector3( 1000f, 0f, 1f );

            // Both components are positive, so motion along this vector increases X and Y. The X
            // part is the larger (350 against 200).
            Vector3 direction = new Vector3( 350f, 200f, 0f );

            // Particle Components
            Texture2D[] particles = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Particles/MenuScreen/blue_big1"),
                ContentLoader.Load<Texture2D>("Particles/MenuScreen/blue_small1"),
                ContentLoader.Load<Texture2D>("Particles/MenuScreen/leaf_big1"),
                ContentLoader.Load<Texture2D>("Particles/MenuScreen/leaf_small1"),
                ContentLoader.Load<Texture2D>("Particles/MenuScreen/red_big1"),
                ContentLoader.Load<Texture2D>("Particles/MenuScreen/red_small1"),
                ContentLoader.Load<Texture2D>("Particles/Starburst/small_shine_v1")
            };

            // Fifteen particles per copy, so the two entities together are built with thirty.
            const int count = 15;
            // The box overload with only four trailing flags (false, false, false, true). It
            // differs from StarBurst's five-flag call. Most cutscene emitters below use this same
            // four-flag form.
            AiParticles aiParticles = new AiParticles( leavesEntity, box, direction, Vector3.Zero, 8f, 1f, 1f, count, false, false, false, true);
            // IsSystemComponent is set on only a few emitters: both leaf copies, PotTrailSpot,
            // WindowDustParticles2 and LivingroomCompleteScene2.
            aiParticles.IsSystemComponent = true;
            aiParticles.linear = false;

            //Position
            PositionInformationComponent posInfo = new PositionInformationComponent();
            // The drawing position is a fixed point and is not derived from the spawn band above.
            posInfo.Position = new Vector3( 960f, 540f, 0f );

            // The first copy draws on BACK1. The second copy's only real difference is its layer.
            GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );

            leavesEntity.AddComponent( aiParticles );
            leavesEntity.AddComponent( posInfo );
            leavesEntity.AddComponent( gxParticles );

            // Second Copy
            Entity leavesEntity2 = new Entity();
            // Same band as the first copy: x from -500 to 1000, y from -500 to 0.
            BoundingBox box2 = new BoundingBox();
            box2.Min = new Vector3( -500f, -500f, -1f );
            box2.Max = new Vector3( 1000f, 0f, 1f );

            // Identical to the first copy's direction. If one changes without the other, the two
            // layers drift apart.
            Vector3 direction2 = new Vector3( 350f, 200f, 0f );

            // Particle Components
            Texture2D[] particles2 = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Particles/MenuScreen/blue_big1"),
                ContentLoader.Load<Texture2D>("Particles/MenuScreen/blue_small1"),
                ContentLoader.Load<Texture2D>("Particles/MenuScreen/leaf_big1"),
                ContentLoader.Load<Texture2D>("Particles/MenuScreen/leaf_small1"),
                ContentLoader.Load<Texture2D>("Particles/MenuScreen/red_big1"),
                ContentLoader.Load<Texture2D>("Particles/MenuScreen/red_small1"),
                ContentLoader.Load<Texture2D>("Particles/Starburst/small_shine_v1")
            };

            // Kept equal to the first copy's count, and passed to both of this copy's components.
            const int count2 = 15;
            // Same arguments as the first copy, but bound to leavesEntity2 and box2.
            AiParticles aiParticles2 = new AiParticles( leavesEntity2, box2, direction2, Vector3.Zero, 8f, 1f, 1f, count2, false, false, false, true);
            // Marked as a system component, as the first copy is.
            aiParticles2.IsSystemComponent = true;
            aiParticles2.linear = false;

            //Position
            PositionInformationComponent posInfo2 = new PositionInformationComponent();
            // Same fixed drawing position as the first copy.
            posInfo2.Position = new Vector3( 960f, 540f, 0f );

            // FRONT1 instead of BACK1. This is the one setting that separates the two copies.
            GxParticles gxParticles2 = new GxParticles( posInfo2, GRAPHICS_LAYER.FRONT1, aiParticles2, count2, particles2 );

            // Added in the same order as the first copy: AI, position, then graphics.
            leavesEntity2.AddComponent( aiParticles2 );
            leavesEntity2.AddComponent( posInfo2 );
            leavesEntity2.AddComponent( gxParticles2 );

            // The back-layer entity is first in the list and the front-layer entity second.
            returnList.Add(leavesEntity);
            returnList.Add(leavesEntity2);
            return returnList;
        }

        /// <summary>
        /// BG smoke effect on main menu
        /// </summary>
        public static void MenuScreenSmoke()
        {
            // The entity
            Entity smokeEntity = new Entity();
            // A small emission box 20 units wide and 10 tall, from (1380, 790) to (1400, 800).
            BoundingBox box = new BoundingBox();

            box.Min = new Vector3( 1380f, 790f, -1f );
            box.Max = new Vector3( 1400f, 800f, 1f );

            // Its Position is never assigned, so it keeps the component's default. It is handed
            // only to GxParticles and is not added to smokeEntity.
            PositionInformationComponent posInfo = new PositionInformationComponent();

            // Positive X and negative Y, with the Y part about twice as large (170 against 90).
            Vector3 direction = new Vector3( 90f, -170f, 0f );

            // Particle Components
            Texture2D[] particles = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Particles/MenuScreen/smoke_puff_particle")
            };

            // Up to a hundred particles, shared by the AI and graphics components through this
            // constant.
            const int count = 100;
            // The box overload with five flags true, false, false, true, true. The IntroScene5,
            // IntroScene7 and IntroScene9 dust emitters repeat this pattern. The floats here are
            // 1.75, 0.125 and 5.
            AiParticles aiParticles = new AiParticles( smokeEntity, box, direction, Vector3.Zero, 1.75f, 0.125f, 5f, count, true, false, false, true, true );
            // pps is set explicitly on a few emitters: 3 here and on most dust emitters, 10 on the
            // second dust emitter of scenes 5 and 7, and 15 on IntroScene2's second middle block.
            aiParticles.pps = 3;
            // Rotation is turned off for the smoke. The scene 5, 7 and 9 main emitters set it to
            // true instead.
            aiParticles.rotate = false;

            GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.MAIN, aiParticles, count, particles );

            // DeleteOnEvent takes the entity and the number 7. IntroScene5, NewGameScene5 and both
            // NewGameSmokeTrail methods pass the same number.
            DeleteOnEvent delete = new DeleteOnEvent( smokeEntity, 7 );

            // The delete component is attached first, before the AI and graphics components.
            smokeEntity.AddComponent( delete );
            smokeEntity.AddComponent( aiParticles );
            smokeEntity.AddComponent( gxParticles );

            // Registered immediately. The method returns nothing, so the caller cannot reach this
            // entity afterwards.
            ParticleEmitterHandler.AddEmitter( smokeEntity );
        }

        #endregion

        #region Gameplay

        /// <summary>
        /// Unlike the box-based emitters, this method takes the caller's position component and
        /// timing values and passes them straight into AiParticles.
        /// </summary>
        public static void AsteroidTrail( PositionInformationComponent posInfo, double startTime, double duration )
        {
            // A fresh entity per call. Calling this method twice creates two independent trails.
            Entity smokeEntity = new Entity();

            // A small direction vector (-1, -1.5, 0), much shorter than the hundreds-of-units
            // vectors used elsewhere.
            Vector3 dir = new Vector3( -1f, -1.5f, 0f );
            // Used as the emit size in the position-linked overload: 20 by 20 with no depth.
            Vector3 emitSize = new Vector3( 20f, 20f, 0f );

            // Shifts emission 82 units in negative Y relative to the linked position.
            Vector3 offset = new Vector3( 0f, -82f, 0f );


            // Particle Components
            Texture2D[] particles = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Particles/Asteroid/particle1"),
                ContentLoader.Load<Texture2D>("Particles/Asteroid/particle2"),
                ContentLoader.Load<Texture2D>("Particles/Asteroid/particle3"),
                ContentLoader.Load<Texture2D>("Particles/Asteroid/particle4")
            };

            // Ninety particles, shared by both components.
            const int count = 90;
            // The position-linked overload. Its arguments are entity, position component, emit
            // size, offset, start time, duration, direction, a second vector, three floats (here
            // 1, 3 and 1), the count and four flags (false, false, false, true).
            AiParticles aiPartices = new AiParticles( smokeEntity, posInfo
                                                                 , emitSize
                                                                 , offset
                                                                 , startTime
                                                                 , duration
                                                                 , dir
                                                                 , Vector3.Zero
                                                                 , 1f
                                                                 , 3f
                                                                 , 1f
                                                                 , count
                                                                 , false
                                                                 , false
                                                                 , false
                                                                 , true );

            // The caller's position component also drives the drawing, on FRONT1.
            GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.FRONT1, aiPartices, count, particles );

            smokeEntity.AddComponent( aiPartices );
            // The caller's posInfo is added to this entity as well, alongside the AI and graphics
            // components.
            smokeEntity.AddComponent( posInfo );
            smokeEntity.AddComponent( gxParticles );

            // The trail is registered here, so callers only supply the position and timing.
            ParticleEmitterHandler.AddEmitter( smokeEntity );
        }

        #endregion

        #region Cut Scenes

        /// <summary>
        /// Intro scene 2/13
        /// </summary>
        public static void IntroScene2()
        {
            // Top left
            {
                // Each braced block scopes its own locals, which lets every block reuse the same
                // variable names for a separate entity.
                Entity titleScreenEntity = new Entity();
                BoundingBox box = new BoundingBox();
                // A 600 by 350 box from (1920, 400) to (2520, 750). Its minimum X equals the
                // largest X of IntroScene6's box.
                box.Min = new Vector3( 1920f, 400f, -1f );
                box.Max = new Vector3( 2520f, 750f, 1f );

                // Position left at its default. It is only passed to GxParticles.
                PositionInformationComponent posInfo = new PositionInformationComponent();

                // The ratio 2400 : 1500 is 1.6 : 1. Left 1 and Right 1 keep it at half the size,
                // and the middle blocks keep nearly the same ratio (400 / 247.5 is about 1.62).
                Vector3 direction = new Vector3( -2400f, -1500f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene2/particle1")
                };

                // 150 particles for this block and for Bottom left. The others use 60 or 120.
                const int count = 150;
                // Four-flag box overload with floats 1.5, 1 and 1. Bottom left differs only in its
                // second float (1.5).
                AiParticles aiParticles = new AiParticles( titleScreenEntity, box, direction, Vector3.Zero, 1.5f, 1f, 1f, count, false, false, false, true );
                // Rotation is disabled in every block of this scene.
                aiParticles.rotate = false;

                // Every block in this scene draws on BACK1.
                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );

                // Every block here uses DeleteOnEvent with 4.
                DeleteOnEvent delete = new DeleteOnEvent( titleScreenEntity, 4 );

                titleScreenEntity.AddComponent( delete );
                titleScreenEntity.AddComponent( aiParticles );
                titleScreenEntity.AddComponent( gxParticles );

                // Each block registers its own entity, so this scene adds six emitters.
                ParticleEmitterHandler.AddEmitter( titleScreenEntity );
            }
            // Bottom left
            {
                Entity titleScreenEntity = new Entity();
                BoundingBox box = new BoundingBox();
                // An 800 by 500 box from (0, 850) to (800, 1350). Its X starts at 0, unlike Top
                // left's 1920.
                box.Min = new Vector3( 0, 850f, -1f );
                box.Max = new Vector3( 800f, 1350f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // Same direction as Top left.
                Vector3 direction = new Vector3( -2400f, -1500f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene2/particle1")
                };

                const int count = 150;
                // Identical to Top left's call except for the second float, 1.5 instead of 1.
                AiParticles aiParticles = new AiParticles( titleScreenEntity, box, direction, Vector3.Zero, 1.5f, 1.5f, 1f, count, false, false, false, true );
                aiParticles.rotate = false;

                // BACK1 again, matching the rest of the scene.
                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );

                DeleteOnEvent delete = new DeleteOnEvent( titleScreenEntity, 4 );

                titleScreenEntity.AddComponent( delete );
                titleScreenEntity.AddComponent( aiParticles );
                titleScreenEntity.AddComponent( gxParticles );

                // Second of six registrations.
                ParticleEmitterHandler.AddEmitter( titleScreenEntity );
            }

            // Left 1
            {
                Entity titleScreenEntity = new Entity();
                BoundingBox box = new BoundingBox();
                // A 400 by 300 box from (1000, 850) to (1400, 1150).
                box.Min = new Vector3( 1000, 850f, -1f );
                box.Max = new Vector3( 1400f, 1150f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // Exactly half of the first two blocks' direction: 2400 / 2 = 1200 and 1500 / 2 =
                // 750.
                Vector3 direction = new Vector3( -1200f, -750f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene2/particle2_v2")
                };

                // Sixty particles, the same as Right 1 and Middle 1.
                const int count = 60;
                AiParticles aiParticles = new AiParticles( titleScreenEntity, box, direction, Vector3.Zero, 1.5f, 1.5f, 1f, count, false, false, false, true );
                aiParticles.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );
                // Alpha is set only here and on Right 1, both to 0.5. The other blocks keep
                // GxParticles' default.
                gxParticles.Alpha = 0.5f;

                DeleteOnEvent delete = new DeleteOnEvent( titleScreenEntity, 4 );

                titleScreenEntity.AddComponent( delete );
                titleScreenEntity.AddComponent( aiParticles );
                titleScreenEntity.AddComponent( gxParticles );

                // Third registration.
                ParticleEmitterHandler.AddEmitter( titleScreenEntity );
            }

            // Right 1
            {
                Entity titleScreenEntity = new Entity();
                BoundingBox box = new BoundingBox();
                // A 370 by 300 box from (2100, 900) to (2470, 1200).
                box.Min = new Vector3( 2100f, 900f, -1f );
                box.Max = new Vector3( 2470f, 1200f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // Same half-size direction as Left 1.
                Vector3 direction = new Vector3( -1200f, -750f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene2/particle2_v2")
                };

                const int count = 60;
                // Second float is 1, which matches Top left rather than Left 1.
                AiParticles aiParticles = new AiParticles( titleScreenEntity, box, direction, Vector3.Zero, 1.5f, 1f, 1f, count, false, false, false, true );
                aiParticles.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );
                // Half alpha, paired with Left 1.
                gxParticles.Alpha = 0.5f;

                DeleteOnEvent delete = new DeleteOnEvent( titleScreenEntity, 4 );

                titleScreenEntity.AddComponent( delete );
                titleScreenEntity.AddComponent( aiParticles );
                titleScreenEntity.AddComponent( gxParticles );

                // Fourth registration.
                ParticleEmitterHandler.AddEmitter( titleScreenEntity );
            }

            // Middle 1
            {
                Entity titleScreenEntity = new Entity();
                BoundingBox box = new BoundingBox();
                // The same 300 by 300 box as Middle 2, so the two middle emitters spawn over one
                // area.
                box.Min = new Vector3( 1650f, 900f, -1f );
                box.Max = new Vector3( 1950f, 1200f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // Middle 2's direction is exactly half of this one: 400 / 2 = 200 and 247.5 / 2 =
                // 123.75.
                Vector3 direction = new Vector3( -400f, -247.5f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene2/particle3_v2")
                };

                const int count = 60;
                // First float 3.5. Middle 2 doubles it to 7.
                AiParticles aiParticles = new AiParticles( titleScreenEntity, box, direction, Vector3.Zero, 3.5f, 1f, 1f, count, false, false, false, true );
                aiParticles.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );

                DeleteOnEvent delete = new DeleteOnEvent( titleScreenEntity, 4 );

                titleScreenEntity.AddComponent( delete );
                titleScreenEntity.AddComponent( aiParticles );
                titleScreenEntity.AddComponent( gxParticles );

                // Fifth registration.
                ParticleEmitterHandler.AddEmitter( titleScreenEntity );
            }

            // Middle 2
            {
                Entity titleScreenEntity = new Entity();
                BoundingBox box = new BoundingBox();
                box.Min = new Vector3( 1650f, 900f, -1f );
                box.Max = new Vector3( 1950f, 1200f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // Half of Middle 1's vector, so these particles move along the same line at half
                // the magnitude.
                Vector3 direction = new Vector3( -200f, -123.75f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene2/particle4_v2")
                };

                // 120 particles, twice Middle 1's 60.
                const int count = 120;
                // First float 7, twice Middle 1's 3.5.
                AiParticles aiParticles = new AiParticles( titleScreenEntity, box, direction, Vector3.Zero, 7f, 1f, 1f, count, false, false, false, true );
                // pps is set to 15 only here in this scene. The other blocks keep the default.
                aiParticles.pps = 15;
                aiParticles.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );

                DeleteOnEvent delete = new DeleteOnEvent( titleScreenEntity, 4 );

                titleScreenEntity.AddComponent( delete );
                titleScreenEntity.AddComponent( aiParticles );
                titleScreenEntity.AddComponent( gxParticles );

                // Last of the six registrations.
                ParticleEmitterHandler.AddEmitter( titleScreenEntity );
            }
        }

        /// <summary>
        /// Intro scene 3/13
        /// </summary>
        public static void IntroScene3()
        {
            // Left
            {
                // One entity holds two AI/graphics pairs, one for each box below.
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // Two 600 by 2000 boxes: x 0 to 600 and x 1320 to 1920, both spanning y 900 to
                // 2900.
                box.Min = new Vector3( 0, 900f, -1f );
                box.Max = new Vector3( 600f, 2900f, 1f );

                BoundingBox box2 = new BoundingBox();
                box2.Min = new Vector3( 1320, 900f, -1f );
                box2.Max = new Vector3( 1920f, 2900f, 1f );

                // Shared by both GxParticles of this entity.
                PositionInformationComponent posInfo = new PositionInformationComponent();

                // Straight along negative Y. The four blocks halve this value in turn: 2400, 1200,
                // 600, 300.
                Vector3 direction = new Vector3( 0f, -2400f, 0f );
                Vector3 direction2 = new Vector3( 0f, -2400f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene3/particle1")
                };

                // 250 per pair, so this entity is built with 500 across its two AI components.
                const int count = 250;
                // The third float is 1.5 in every block of this scene. The first float varies by
                // block.
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 1f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                // Same settings as the first pair. Only the box differs.
                AiParticles aiParticles2 = new AiParticles( entity, box2, direction2, Vector3.Zero, 1f, 1f, 1.5f, count, false, false, false, true );
                aiParticles2.rotate = false;

                // Both graphics components use the same posInfo and the same texture array.
                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );
                GxParticles gxParticles2 = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles2, count, particles );

                // Every block of this scene uses DeleteOnEvent with 5.
                DeleteOnEvent delete = new DeleteOnEvent( entity, 5 );

                // Each AI component is added just before its own graphics component.
                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );
                entity.AddComponent( aiParticles2 );
                entity.AddComponent( gxParticles2 );

                // Each block registers its own entity, so this scene adds four emitters.
                ParticleEmitterHandler.AddEmitter( entity );
            }

            // Middle
            {
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // Two adjacent boxes, x 600 to 960 and x 960 to 1260, meeting at x = 960 and
                // spanning y 900 to 1600.
                box.Min = new Vector3( 600, 900f, -1f );
                box.Max = new Vector3( 960f, 1600f, 1f );

                BoundingBox box2 = new BoundingBox();
                box2.Min = new Vector3( 960, 900f, -1f );
                box2.Max = new Vector3( 1260f, 1600f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // Half the speed vector of the first block.
                Vector3 direction = new Vector3( 0f, -1200f, 0f );
                Vector3 direction2 = new Vector3( 0f, -1200f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene3/particle2")
                };

                // Forty per pair, 80 for this entity.
                const int count = 40;
                // First float 1.5. The first block uses 1.
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 1.5f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                AiParticles aiParticles2 = new AiParticles( entity, box2, direction2, Vector3.Zero, 1.5f, 1f, 1.5f, count, false, false, false, true );
                aiParticles2.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );
                // Second graphics component, sharing posInfo and textures with the first.
                GxParticles gxParticles2 = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles2, count, particles );

                DeleteOnEvent delete = new DeleteOnEvent( entity, 5 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );
                entity.AddComponent( aiParticles2 );
                entity.AddComponent( gxParticles2 );

                // Second registration of this scene.
                ParticleEmitterHandler.AddEmitter( entity );
            }

            // Middle & left
            {
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // Narrower adjacent boxes: x 700 to 960 and x 960 to 1160, y 900 to 1400.
                box.Min = new Vector3( 700, 900f, -1f );
                box.Max = new Vector3( 960f, 1400f, 1f );

                BoundingBox box2 = new BoundingBox();
                box2.Min = new Vector3( 960, 900f, -1f );
                box2.Max = new Vector3( 1160f, 1400f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // Half the previous block's vector again.
                Vector3 direction = new Vector3( 0f, -600f, 0f );
                Vector3 direction2 = new Vector3( 0f, -600f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene3/particle3")
                };

                // Forty per pair.
                const int count = 40;
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 1.5f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                AiParticles aiParticles2 = new AiParticles( entity, box2, direction2, Vector3.Zero, 1.5f, 1f, 1.5f, count, false, false, false, true );
                aiParticles2.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );
                // Shares posInfo and textures, as in the other blocks.
                GxParticles gxParticles2 = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles2, count, particles );

                DeleteOnEvent delete = new DeleteOnEvent( entity, 5 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );
                entity.AddComponent( aiParticles2 );
                entity.AddComponent( gxParticles2 );

                // Third registration.
                ParticleEmitterHandler.AddEmitter( entity );
            }

            // middle-right most
            {
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // A single 200 by 1100 box from (800, 900) to (1000, 2000).
                box.Min = new Vector3( 800, 900f, -1f );
                box.Max = new Vector3( 1000f, 2000f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // The smallest magnitude in this scene, half of the previous 600.
                Vector3 direction = new Vector3( 0f, -300f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene3/particle4")
                };

                // 120 particles with one AI component, so more than either pair of the two middle
                // blocks.
                const int count = 120;
                // First float 2, the largest in this scene.
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 2f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );

                DeleteOnEvent delete = new DeleteOnEvent( entity, 5 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );

                // Fourth and last registration.
                ParticleEmitterHandler.AddEmitter( entity );
            }
        }

        /// <summary>
        /// Intro scene 5/13
        /// </summary>
        public static void IntroScene5()
        {
            // Three separate entities: the main emitter and two dust emitters, each registered on
            // its own.
            Entity titleScreenEntity = new Entity();
            BoundingBox box = new BoundingBox();
            // A 517 by 200 box from (730, 428) to (1247, 628). IntroScene7 reuses exactly this
            // box.
            box.Min = new Vector3( 730f, 428f, -1f );
            box.Max = new Vector3( 1247f, 628f, 1f );

            // Left at its default position and passed only to GxParticles.
            PositionInformationComponent posInfo = new PositionInformationComponent();

            // Positive X and negative Y. IntroScene9 flips the sign of X.
            Vector3 direction = new Vector3( 100f, -150f, 0f );

            // Particle Components
            Texture2D[] particles = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene5/particle_big"),
                ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene5/particle_small")
            };

            // Eighty particles. IntroScene6 uses four times as many (320).
            const int count = 80;
            // Five-flag box overload with true, false, false, true, false and floats 1, 1 and 5.
            AiParticles aiParticles = new AiParticles( titleScreenEntity, box, direction, Vector3.Zero, 1f, 1f, 5f, count, true, false, false, true, false );
            // Rotation is switched on here, while both dust emitters below switch it off.
            aiParticles.rotate = true;

            // FRONT2, while both dust emitters below draw on MAIN.
            GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.FRONT2, aiParticles, count, particles );

            // All three emitters of this scene use DeleteOnEvent with 7.
            DeleteOnEvent delete = new DeleteOnEvent( titleScreenEntity, 7 );

            titleScreenEntity.AddComponent( delete );
            titleScreenEntity.AddComponent( aiParticles );
            titleScreenEntity.AddComponent( gxParticles );

            ParticleEmitterHandler.AddEmitter( titleScreenEntity );

            // DUST
            Entity titleScreenEntity2 = new Entity();
            // A 20 by 10 box from (530, 540) to (550, 550), the same size as MenuScreenSmoke's
            // box.
            BoundingBox box2 = new BoundingBox();
            box2.Min = new Vector3( 530f, 540f, -1f );
            box2.Max = new Vector3( 550f, 550f, 1f );

            PositionInformationComponent posInfo2 = new PositionInformationComponent();

            // A smaller X component than the main emitter (50 against 100) with the same Y.
            Vector3 direction2 = new Vector3( 50f, -150f, 0f );

            // Particle Components
            Texture2D[] particles2 = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/smoke_puff_particle")
            };

            // Eighty particles, the same as the main emitter.
            const int count2 = 80;
            // Same five-flag pattern as MenuScreenSmoke. The first float is 1 instead of 1.75.
            AiParticles aiParticles2 = new AiParticles( titleScreenEntity2, box2, direction2, Vector3.Zero, 1f, 0.125f, 5f, count2, true, false, false, true, true );
            // Same rate value as MenuScreenSmoke.
            aiParticles2.pps = 3;
            aiParticles2.rotate = false;

            // Drawn on MAIN.
            GxParticles gxParticles2 = new GxParticles( posInfo2, GRAPHICS_LAYER.MAIN, aiParticles2, count2, particles2 );

            DeleteOnEvent delete2 = new DeleteOnEvent( titleScreenEntity2, 7 );

            titleScreenEntity2.AddComponent( delete2 );
            titleScreenEntity2.AddComponent( aiParticles2 );
            titleScreenEntity2.AddComponent( gxParticles2 );

            // Second of three registrations.
            ParticleEmitterHandler.AddEmitter( titleScreenEntity2 );

            // DUST 2
            Entity titleScreenEntity3 = new Entity();
            BoundingBox box3 = new BoundingBox();
            // A 75 by 10 box from (1100, 540) to (1175, 550), wider than the first dust box.
            box3.Min = new Vector3( 1100f, 540f, -1f );
            box3.Max = new Vector3( 1175f, 550f, 1f );

            PositionInformationComponent posInfo3 = new PositionInformationComponent();

            Vector3 direction3 = new Vector3( 50f, -150f, 0f );

            // Particle Components
            Texture2D[] particles3 = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/smoke_puff_particle")
            };

            const int count3 = 80;
            // Same arguments as the first dust emitter except for the entity and box.
            AiParticles aiParticles3 = new AiParticles( titleScreenEntity3, box3, direction3, Vector3.Zero, 1f, 0.125f, 5f, count3, true, false, false, true, true );
            // pps 10, where the first dust emitter uses 3. This is the only setting besides the
            // box that separates the two.
            aiParticles3.pps = 10;
            aiParticles3.rotate = false;

            GxParticles gxParticles3 = new GxParticles( posInfo3, GRAPHICS_LAYER.MAIN, aiParticles3, count3, particles3 );

            DeleteOnEvent delete3 = new DeleteOnEvent( titleScreenEntity3, 7 );

            titleScreenEntity3.AddComponent( delete3 );
            titleScreenEntity3.AddComponent( aiParticles3 );
            titleScreenEntity3.AddComponent( gxParticles3 );

            // Third registration.
            ParticleEmitterHandler.AddEmitter( titleScreenEntity3 );
        }

        /// <summary>
        /// Intro scene 6/13
        /// </summary>
        public static void IntroScene6()
        {
            Entity titleScreenEntity = new Entity();
            BoundingBox box = new BoundingBox();
            // A 1920 by 200 box from (0, 528) to (1920, 728). It is far wider than scene 5's box.
            box.Min = new Vector3( 0f, 528f, -1f );
            box.Max = new Vector3( 1920f, 728f, 1f );

            PositionInformationComponent posInfo = new PositionInformationComponent();

            // Same direction as scene 5's main emitter.
            Vector3 direction = new Vector3( 100f, -150f, 0f );

            // Particle Components
            Texture2D[] particles = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene5/particle_big"),
                ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene5/particle_small")
            };

            // Four times scene 5's 80 (4 x 80 = 320).
            const int count = 320;
            // Same five-flag pattern as scene 5. The second float drops from 1 to 0.5.
            AiParticles aiParticles = new AiParticles( titleScreenEntity, box, direction, Vector3.Zero, 1f, 0.5f, 5f, count, true, false, false, true, false );
            aiParticles.rotate = true;

            // MAIN instead of scene 5's FRONT2.
            GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.MAIN, aiParticles, count, particles );
            
            // DeleteOnEvent with 8, used only in this scene.
            DeleteOnEvent delete = new DeleteOnEvent( titleScreenEntity, 8 );

            titleScreenEntity.AddComponent( delete );
            titleScreenEntity.AddComponent( aiParticles );
            titleScreenEntity.AddComponent( gxParticles );

            // The only registration in this scene.
            ParticleEmitterHandler.AddEmitter( titleScreenEntity );
        }

        /// <summary>
        /// Intro scene 7/13
        /// </summary>
        public static void IntroScene7()
        {
            // Same main emitter settings as scene 5, but each component is added right after it is
            // created, and the delete number is 9.
            Entity titleScreenEntity = new Entity();
            BoundingBox box = new BoundingBox();
            box.Min = new Vector3( 730f, 428f, -1f );
            box.Max = new Vector3( 1247f, 628f, 1f );

            PositionInformationComponent posInfo = new PositionInformationComponent();
            // posInfo is added to this entity, which scene 5 does not do.
            titleScreenEntity.AddComponent( posInfo );

            Vector3 direction = new Vector3( 100f, -150f, 0f );

            // Particle Components
            Texture2D[] particles = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene5/particle_big"),
                ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene5/particle_small")
            };

            const int count = 80;
            // The same call as scene 5's main emitter.
            AiParticles aiParticles = new AiParticles( titleScreenEntity, box, direction, Vector3.Zero, 1f, 1f, 5f, count, true, false, false, true, false );
            aiParticles.rotate = true;
            // Attached immediately after creation. Adding before or after setting rotate works on
            // the same instance.
            titleScreenEntity.AddComponent( aiParticles );

            GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.FRONT2, aiParticles, count, particles );
            titleScreenEntity.AddComponent( gxParticles );

            // All three emitters of this scene use DeleteOnEvent with 9.
            DeleteOnEvent delete = new DeleteOnEvent( titleScreenEntity, 9 );
            titleScreenEntity.AddComponent( delete );

            // First of three registrations.
            ParticleEmitterHandler.AddEmitter( titleScreenEntity );

            // DUST
            Entity titleScreenEntity2 = new Entity();
            BoundingBox box2 = new BoundingBox();
            // The same 20 by 10 box as scene 5's first dust emitter.
            box2.Min = new Vector3( 530f, 540f, -1f );
            box2.Max = new Vector3( 550f, 550f, 1f );

            PositionInformationComponent posInfo2 = new PositionInformationComponent();
            // Added to this entity, unlike scene 5's dust position components.
            titleScreenEntity2.AddComponent( posInfo2 );

            Vector3 direction2 = new Vector3( 50f, -150f, 0f );

            // Particle Components
            Texture2D[] particles2 = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/smoke_puff_particle")
            };

            const int count2 = 80;
            // Same arguments as scene 5's first dust emitter.
            AiParticles aiParticles2 = new AiParticles( titleScreenEntity2, box2, direction2, Vector3.Zero, 1f, 0.125f, 5f, count2, true, false, false, true, true );
            // Same rate value as the matching scene 5 emitter.
            aiParticles2.pps = 3;
            aiParticles2.rotate = false;
            titleScreenEntity2.AddComponent( aiParticles2 );

            GxParticles gxParticles2 = new GxParticles( posInfo2, GRAPHICS_LAYER.MAIN, aiParticles2, count2, particles2 );
            titleScreenEntity2.AddComponent( gxParticles2 );

            // Uses 9, matching the other two emitters of this scene.
            DeleteOnEvent delete2 = new DeleteOnEvent( titleScreenEntity2, 9 );
            titleScreenEntity2.AddComponent( delete2 );

            ParticleEmitterHandler.AddEmitter( titleScreenEntity2 );

            // DUST 2
            Entity titleScreenEntity3 = new Entity();
            // This block returns to the pattern of creating everything and adding at the end, and
            // it does not add posInfo3 to the entity.
            BoundingBox box3 = new BoundingBox();
            box3.Min = new Vector3( 1100f, 540f, -1f );
            box3.Max = new Vector3( 1175f, 550f, 1f );

            PositionInformationComponent posInfo3 = new PositionInformationComponent();

            Vector3 direction3 = new Vector3( 50f, -150f, 0f );

            // Particle Components
            Texture2D[] particles3 = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/smoke_puff_particle")
            };

            const int count3 = 80;
            AiParticles aiParticles3 = new AiParticles( titleScreenEntity3, box3, direction3, Vector3.Zero, 1f, 0.125f, 5f, count3, true, false, false, true, true );
            // pps 10, matching scene 5's second dust emitter.
            aiParticles3.pps = 10;
            aiParticles3.rotate = false;

            GxParticles gxParticles3 = new GxParticles( posInfo3, GRAPHICS_LAYER.MAIN, aiParticles3, count3, particles3 );

            // Delete number 9, as in the rest of this scene.
            DeleteOnEvent delete3 = new DeleteOnEvent( titleScreenEntity3, 9 );

            titleScreenEntity3.AddComponent( delete3 );
            titleScreenEntity3.AddComponent( aiParticles3 );
            titleScreenEntity3.AddComponent( gxParticles3 );

            // Third registration.
            ParticleEmitterHandler.AddEmitter( titleScreenEntity3 );
        }
        /// <summary>
        /// Creates a particle trail for flower pot
        /// </summary>
        public static void PotTrailSpot(Vector3 origin)
        {
            // One new entity per call, built around origin.
            Entity leavesEntity = new Entity();
            BoundingBox box = new BoundingBox();
            // A 2x2x2 cube around origin, the same as StarBurst's.
            box.Min = origin + new Vector3(-1f, -1f, -1f);
            box.Max = origin + new Vector3(1f, 1f, 1f);

            // All three components are 100, a much smaller vector than the 750 of the explosion
            // emitters.
            Vector3 direction = new Vector3(100f);

            Texture2D[] textures = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Particles/FlowerPot/blue_petal_v1"),
                ContentLoader.Load<Texture2D>("Particles/FlowerPot/large_leaf_v1"),
                ContentLoader.Load<Texture2D>("Particles/FlowerPot/red_petal_v1"),
                ContentLoader.Load<Texture2D>("Particles/FlowerPot/small_leaf_v1"),
            };

            // One particle per emitter. Each call still creates a whole entity with three
            // components.
            int count = 1;
            // The second vector is (0, 100, 0) here, non-zero unlike most callers. The floats are
            // 1.5, 1 and 1.
            AiParticles aiParticles = new AiParticles(leavesEntity, box, direction, new Vector3(0f, 100f, 0f),  1.5f, 1f, 1f, count, true, true, true, false, false);
            // Marked as a system component, as the menu leaves are.
            aiParticles.IsSystemComponent = true;
            aiParticles.linear = false;
            PositionInformationComponent posInfo = new PositionInformationComponent();
            // The drawing position is 200 above origin on Y. For origin (50, 300, 0) it becomes
            // (50, 500, 0).
            posInfo.Position = origin + new Vector3(0f, 200, 0f);

            GxParticles gxParticles = new GxParticles(posInfo, GRAPHICS_LAYER.FRONT1, aiParticles, count, textures);
            // A draw offset of -200 on Y. It pairs with the +200 added to the position above, so
            // these two numbers belong together.
            gxParticles.Offset = new Vector2(0f, -200f);

            leavesEntity.AddComponent(aiParticles);
            leavesEntity.AddComponent(posInfo);
            leavesEntity.AddComponent(gxParticles);

            // Registered immediately. Nothing is returned.
            ParticleEmitterHandler.AddEmitter(leavesEntity);
        }

        /// <summary>
        /// Same recipe as StarBurst with petal, leaf and pot-piece textures drawn on FRONT1.
        /// </summary>
        public static void PotExplosion(Vector3 origin)
        {
            // A new entity per call.
            Entity leavesEntity = new Entity();
            BoundingBox box = new BoundingBox();
            // A 2x2x2 cube around origin.
            box.Min = origin + new Vector3(-1f, -1f, -1f);
            box.Max = origin + new Vector3(1f, 1f, 1f);

            // 750 on every axis, the same as StarBurst and ItemObtained.
            Vector3 direction = new Vector3(750f);

            Texture2D[] textures = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Particles/FlowerPot/blue_petal_v1"),
                ContentLoader.Load<Texture2D>("Particles/FlowerPot/large_leaf_v1"),
                ContentLoader.Load<Texture2D>("Particles/FlowerPot/red_petal_v1"),
                ContentLoader.Load<Texture2D>("Particles/FlowerPot/small_leaf_v1"),
                ContentLoader.Load<Texture2D>("Particles/FlowerPot/large_potpiece_v1"),
                ContentLoader.Load<Texture2D>("Particles/FlowerPot/small_potpiece_v1")
            };

            // Fifty particles, shared by both components.
            int count = 50;
            // The second float is 2. StarBurst uses 0.5 and ItemObtained 0.75.
            AiParticles aiParticles = new AiParticles(leavesEntity, box, direction, new Vector3(0f,0f,0f), 1f, 2f, 1f, count, true, true, true, false, false);
            // Linear mode off, as in the other burst emitters.
            aiParticles.linear = false;
            PositionInformationComponent posInfo = new PositionInformationComponent();
            // Drawn at origin itself.
            posInfo.Position = origin;

            // FRONT1, while StarBurst draws on MAIN.
            GxParticles gxParticles = new GxParticles(posInfo, GRAPHICS_LAYER.FRONT1, aiParticles, count, textures);

            leavesEntity.AddComponent(aiParticles);
            leavesEntity.AddComponent(posInfo);
            leavesEntity.AddComponent(gxParticles);

            // Registered immediately.
            ParticleEmitterHandler.AddEmitter(leavesEntity);
        }

        /// <summary>
        /// A StarBurst-style burst with four times the particles, drawn on OVERLAY1.
        /// </summary>
        public static void ItemObtained(Vector3 origin)
        {
            // A new entity per call.
            Entity leavesEntity = new Entity();
            BoundingBox box = new BoundingBox();
            // A 2x2x2 cube around origin.
            box.Min = origin + new Vector3(-1f, -1f, -1f);
            box.Max = origin + new Vector3(1f, 1f, 1f);

            // 750 on every axis.
            Vector3 direction = new Vector3(750f);

            Texture2D[] textures = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Particles/Starburst/small_shine_v1")
            };

            // 200 particles against StarBurst's 75, with the same single texture.
            int count = 200;
            // Created before AiParticles here. That order is harmless because the AiParticles
            // constructor does not receive posInfo.
            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = origin;
            // Floats 1, 0.75 and 1, and the same flag pattern as StarBurst.
            AiParticles aiParticles = new AiParticles(leavesEntity, box, direction, Vector3.Zero, 1f, 0.75f, 1f, count, true, true, true, false, false);
            aiParticles.linear = false;

            // OVERLAY1 is used only here.
            GxParticles gxParticles = new GxParticles(posInfo, GRAPHICS_LAYER.OVERLAY1, aiParticles, count, textures);

            leavesEntity.AddComponent(aiParticles);
            leavesEntity.AddComponent(posInfo);
            leavesEntity.AddComponent(gxParticles);

            // Registered immediately.
            ParticleEmitterHandler.AddEmitter(leavesEntity);
        }
        /// <summary>
        /// Intro scene 9/13
        /// </summary>
        public static void IntroScene9()
        {
            // Two entities: a main emitter and one dust emitter.
            Entity titleScreenEntity = new Entity();
            BoundingBox box = new BoundingBox();
            // A 500 by 200 box from (0, 628) to (500, 828).
            box.Min = new Vector3( 0f, 628f, -1f );
            box.Max = new Vector3( 500f, 828f, 1f );

            PositionInformationComponent posInfo = new PositionInformationComponent();
            // Added to the entity, as in IntroScene7.
            titleScreenEntity.AddComponent( posInfo );

            // Negative X, the mirror of scene 5 and 7's +100, with the same Y.
            Vector3 direction = new Vector3( -100f, -150f, 0f );

            // Particle Components
            Texture2D[] particles = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene5/particle_big"),
                ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene5/particle_small")
            };

            // Eighty particles.
            const int count = 80;
            // Same call shape and values as the scene 5 and 7 main emitters.
            AiParticles aiParticles = new AiParticles( titleScreenEntity, box, direction, Vector3.Zero, 1f, 1f, 5f, count, true, false, false, true, false );
            aiParticles.rotate = true;
            titleScreenEntity.AddComponent( aiParticles );

            // FRONT2, as in scenes 5 and 7.
            GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.FRONT2, aiParticles, count, particles );
            titleScreenEntity.AddComponent( gxParticles );

            // Both emitters in this scene use DeleteOnEvent with 11.
            DeleteOnEvent delete = new DeleteOnEvent( titleScreenEntity, 11 );
            titleScreenEntity.AddComponent( delete );

            // First of two registrations.
            ParticleEmitterHandler.AddEmitter( titleScreenEntity );

            // DUST
            Entity titleScreenEntity2 = new Entity();
            BoundingBox box2 = new BoundingBox();
            // A 20 by 10 box from (330, 540) to (350, 550).
            box2.Min = new Vector3( 330f, 540f, -1f );
            box2.Max = new Vector3( 350f, 550f, 1f );

            PositionInformationComponent posInfo2 = new PositionInformationComponent();
            titleScreenEntity2.AddComponent( posInfo2 );

            // The same vector as the main emitter of this scene.
            Vector3 direction2 = new Vector3( -100f, -150f, 0f );

            // Particle Components
            Texture2D[] particles2 = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene7/smoke_puff_particle")
            };

            const int count2 = 80;
            // Floats 1.25 and 0.05 replace the 1 and 0.125 used by earlier dust emitters. The
            // flags are unchanged.
            AiParticles aiParticles2 = new AiParticles( titleScreenEntity2, box2, direction2, Vector3.Zero, 1.25f, 0.05f, 5f, count2, true, false, false, true, true );
            // Rate value 3, as on the first dust emitter of scenes 5 and 7.
            aiParticles2.pps = 3;
            aiParticles2.rotate = false;
            titleScreenEntity2.AddComponent( aiParticles2 );

            GxParticles gxParticles2 = new GxParticles( posInfo2, GRAPHICS_LAYER.MAIN, aiParticles2, count2, particles2 );
            titleScreenEntity2.AddComponent( gxParticles2 );

            // Delete number 11, matching the main emitter.
            DeleteOnEvent delete2 = new DeleteOnEvent( titleScreenEntity2, 11 );
            titleScreenEntity2.AddComponent( delete2 );

            // Second registration.
            ParticleEmitterHandler.AddEmitter( titleScreenEntity2 );
        }

        /// <summary>
        /// Intro scene 10/13
        /// </summary>
        public static void IntroScene10()
        {
            // Top Left
            {
                // The first of four entities. Each has one or two spawn bands to the left of x =
                // 0.
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // Two 600 by 100 bands at x -600 to 0. The y ranges 238 to 338 and 742 to 842
                // mirror each other about y = 540: (238 + 842) / 2 = 540.
                box.Min = new Vector3( -600f, 238f, -1f );
                box.Max = new Vector3( 0, 338f, 1f );

                BoundingBox box2 = new BoundingBox();
                box2.Min = new Vector3( -600f, 742f, -1f );
                box2.Max = new Vector3( 0f, 842f, 1f );

                // Shared by both graphics components and left at its default.
                PositionInformationComponent posInfo = new PositionInformationComponent();

                // Straight along positive X. The four blocks halve this in turn: 2400, 1200, 600,
                // 300.
                Vector3 direction = new Vector3( 2400f, 0f, 0f );
                Vector3 direction2 = new Vector3( 2400f, 0f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/Particles/particle1")
                };

                // 25 per AI component.
                const int count = 25;
                // Four-flag box overload with floats 1, 1 and 1.5.
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 1f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                AiParticles aiParticles2 = new AiParticles( entity, box2, direction2, Vector3.Zero, 1f, 1f, 1.5f, count, false, false, false, true );
                aiParticles2.rotate = false;

                // Both pairs draw on BACK1 with the same texture.
                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );
                GxParticles gxParticles2 = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles2, count, particles );

                // All four entities of this scene use DeleteOnEvent with 12.
                DeleteOnEvent delete = new DeleteOnEvent( entity, 12 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );
                entity.AddComponent( aiParticles2 );
                entity.AddComponent( gxParticles2 );

                // First of four registrations.
                ParticleEmitterHandler.AddEmitter( entity );
            }

            // Bottom Left
            {
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // Bands at y 338 to 438 and 642 to 742, again mirrored about 540, each lying
                // directly inside the first block's bands.
                box.Min = new Vector3( -600f, 338f, -1f );
                box.Max = new Vector3( 0, 438f, 1f );

                BoundingBox box2 = new BoundingBox();
                box2.Min = new Vector3( -600f, 642f, -1f );
                box2.Max = new Vector3( 0f, 742f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // Half of the first block's vector.
                Vector3 direction = new Vector3( 1200f, 0f, 0f );
                Vector3 direction2 = new Vector3( 1200f, 0f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/Particles/particle2")
                };

                // Twenty per AI component.
                const int count = 20;
                // First float 1.75. NewGameScene5 and its copies raise it to 2.
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 1.75f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                AiParticles aiParticles2 = new AiParticles( entity, box2, direction2, Vector3.Zero, 1.75f, 1f, 1.5f, count, false, false, false, true );
                aiParticles2.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );
                GxParticles gxParticles2 = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles2, count, particles );

                // Same delete number as the rest of this scene.
                DeleteOnEvent delete = new DeleteOnEvent( entity, 12 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );
                entity.AddComponent( aiParticles2 );
                entity.AddComponent( gxParticles2 );

                // Second registration.
                ParticleEmitterHandler.AddEmitter( entity );
            }

            // Middle
            {
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // Longer bands, 900 wide from x -900 to 0. At y 438 to 538 and 542 to 642 they
                // leave a 4-unit gap around y = 540.
                box.Min = new Vector3( -900f, 438f, -1f );
                box.Max = new Vector3( 0, 538f, 1f );

                BoundingBox box2 = new BoundingBox();
                box2.Min = new Vector3( -900f, 542f, -1f );
                box2.Max = new Vector3( 0f, 642f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // Half of the previous block's vector.
                Vector3 direction = new Vector3( 600f, 0f, 0f );
                Vector3 direction2 = new Vector3( 600f, 0f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/Particles/particle3")
                };

                const int count = 25;
                // First float 4. The NewGame copies use 5.
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 4f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                AiParticles aiParticles2 = new AiParticles( entity, box2, direction2, Vector3.Zero, 4f, 1f, 1.5f, count, false, false, false, true );
                aiParticles2.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );
                GxParticles gxParticles2 = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles2, count, particles );

                // Same delete number as the rest of this scene.
                DeleteOnEvent delete = new DeleteOnEvent( entity, 12 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );
                entity.AddComponent( aiParticles2 );
                entity.AddComponent( gxParticles2 );

                // Third registration.
                ParticleEmitterHandler.AddEmitter( entity );
            }

            // Bottom
            {
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // One 1000 by 100 band at y 490 to 590, centred on y = 540.
                box.Min = new Vector3( -1000f, 490f, -1f );
                box.Max = new Vector3( 0f, 590f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // The smallest magnitude, half of 600.
                Vector3 direction = new Vector3( 300f, 0f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/Particles/particle4")
                };

                // Sixty particles, the most of any block in this scene.
                const int count = 60;
                // Floats 10 and 0.75. The NewGame copies raise the first to 12.
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 10f, 0.75f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );

                // Same delete number as the rest of this scene.
                DeleteOnEvent delete = new DeleteOnEvent( entity, 12 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );

                // Fourth registration.
                ParticleEmitterHandler.AddEmitter( entity );
            }
        }

        /// <summary>
        /// Creates a particle trail for fire ball
        /// </summary>
        public static void FireBallTrail(Vector3 origin)
        {
            // A new entity per call, like PotTrailSpot, but with smoke and fire textures on MAIN.
            Entity entity = new Entity();
            BoundingBox box = new BoundingBox();
            // A 2x2x2 cube around origin.
            box.Min = origin + new Vector3(-1f, -1f, -1f);
            box.Max = origin + new Vector3(1f, 1f, 1f);

            // 100 on every axis, the same as PotTrailSpot.
            Vector3 direction = new Vector3(100f);

            Texture2D[] textures = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Particles/FireBall/smoke"),
                ContentLoader.Load<Texture2D>("Particles/FireBall/spitfire_v1")
            };

            // Five particles per call, more than PotTrailSpot's single one.
            int count = 5;
            // Floats 0.5, 1 and 1.5. FireBallExplosion halves the first one to 0.25.
            AiParticles aiParticles = new AiParticles(entity, box, direction, new Vector3(0f, 0f, 0f), 0.5f, 1f, 1.5f, count, true, true, true, false, false);
            aiParticles.linear = false;
            PositionInformationComponent posInfo = new PositionInformationComponent();
            // Drawn at origin with no extra offset, unlike PotTrailSpot.
            posInfo.Position = origin;

            GxParticles gxParticles = new GxParticles(posInfo, GRAPHICS_LAYER.MAIN, aiParticles, count, textures);

            entity.AddComponent(aiParticles);
            entity.AddComponent(posInfo);
            entity.AddComponent(gxParticles);

            // Registered immediately.
            ParticleEmitterHandler.AddEmitter(entity);
        }

        /// <summary>
        /// The burst that goes with FireBallTrail, using the same two textures.
        /// </summary>
        public static void FireBallExplosion(Vector3 origin)
        {
            // A new entity per call.
            Entity entity = new Entity();
            BoundingBox box = new BoundingBox();
            // A 2x2x2 cube around origin.
            box.Min = origin + new Vector3(-1f, -1f, -1f);
            box.Max = origin + new Vector3(1f, 1f, 1f);

            // 450 on every axis, between the trail's 100 and the 750 of the other bursts.
            Vector3 direction = new Vector3(450f);

            Texture2D[] textures = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Particles/FireBall/smoke"),
                ContentLoader.Load<Texture2D>("Particles/FireBall/spitfire_v1")
            };

            // Ninety particles, eighteen times the trail's five.
            int count = 90;
            // First float 0.25. The other flags and floats match FireBallTrail.
            AiParticles aiParticles = new AiParticles(entity, box, direction, new Vector3(0f, 0f, 0f), 0.25f, 1f, 1.5f, count, true, true, true, false, false);
            aiParticles.linear = false;
            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = origin;

            // Drawn on MAIN, like the trail.
            GxParticles gxParticles = new GxParticles(posInfo, GRAPHICS_LAYER.MAIN, aiParticles, count, textures);

            entity.AddComponent(aiParticles);
            entity.AddComponent(posInfo);
            entity.AddComponent(gxParticles);

            // Registered immediately.
            ParticleEmitterHandler.AddEmitter(entity);
        }
        #endregion

        #region Level General
        /// <summary>
        /// Creates particles based on position information link.
        /// </summary>
        internal static void WindowDustParticles( PositionInformationComponent posInfo, int startTime, int duration )
        {
            // The position-linked overload supplies the spawn placement, so no BoundingBox is
            // built in this method.
            Entity entity = new Entity();

            // A tiny direction (1, 1, 0).
            Vector3 direction = new Vector3( 1f, 1f, 0f );

            // Where vector to advance every respawn
            Vector3 where = new Vector3( 1920f, 604f, 0f );

            // Offset of each emitted particle from where vector
            Vector3 offset = new Vector3( 0f, -540f, 0f );

            // Particle Components
            Texture2D[] textures = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Screens/Common/dust particles/particle_big"),
                ContentLoader.Load<Texture2D>("Screens/Common/dust particles/particle_small")
            };

            // Two hundred particles.
            const int count = 200;
            // Position-linked overload with the caller's startTime and duration and the four flags
            // true, true, false, true. The floats are 8, 1 and 1.
            AiParticles aiParticles = new AiParticles( entity, posInfo, where, offset, startTime, duration, direction, Vector3.Zero, 8f, 1f, 1f, count, true, true, false, true );
            // Linear mode on, unlike the burst emitters.
            aiParticles.linear = true;
            entity.AddComponent( aiParticles );

            // Drawn on BACK2 from the caller's position component.
            GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK2, aiParticles, count, textures );

            entity.AddComponent( gxParticles );

            // The caller's position component is attached to this entity too, after the graphics
            // component.
            entity.AddComponent( posInfo );

            // Registered here. WindowDustParticles2 returns its entity instead.
            ParticleEmitterHandler.AddEmitter( entity );
        }

        /// <summary>
        /// The same emitter as WindowDustParticles, also marked as a system component. It is
        /// returned in a list rather than registered.
        /// </summary>
        internal static List<Entity> WindowDustParticles2( PositionInformationComponent posInfo, int startTime, int duration )
        {
            // A one-element list. The method never calls AddEmitter.
            List<Entity> returnList = new List<Entity>();

            Entity entity = new Entity();

            Vector3 direction = new Vector3( 1f, 1f, 0f );

            // Where vector to advance every respawn
            Vector3 where = new Vector3( 1920f, 604f, 0f );

            // Offset of each emitted particle from where vector
            Vector3 offset = new Vector3( 0f, -540f, 0f );

            // Particle Components
            Texture2D[] textures = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Screens/Common/dust particles/particle_big"),
                ContentLoader.Load<Texture2D>("Screens/Common/dust particles/particle_small")
            };

            const int count = 200;
            // Identical to WindowDustParticles' call.
            AiParticles aiParticles = new AiParticles( entity, posInfo, where, offset, startTime, duration, direction, Vector3.Zero, 8f, 1f, 1f, count, true, true, false, true );
            aiParticles.linear = true;
            // The one setting, besides the missing registration, that separates this method from
            // WindowDustParticles.
            aiParticles.IsSystemComponent = true;
            entity.AddComponent( aiParticles );

            GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK2, aiParticles, count, textures );

            entity.AddComponent( gxParticles );

            entity.AddComponent( posInfo );

            // The caller receives the entity with AI, graphics and position components already
            // attached.
            returnList.Add(entity);

            return returnList;
        }

        /// <summary>
        /// Particles on the boss general cut scene
        /// </summary>
        internal static void BossGeneralCutSceneSideParticles( PositionInformationComponent particlePos
                                                             , int startTime
                                                             , int duration )
        {
            // The first of four entities. Together they use the same band layout as IntroScene10,
            // moved to x = 1920 and beyond, with motion toward negative X.
            Entity bottomLeft = new Entity();
            BoundingBox boxLeft = new BoundingBox();
            // Two bands at x 1920 to 2520. Their y ranges 238 to 338 and 742 to 842 mirror about y
            // = 540.
            boxLeft.Min = new Vector3( 1920, 238f, -1f );
            boxLeft.Max = new Vector3( 2520f, 338f, 1f );

            BoundingBox boxLeft2 = new BoundingBox();
            boxLeft2.Min = new Vector3( 1920, 742f, -1f );
            boxLeft2.Max = new Vector3( 2520f, 842f, 1f );

            // Explicitly placed at the zero vector and added to this first entity. The later
            // entities' position components are not added to them.
            PositionInformationComponent posInfo3 = new PositionInformationComponent();
            posInfo3.Position = new Vector3();
            bottomLeft.AddComponent(posInfo3);

            // Straight along negative X. Across the four entities the magnitude is 2400, 1200, 600
            // and then 400.
            Vector3 directionLeft = new Vector3( -2400f, 0f, 0f );
            Vector3 directionLeft2 = new Vector3( -2400f, 0f, 0f );

            // Particle Components
            Texture2D[] texturesLeft = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Screens/BossGeneralCutScene/Scene1/particle1")
            };

            // 25 per AI component.
            const int countLeft = 25;
            // A box overload that also takes startTime and duration, placed before the floats 1, 1
            // and 1.5.
            AiParticles aiParticlesLeft = new AiParticles( bottomLeft, boxLeft, directionLeft, Vector3.Zero, startTime, duration, 1f, 1f, 1.5f, countLeft, false, false, false, true );
            aiParticlesLeft.rotate = false;
            bottomLeft.AddComponent(aiParticlesLeft);

            AiParticles aiParticlesLeft2 = new AiParticles( bottomLeft, boxLeft2, directionLeft2, Vector3.Zero, startTime, duration, 1f, 1f, 1.5f, countLeft, false, false, false, true );
            aiParticlesLeft2.rotate = false;
            bottomLeft.AddComponent(aiParticlesLeft2);

            // The first entity draws on MAIN. The other three draw on BACK1.
            GxParticles gxParticles = new GxParticles(posInfo3, GRAPHICS_LAYER.MAIN, aiParticlesLeft, countLeft, texturesLeft);
            bottomLeft.AddComponent(gxParticles);

            GxParticles gxParticles2 = new GxParticles(posInfo3, GRAPHICS_LAYER.MAIN, aiParticlesLeft2, countLeft, texturesLeft);
            bottomLeft.AddComponent(gxParticles2);

            // Deletion is keyed to duration + startTime. For example, startTime 2000 and duration
            // 5000 give 7000. All four entities get the same sum.
            TimerDelete bottomLeftTimer = new TimerDelete(bottomLeft, duration + startTime);

            bottomLeft.AddComponent(bottomLeftTimer);

            // First of four registrations.
            ParticleEmitterHandler.AddEmitter(bottomLeft);

            // New entity on same info link
            Entity bottomLeft2 = new Entity();
            BoundingBox boxLeft3 = new BoundingBox();
            boxLeft3.Min = new Vector3( 2520, 338f, -1f );
            // The Y band runs from 338 to 438, and its partner below runs from 642 to 742,
            // mirrored about 540.
            boxLeft3.Max = new Vector3( 1920f, 438f, 1f );

            BoundingBox boxLeft4 = new BoundingBox();
            boxLeft4.Min = new Vector3( 2520, 642f, -1f );
            boxLeft4.Max = new Vector3( 1920f, 742f, 1f );

            PositionInformationComponent posInfo4 = new PositionInformationComponent();

            // Half of the first entity's vector.
            Vector3 directionLeft3 = new Vector3( -1200f, 0f, 0f );
            Vector3 directionLeft4 = new Vector3( -1200f, 0f, 0f );

            // Particle Components
            Texture2D[] texturesLeft2 = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Screens/BossGeneralCutScene/Scene1/particle2")
            };

            // Twenty per AI component, as in IntroScene10's matching block.
            const int countLeft2 = 20;
            // Same timing arguments as the first entity, with floats 1.75, 1 and 1.5.
            AiParticles aiParticlesLeft3 = new AiParticles( bottomLeft2, boxLeft3, directionLeft3, Vector3.Zero, startTime, duration, 1.75f, 1f, 1.5f, countLeft2, false, false, false, true );
            aiParticlesLeft3.rotate = false;

            AiParticles aiParticlesLeft4 = new AiParticles( bottomLeft2, boxLeft4, directionLeft4, Vector3.Zero, startTime, duration, 1.75f, 1f, 1.5f, countLeft2, false, false, false, true );
            aiParticlesLeft4.rotate = false;

            GxParticles gxParticles3 = new GxParticles( posInfo4, GRAPHICS_LAYER.BACK1, aiParticlesLeft3, countLeft2, texturesLeft2 );
            GxParticles gxParticles4 = new GxParticles( posInfo4, GRAPHICS_LAYER.BACK1, aiParticlesLeft4, countLeft2, texturesLeft2 );

            // Same deletion sum as the first entity.
            TimerDelete bottomLeftTimer2 = new TimerDelete(bottomLeft2, duration + startTime);

            bottomLeft2.AddComponent(bottomLeftTimer2);

            // The timer goes on first, then each AI component followed by its graphics component.
            bottomLeft2.AddComponent( aiParticlesLeft3 );
            bottomLeft2.AddComponent( gxParticles3 );
            bottomLeft2.AddComponent( aiParticlesLeft4 );
            bottomLeft2.AddComponent( gxParticles4 );

            // Second registration.
            ParticleEmitterHandler.AddEmitter( bottomLeft2 );

            // New entity right again
            Entity topLeft = new Entity();
            BoundingBox boxLeft5 = new BoundingBox();
            boxLeft5.Min = new Vector3( 2820f, 438f, -1f );
            // The Y bands run from 438 to 538 and 542 to 642, leaving a 4-unit gap around 540.
            boxLeft5.Max = new Vector3( 1920f, 538f, 1f );

            BoundingBox boxLeft6 = new BoundingBox();
            boxLeft6.Min = new Vector3( 2820f, 542f, -1f );
            boxLeft6.Max = new Vector3( 1920f, 642f, 1f );

            PositionInformationComponent posInfo5 = new PositionInformationComponent();

            // Half of the previous vector.
            Vector3 directionLeft5 = new Vector3( -600f, 0f, 0f );
            Vector3 directionLeft6 = new Vector3( -600f, 0f, 0f );

            // Particle Components
            Texture2D[] texturesLeft3 = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Screens/BossGeneralCutScene/Scene1/particle3")
            };

            // 25 per AI component.
            const int countLeft3 = 25;
            // First float 4, as in IntroScene10's middle block.
            AiParticles aiParticlesLeft5 = new AiParticles( topLeft, boxLeft5, directionLeft5, Vector3.Zero, startTime, duration, 4f, 1f, 1.5f, countLeft3, false, false, false, true );
            aiParticlesLeft5.rotate = false;

            AiParticles aiParticlesLeft6 = new AiParticles( topLeft, boxLeft6, directionLeft6, Vector3.Zero, startTime, duration, 4f, 1f, 1.5f, countLeft3, false, false, false, true );
            aiParticlesLeft6.rotate = false;

            GxParticles gxParticles5 = new GxParticles( posInfo5, GRAPHICS_LAYER.BACK1, aiParticlesLeft5, countLeft3, texturesLeft3 );
            GxParticles gxParticles6 = new GxParticles( posInfo5, GRAPHICS_LAYER.BACK1, aiParticlesLeft6, countLeft3, texturesLeft3 );

            // Same deletion sum again.
            TimerDelete topLeftTimer = new TimerDelete(topLeft, duration + startTime);

            topLeft.AddComponent(topLeftTimer);

            topLeft.AddComponent( aiParticlesLeft5 );
            topLeft.AddComponent( gxParticles5 );
            topLeft.AddComponent( aiParticlesLeft6 );
            topLeft.AddComponent( gxParticles6 );

            // Third registration.
            ParticleEmitterHandler.AddEmitter( topLeft );

            // New entity on a new info link
            Entity topLeft2 = new Entity();
            BoundingBox boxLeft7 = new BoundingBox();
            boxLeft7.Min = new Vector3( 2920, 490f, -1f );
            // One band from y 490 to 590, centred on 540.
            boxLeft7.Max = new Vector3( 1920f, 590f, 1f );

            PositionInformationComponent posInfo7 = new PositionInformationComponent();

            // -400, where IntroScene10's matching block uses +300.
            Vector3 directionLeft7 = new Vector3( -400f, 0f, 0f );

            // Particle Components
            Texture2D[] texturesLeft4 = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Screens/BossGeneralCutScene/Scene1/particle4")
            };

            // Sixty particles.
            const int countLeft4 = 60;
            // Floats 10, 0.75 and 1.5, with the shared start and duration.
            AiParticles aiParticlesLeft7 = new AiParticles( topLeft2, boxLeft7, directionLeft7, Vector3.Zero, startTime, duration, 10f, 0.75f, 1.5f, countLeft4, false, false, false, true );
            aiParticlesLeft7.rotate = false;

            GxParticles gxParticles7 = new GxParticles( posInfo7, GRAPHICS_LAYER.BACK1, aiParticlesLeft7, countLeft4, texturesLeft4 );

            // Same deletion sum as the other three entities.
            TimerDelete topLeftTimer2 = new TimerDelete(topLeft2, duration + startTime);

            topLeft2.AddComponent(topLeftTimer2);

            topLeft2.AddComponent( aiParticlesLeft7 );
            topLeft2.AddComponent( gxParticles7 );

            // Fourth registration.
            ParticleEmitterHandler.AddEmitter( topLeft2 );
        }

        /// <summary>
        /// A single emitter built around a fixed point, with the star texture on BACK2.
        /// </summary>
        internal static void NewGameAlexFall()
        {
            // New entity on a new info link
            Entity topLeft2 = new Entity();
            BoundingBox boxLeft7 = new BoundingBox();
            // The fixed centre of the spawn box.
            Vector3 pos = new Vector3( 960f, 740f, 0f );
            // A 4 by 4 box: Min (958, 738, -1), Max (962, 742, 1).
            boxLeft7.Min = pos + new Vector3( -2f, -2f, -1f );
            boxLeft7.Max = pos + new Vector3( 2f, 2f, 1f );

            // Left at its default position. It is only given to GxParticles.
            PositionInformationComponent posInfo7 = new PositionInformationComponent();

            // Positive X and negative Y.
            Vector3 directionLeft7 = new Vector3( 400f, -300f, 0f );

            // Particle Components
            Texture2D[] texturesLeft4 = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Particles/Starburst/small_shine_v1")
            };

            // Eighty particles.
            const int countLeft4 = 80;
            // Box overload with the second vector (0, 200, 0) and five flags, only the first of
            // them true.
            AiParticles aiParticlesLeft7 = new AiParticles( topLeft2
                                                          , boxLeft7
                                                          , directionLeft7
                                                          , new Vector3( 0f, 200f, 0f )
                                                          , 1f
                                                          , 1f
                                                          , 1.5f
                                                          , countLeft4
                                                          , true
                                                          , false
                                                          , false
                                                          , false
                                                          , false );

            topLeft2.AddComponent( aiParticlesLeft7 );

            // Drawn on BACK2.
            GxParticles gxParticles7 = new GxParticles( posInfo7, GRAPHICS_LAYER.BACK2, aiParticlesLeft7, countLeft4, texturesLeft4 );
            topLeft2.AddComponent( gxParticles7 );

            // DeleteOnEvent with 5.
            DeleteOnEvent topLeftEvent2 = new DeleteOnEvent( topLeft2, 5 );
            topLeft2.AddComponent(topLeftEvent2);

            // Registered immediately.
            ParticleEmitterHandler.AddEmitter( topLeft2 );
        }

        #region NewGame

        /// <summary>
        /// New game scene 5
        /// </summary>
        public static void NewGameScene5()
        {

            // Top Left
            {
                // Repeats IntroScene10's four-entity layout with larger first floats (1.25, 2, 5,
                // 12 instead of 1, 1.75, 4, 10) and DeleteOnEvent 7.
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // The same mirrored bands as IntroScene10: x -600 to 0, y 238 to 338 and 742 to
                // 842.
                box.Min = new Vector3( -600f, 238f, -1f );
                box.Max = new Vector3( 0, 338f, 1f );

                BoundingBox box2 = new BoundingBox();
                box2.Min = new Vector3( -600f, 742f, -1f );
                box2.Max = new Vector3( 0f, 842f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // Same magnitude ladder as IntroScene10, starting at 2400.
                Vector3 direction = new Vector3( 2400f, 0f, 0f );
                Vector3 direction2 = new Vector3( 2400f, 0f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/Particles/particle1")
                };

                // 25 per AI component.
                const int count = 25;
                // First float 1.25, where IntroScene10 uses 1.
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 1.25f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                AiParticles aiParticles2 = new AiParticles( entity, box2, direction2, Vector3.Zero, 1.25f, 1f, 1.5f, count, false, false, false, true );
                aiParticles2.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );
                GxParticles gxParticles2 = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles2, count, particles );

                // All four entities in this scene use DeleteOnEvent with 7.
                DeleteOnEvent delete = new DeleteOnEvent( entity, 7 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );
                entity.AddComponent( aiParticles2 );
                entity.AddComponent( gxParticles2 );

                // First of four registrations.
                ParticleEmitterHandler.AddEmitter( entity );
            }

            // Bottom Left
            {
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // Bands at y 338 to 438 and 642 to 742.
                box.Min = new Vector3( -600f, 338f, -1f );
                box.Max = new Vector3( 0, 438f, 1f );

                BoundingBox box2 = new BoundingBox();
                box2.Min = new Vector3( -600f, 642f, -1f );
                box2.Max = new Vector3( 0f, 742f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // Half the first vector.
                Vector3 direction = new Vector3( 1200f, 0f, 0f );
                Vector3 direction2 = new Vector3( 1200f, 0f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/Particles/particle2")
                };

                // Twenty per AI component.
                const int count = 20;
                // First float 2.
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 2f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                AiParticles aiParticles2 = new AiParticles( entity, box2, direction2, Vector3.Zero, 2f, 1f, 1.5f, count, false, false, false, true );
                aiParticles2.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );
                GxParticles gxParticles2 = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles2, count, particles );

                // Same delete number as the rest of this scene.
                DeleteOnEvent delete = new DeleteOnEvent( entity, 7 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );
                entity.AddComponent( aiParticles2 );
                entity.AddComponent( gxParticles2 );

                // Second registration.
                ParticleEmitterHandler.AddEmitter( entity );
            }

            // Middle
            {
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // 900-wide bands with a 4-unit gap around y = 540.
                box.Min = new Vector3( -900f, 438f, -1f );
                box.Max = new Vector3( 0, 538f, 1f );

                BoundingBox box2 = new BoundingBox();
                box2.Min = new Vector3( -900f, 542f, -1f );
                box2.Max = new Vector3( 0f, 642f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // Half the previous vector.
                Vector3 direction = new Vector3( 600f, 0f, 0f );
                Vector3 direction2 = new Vector3( 600f, 0f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/Particles/particle3")
                };

                // 25 per AI component.
                const int count = 25;
                // First float 5.
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 5f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                AiParticles aiParticles2 = new AiParticles( entity, box2, direction2, Vector3.Zero, 5f, 1f, 1.5f, count, false, false, false, true );
                aiParticles2.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );
                GxParticles gxParticles2 = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles2, count, particles );

                // Same delete number as the rest of this scene.
                DeleteOnEvent delete = new DeleteOnEvent( entity, 7 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );
                entity.AddComponent( aiParticles2 );
                entity.AddComponent( gxParticles2 );

                // Third registration.
                ParticleEmitterHandler.AddEmitter( entity );
            }

            // Bottom
            {
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // One band from y 490 to 590.
                box.Min = new Vector3( -1000f, 490f, -1f );
                box.Max = new Vector3( 0f, 590f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // The smallest magnitude, 300.
                Vector3 direction = new Vector3( 300f, 0f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/Particles/particle4")
                };

                // Sixty particles.
                const int count = 60;
                // First float 12, with 0.75 and 1.5 after it.
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 12f, 0.75f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );

                // Same delete number as the rest of this scene.
                DeleteOnEvent delete = new DeleteOnEvent( entity, 7 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );

                // Fourth registration.
                ParticleEmitterHandler.AddEmitter( entity );
            }
        }

        /// <summary>
        /// A trail tied to the caller's position component. That component is passed into both
        /// particle components but is not added to this entity.
        /// </summary>
        public static void NewGameSmokeTrail(PositionInformationComponent posInfo )
        {
            Entity titleScreenEntity = new Entity();

            // Positive X and a Y part three times larger in the negative direction.
            Vector3 direction = new Vector3( 100f, -300f, 0f );

            // Particle Components
            Texture2D[] particles = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene5/dust_particle")
            };

            // Five particles.
            const int count = 5;
            // Position-linked overload with a 1 by 1 emit size, an offset of -20 on Y, start 0 and
            // duration 17000. It has five flags, while the window-dust calls have four.
            AiParticles aiParticles = new AiParticles( titleScreenEntity, posInfo
                                                     , new Vector3( 1f, 1f, 0f )
                                                     , new Vector3( 0f, -20f, 0f )
                                                     , 0, 17000
                                                     , direction
                                                     , Vector3.Zero
                                                     , 1f
                                                     , 1f
                                                     , 1.5f
                                                     , count
                                                     , false
                                                     , false
                                                     , false
                                                     , true
                                                     , true );

            // Scaling is turned on, with particle scale going from 0.1 to 1.
            aiParticles.Scale = true;
            aiParticles.startScale = 0.1f;
            aiParticles.endScale = 1f;

            // respawn is set explicitly, and only in the two smoke trail methods.
            aiParticles.respawn = true;

            // Added after all the scale and respawn fields are set.
            titleScreenEntity.AddComponent( aiParticles );

            // Drawn on BACK1 from the caller's position component.
            GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );
            titleScreenEntity.AddComponent( gxParticles );

            // DeleteOnEvent with 7.
            DeleteOnEvent delete = new DeleteOnEvent( titleScreenEntity, 7 );
            titleScreenEntity.AddComponent( delete );

            // Registered immediately.
            ParticleEmitterHandler.AddEmitter( titleScreenEntity );
        }

        /// <summary>
        /// A wider and longer version of NewGameSmokeTrail. It has a 1000-unit emit width, 35
        /// particles, a duration of 21000 and a larger offset.
        /// </summary>
        public static void NewGameSmokeTrailLong(PositionInformationComponent posInfo )
        {
            Entity titleScreenEntity = new Entity();

            // Same direction as the short trail.
            Vector3 direction = new Vector3( 100f, -300f, 0f );

            // Particle Components
            Texture2D[] particles = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Screens/NewGameCutScene/Scene5/dust_particle")
            };

            // Seven times the short trail's five.
            const int count = 35;
            // The emit size is 1000 units wide and 1 tall. The constructor offset is -20 on Y and
            // the duration is 21000.
            AiParticles aiParticles = new AiParticles( titleScreenEntity, posInfo
                                                     , new Vector3( 1000f, 1f, 0f )
                                                     , new Vector3( 0f, -20f, 0f )
                                                     , 0, 21000
                                                     , direction
                                                     , Vector3.Zero
                                                     , 1f
                                                     , 1f
                                                     , 1.5f
                                                     , count
                                                     , false
                                                     , false
                                                     , false
                                                     , true
                                                     , true );

            // Same 0.1 to 1 scale ramp as the short trail.
            aiParticles.Scale = true;
            aiParticles.startScale = 0.1f;
            aiParticles.endScale = 1f;

            // Respawn on, as in the short trail.
            aiParticles.respawn = true;
            // The offset field is assigned -75 on Y after construction, while the constructor was
            // given -20.
            aiParticles.offset = new Vector3( 0f, -75f, 0f );

            // Added after the offset assignment.
            titleScreenEntity.AddComponent( aiParticles );

            // Drawn on BACK1.
            GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );
            titleScreenEntity.AddComponent( gxParticles );

            // Same delete number, 7, as the short trail.
            DeleteOnEvent delete = new DeleteOnEvent( titleScreenEntity, 7 );
            titleScreenEntity.AddComponent( delete );

            // Registered immediately.
            ParticleEmitterHandler.AddEmitter( titleScreenEntity );
        }

        /// <summary>
        /// Same four blocks and values as NewGameScene5. The only change is DeleteOnEvent 10
        /// instead of 7.
        /// </summary>
        public static void NewGameScene8()
        {
            // Top Left
            {
                // First block with mirrored bands at x -600 to 0.
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // y 238 to 338, mirrored by box2 at 742 to 842.
                box.Min = new Vector3( -600f, 238f, -1f );
                box.Max = new Vector3( 0, 338f, 1f );

                BoundingBox box2 = new BoundingBox();
                box2.Min = new Vector3( -600f, 742f, -1f );
                box2.Max = new Vector3( 0f, 842f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // 2400 along positive X.
                Vector3 direction = new Vector3( 2400f, 0f, 0f );
                Vector3 direction2 = new Vector3( 2400f, 0f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/Particles/particle1")
                };

                // 25 per AI component.
                const int count = 25;
                // First float 1.25, as in NewGameScene5.
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 1.25f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                AiParticles aiParticles2 = new AiParticles( entity, box2, direction2, Vector3.Zero, 1.25f, 1f, 1.5f, count, false, false, false, true );
                aiParticles2.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );
                GxParticles gxParticles2 = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles2, count, particles );

                // Every block in this scene uses DeleteOnEvent with 10.
                DeleteOnEvent delete = new DeleteOnEvent( entity, 10 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );
                entity.AddComponent( aiParticles2 );
                entity.AddComponent( gxParticles2 );

                // First of four registrations.
                ParticleEmitterHandler.AddEmitter( entity );
            }

            // Bottom Left
            {
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // y 338 to 438, mirrored by 642 to 742.
                box.Min = new Vector3( -600f, 338f, -1f );
                box.Max = new Vector3( 0, 438f, 1f );

                BoundingBox box2 = new BoundingBox();
                box2.Min = new Vector3( -600f, 642f, -1f );
                box2.Max = new Vector3( 0f, 742f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // Half the first vector.
                Vector3 direction = new Vector3( 1200f, 0f, 0f );
                Vector3 direction2 = new Vector3( 1200f, 0f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/Particles/particle2")
                };

                // Twenty per AI component.
                const int count = 20;
                // First float 2.
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 2f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                AiParticles aiParticles2 = new AiParticles( entity, box2, direction2, Vector3.Zero, 2f, 1f, 1.5f, count, false, false, false, true );
                aiParticles2.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );
                GxParticles gxParticles2 = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles2, count, particles );

                // Delete number 10.
                DeleteOnEvent delete = new DeleteOnEvent( entity, 10 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );
                entity.AddComponent( aiParticles2 );
                entity.AddComponent( gxParticles2 );

                // Second registration.
                ParticleEmitterHandler.AddEmitter( entity );
            }

            // Middle
            {
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // 900-wide bands with a 4-unit gap at y = 540.
                box.Min = new Vector3( -900f, 438f, -1f );
                box.Max = new Vector3( 0, 538f, 1f );

                BoundingBox box2 = new BoundingBox();
                box2.Min = new Vector3( -900f, 542f, -1f );
                box2.Max = new Vector3( 0f, 642f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // 600 along positive X.
                Vector3 direction = new Vector3( 600f, 0f, 0f );
                Vector3 direction2 = new Vector3( 600f, 0f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/Particles/particle3")
                };

                // 25 per AI component.
                const int count = 25;
                // First float 5.
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 5f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                AiParticles aiParticles2 = new AiParticles( entity, box2, direction2, Vector3.Zero, 5f, 1f, 1.5f, count, false, false, false, true );
                aiParticles2.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );
                GxParticles gxParticles2 = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles2, count, particles );

                // Delete number 10.
                DeleteOnEvent delete = new DeleteOnEvent( entity, 10 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );
                entity.AddComponent( aiParticles2 );
                entity.AddComponent( gxParticles2 );

                // Third registration.
                ParticleEmitterHandler.AddEmitter( entity );
            }

            // Bottom
            {
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // Single band centred on y = 540.
                box.Min = new Vector3( -1000f, 490f, -1f );
                box.Max = new Vector3( 0f, 590f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // 300 along positive X.
                Vector3 direction = new Vector3( 300f, 0f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/Particles/particle4")
                };

                // Sixty particles.
                const int count = 60;
                // First float 12.
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 12f, 0.75f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );

                // Delete number 10.
                DeleteOnEvent delete = new DeleteOnEvent( entity, 10 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );

                // Fourth registration.
                ParticleEmitterHandler.AddEmitter( entity );
            }
        }

        /// <summary>
        /// New game scene 3
        /// </summary>
        public static void NewGameScene3()
        {
            // Top Left
            {
                // A third copy of the NewGameScene5 layout. It differs only in using DeleteOnEvent
                // 5.
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // y 238 to 338, mirrored by 742 to 842.
                box.Min = new Vector3( -600f, 238f, -1f );
                box.Max = new Vector3( 0, 338f, 1f );

                BoundingBox box2 = new BoundingBox();
                box2.Min = new Vector3( -600f, 742f, -1f );
                box2.Max = new Vector3( 0f, 842f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // 2400 along positive X.
                Vector3 direction = new Vector3( 2400f, 0f, 0f );
                Vector3 direction2 = new Vector3( 2400f, 0f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/Particles/particle1")
                };

                // 25 per AI component.
                const int count = 25;
                // First float 1.25.
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 1.25f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                AiParticles aiParticles2 = new AiParticles( entity, box2, direction2, Vector3.Zero, 1.25f, 1f, 1.5f, count, false, false, false, true );
                aiParticles2.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );
                GxParticles gxParticles2 = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles2, count, particles );

                // Every block in this scene uses DeleteOnEvent with 5.
                DeleteOnEvent delete = new DeleteOnEvent( entity, 5 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );
                entity.AddComponent( aiParticles2 );
                entity.AddComponent( gxParticles2 );

                // First of four registrations.
                ParticleEmitterHandler.AddEmitter( entity );
            }

            // Bottom Left
            {
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // y 338 to 438, mirrored by 642 to 742.
                box.Min = new Vector3( -600f, 338f, -1f );
                box.Max = new Vector3( 0, 438f, 1f );

                BoundingBox box2 = new BoundingBox();
                box2.Min = new Vector3( -600f, 642f, -1f );
                box2.Max = new Vector3( 0f, 742f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // 1200 along positive X.
                Vector3 direction = new Vector3( 1200f, 0f, 0f );
                Vector3 direction2 = new Vector3( 1200f, 0f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/Particles/particle2")
                };

                // Twenty per AI component.
                const int count = 20;
                // First float 2.
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 2f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                AiParticles aiParticles2 = new AiParticles( entity, box2, direction2, Vector3.Zero, 2f, 1f, 1.5f, count, false, false, false, true );
                aiParticles2.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );
                GxParticles gxParticles2 = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles2, count, particles );

                // Delete number 5.
                DeleteOnEvent delete = new DeleteOnEvent( entity, 5 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );
                entity.AddComponent( aiParticles2 );
                entity.AddComponent( gxParticles2 );

                // Second registration.
                ParticleEmitterHandler.AddEmitter( entity );
            }

            // Middle
            {
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // 900-wide bands around y = 540.
                box.Min = new Vector3( -900f, 438f, -1f );
                box.Max = new Vector3( 0, 538f, 1f );

                BoundingBox box2 = new BoundingBox();
                box2.Min = new Vector3( -900f, 542f, -1f );
                box2.Max = new Vector3( 0f, 642f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // 600 along positive X.
                Vector3 direction = new Vector3( 600f, 0f, 0f );
                Vector3 direction2 = new Vector3( 600f, 0f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/Particles/particle3")
                };

                // 25 per AI component.
                const int count = 25;
                // First float 5.
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 5f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                AiParticles aiParticles2 = new AiParticles( entity, box2, direction2, Vector3.Zero, 5f, 1f, 1.5f, count, false, false, false, true );
                aiParticles2.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );
                GxParticles gxParticles2 = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles2, count, particles );

                // Delete number 5.
                DeleteOnEvent delete = new DeleteOnEvent( entity, 5 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );
                entity.AddComponent( aiParticles2 );
                entity.AddComponent( gxParticles2 );

                // Third registration.
                ParticleEmitterHandler.AddEmitter( entity );
            }

            // Bottom
            {
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // Single band from y 490 to 590.
                box.Min = new Vector3( -1000f, 490f, -1f );
                box.Max = new Vector3( 0f, 590f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // 300 along positive X.
                Vector3 direction = new Vector3( 300f, 0f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/Particles/particle4")
                };

                // Sixty particles.
                const int count = 60;
                // First float 12.
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 12f, 0.75f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );

                // Delete number 5.
                DeleteOnEvent delete = new DeleteOnEvent( entity, 5 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );

                // Fourth registration.
                ParticleEmitterHandler.AddEmitter( entity );
            }
        }

        #endregion

        #region Livingroom Complete

        /// <summary>
        /// Livingroom complete scene 1
        /// </summary>
        public static void LivingroomCompleteScene1()
        {
            // Left
            {
                // Reuses IntroScene3's boxes, directions and textures. The counts are changed
                // (200, 50, 50, 120), the layer is BACK2 and the delete number is 3.
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // Two 600 by 2000 boxes at x 0 to 600 and 1320 to 1920.
                box.Min = new Vector3( 0, 900f, -1f );
                box.Max = new Vector3( 600f, 2900f, 1f );

                BoundingBox box2 = new BoundingBox();
                box2.Min = new Vector3( 1320, 900f, -1f );
                box2.Max = new Vector3( 1920f, 2900f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // Straight along negative Y. The blocks halve it in turn, as in IntroScene3.
                Vector3 direction = new Vector3( 0f, -2400f, 0f );
                Vector3 direction2 = new Vector3( 0f, -2400f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene3/particle1")
                };

                // 200 per pair, where IntroScene3 uses 250.
                const int count = 200;
                // Same floats as IntroScene3's first block: 1, 1 and 1.5.
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 1f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                AiParticles aiParticles2 = new AiParticles( entity, box2, direction2, Vector3.Zero, 1f, 1f, 1.5f, count, false, false, false, true );
                aiParticles2.rotate = false;

                // BACK2, where IntroScene3 draws on BACK1.
                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK2, aiParticles, count, particles );
                GxParticles gxParticles2 = new GxParticles( posInfo, GRAPHICS_LAYER.BACK2, aiParticles2, count, particles );

                // Every block in this scene uses DeleteOnEvent with 3.
                DeleteOnEvent delete = new DeleteOnEvent( entity, 3 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );
                entity.AddComponent( aiParticles2 );
                entity.AddComponent( gxParticles2 );

                // First of four registrations.
                ParticleEmitterHandler.AddEmitter( entity );
            }

            // Middle
            {
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // Adjacent boxes meeting at x = 960.
                box.Min = new Vector3( 600, 900f, -1f );
                box.Max = new Vector3( 960f, 1600f, 1f );

                BoundingBox box2 = new BoundingBox();
                box2.Min = new Vector3( 960, 900f, -1f );
                box2.Max = new Vector3( 1260f, 1600f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // 1200 along negative Y.
                Vector3 direction = new Vector3( 0f, -1200f, 0f );
                Vector3 direction2 = new Vector3( 0f, -1200f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene3/particle2")
                };

                // Fifty per pair, where IntroScene3 uses 40.
                const int count = 50;
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 1.5f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                AiParticles aiParticles2 = new AiParticles( entity, box2, direction2, Vector3.Zero, 1.5f, 1f, 1.5f, count, false, false, false, true );
                aiParticles2.rotate = false;

                // BACK2, as in the rest of this scene.
                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK2, aiParticles, count, particles );
                GxParticles gxParticles2 = new GxParticles( posInfo, GRAPHICS_LAYER.BACK2, aiParticles2, count, particles );

                // Delete number 3.
                DeleteOnEvent delete = new DeleteOnEvent( entity, 3 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );
                entity.AddComponent( aiParticles2 );
                entity.AddComponent( gxParticles2 );

                // Second registration.
                ParticleEmitterHandler.AddEmitter( entity );
            }

            // Middle & left
            {
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // Narrower adjacent boxes meeting at x = 960.
                box.Min = new Vector3( 700, 900f, -1f );
                box.Max = new Vector3( 960f, 1400f, 1f );

                BoundingBox box2 = new BoundingBox();
                box2.Min = new Vector3( 960, 900f, -1f );
                box2.Max = new Vector3( 1160f, 1400f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // 600 along negative Y.
                Vector3 direction = new Vector3( 0f, -600f, 0f );
                Vector3 direction2 = new Vector3( 0f, -600f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene3/particle3")
                };

                // Fifty per pair.
                const int count = 50;
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 1.5f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                AiParticles aiParticles2 = new AiParticles( entity, box2, direction2, Vector3.Zero, 1.5f, 1f, 1.5f, count, false, false, false, true );
                aiParticles2.rotate = false;

                // BACK2.
                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK2, aiParticles, count, particles );
                GxParticles gxParticles2 = new GxParticles( posInfo, GRAPHICS_LAYER.BACK2, aiParticles2, count, particles );

                // Delete number 3.
                DeleteOnEvent delete = new DeleteOnEvent( entity, 3 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );
                entity.AddComponent( aiParticles2 );
                entity.AddComponent( gxParticles2 );

                // Third registration.
                ParticleEmitterHandler.AddEmitter( entity );
            }

            // middle-right most
            {
                Entity entity = new Entity();
                BoundingBox box = new BoundingBox();
                // Single 200 by 1100 box.
                box.Min = new Vector3( 800, 900f, -1f );
                box.Max = new Vector3( 1000f, 2000f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // 300 along negative Y.
                Vector3 direction = new Vector3( 0f, -300f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene3/particle4")
                };

                // 120 particles, the same as IntroScene3's matching block.
                const int count = 120;
                AiParticles aiParticles = new AiParticles( entity, box, direction, Vector3.Zero, 2f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                // BACK2.
                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK2, aiParticles, count, particles );

                // Delete number 3.
                DeleteOnEvent delete = new DeleteOnEvent( entity, 3 );

                entity.AddComponent( delete );
                entity.AddComponent( aiParticles );
                entity.AddComponent( gxParticles );

                // Fourth registration.
                ParticleEmitterHandler.AddEmitter( entity );
            }
        }

        /// <summary>
        /// Livingroom complete scene 2
        /// </summary>
        public static void LivingroomCompleteScene2()
        {
            // A dust emitter built like WindowDustParticles, but with its own fixed position, a
            // duration of 20000, a delete trigger and textures from another folder.
            Entity entity = new Entity();
            PositionInformationComponent position = new PositionInformationComponent();
            // The linked position is fixed here rather than supplied by a caller.
            position.Position = new Vector3( 960f, 842f, 0f );
            entity.AddComponent( position );
            // A tiny (1, 1, 0) direction, as in the window-dust methods.
            Vector3 direction = new Vector3( 1f, 1f, 0f );

            // Where vector to advance every respawn
            Vector3 where = new Vector3( 1920f, 604f, 0f );

            // Offset of each emitted particle from where vector
            Vector3 offset = new Vector3( 0f, -540f, 0f );

            // Particle Components
            Texture2D[] textures = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Screens/BossGeneralCutScene/Scene1/particle_big"),
                ContentLoader.Load<Texture2D>("Screens/BossGeneralCutScene/Scene1/particle_small")
            };

            // Two hundred particles.
            const int count = 200;
            // Position-linked overload with start 0 and duration 20000. Its floats and flags are
            // the same as WindowDustParticles.
            AiParticles aiParticles = new AiParticles( entity, position, where, offset, 0, 20000, direction, Vector3.Zero, 8f, 1f, 1f, count, true, true, false, true );
            // Linear mode on.
            aiParticles.linear = true;
            // Marked as a system component, as in WindowDustParticles2.
            aiParticles.IsSystemComponent = true;

            entity.AddComponent( aiParticles );

            // DeleteOnEvent with 4.
            DeleteOnEvent titleEvent = new DeleteOnEvent( entity, 4 );
            entity.AddComponent( titleEvent );

            // Drawn on BACK2 from the fixed position.
            GxParticles gxParticles = new GxParticles( position, GRAPHICS_LAYER.BACK2, aiParticles, count, textures );

            entity.AddComponent( gxParticles );

            entity.AddComponent( position );

            // Registered immediately.
            ParticleEmitterHandler.AddEmitter( entity );
        }
        /// <summary>
        /// Livingroom complete scene 3
        /// </summary>
        public static void LivingroomCompleteScene3()
        {
            // Top right
            {
                // A mirrored version of the NewGameScene5 layout: bands at x = 1920 and beyond,
                // motion toward negative X, and DeleteOnEvent 13.
                Entity titleScreenEntity = new Entity();
                BoundingBox box = new BoundingBox();
                box.Min = new Vector3( 2520f, 238f, -1f );
                // The y ranges 238 to 338 and 742 to 842 mirror about y = 540, as in IntroScene10.
                box.Max = new Vector3( 1920f, 338f, 1f );

                BoundingBox box2 = new BoundingBox();
                box2.Min = new Vector3( 2520f, 742f, -1f );
                box2.Max = new Vector3( 1920f, 842f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // 2400 along negative X. The following blocks use 1200, 600 and 300.
                Vector3 direction = new Vector3( -2400f, 0f, 0f );
                Vector3 direction2 = new Vector3( -2400f, 0f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/Particles/particle1")
                };

                // 25 per AI component.
                const int count = 25;
                // First float 1.25, the same as NewGameScene5.
                AiParticles aiParticles = new AiParticles( titleScreenEntity, box, direction, Vector3.Zero, 1.25f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                AiParticles aiParticles2 = new AiParticles( titleScreenEntity, box2, direction2, Vector3.Zero, 1.25f, 1f, 1.5f, count, false, false, false, true );
                aiParticles2.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );
                GxParticles gxParticles2 = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles2, count, particles );

                // Every block in this scene uses DeleteOnEvent with 13.
                DeleteOnEvent delete = new DeleteOnEvent( titleScreenEntity, 13 );

                titleScreenEntity.AddComponent( delete );
                titleScreenEntity.AddComponent( aiParticles );
                titleScreenEntity.AddComponent( gxParticles );
                titleScreenEntity.AddComponent( aiParticles2 );
                titleScreenEntity.AddComponent( gxParticles2 );

                // First of four registrations.
                ParticleEmitterHandler.AddEmitter( titleScreenEntity );
            }

            // Bottom right
            {
                Entity titleScreenEntity = new Entity();
                BoundingBox box = new BoundingBox();
                box.Min = new Vector3( 2520f, 338f, -1f );
                // y 338 to 438, mirrored by 642 to 742.
                box.Max = new Vector3( 1920f, 438f, 1f );

                BoundingBox box2 = new BoundingBox();
                box2.Min = new Vector3( 2520f, 642f, -1f );
                box2.Max = new Vector3( 1920f, 742f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // 1200 along negative X.
                Vector3 direction = new Vector3( -1200f, 0f, 0f );
                Vector3 direction2 = new Vector3( -1200f, 0f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/Particles/particle2")
                };

                // Twenty per AI component.
                const int count = 20;
                // First float 2.
                AiParticles aiParticles = new AiParticles( titleScreenEntity, box, direction, Vector3.Zero, 2f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                AiParticles aiParticles2 = new AiParticles( titleScreenEntity, box2, direction2, Vector3.Zero, 2f, 1f, 1.5f, count, false, false, false, true );
                aiParticles2.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );
                GxParticles gxParticles2 = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles2, count, particles );

                // Delete number 13.
                DeleteOnEvent delete = new DeleteOnEvent( titleScreenEntity, 13 );

                titleScreenEntity.AddComponent( delete );
                titleScreenEntity.AddComponent( aiParticles );
                titleScreenEntity.AddComponent( gxParticles );
                titleScreenEntity.AddComponent( aiParticles2 );
                titleScreenEntity.AddComponent( gxParticles2 );

                // Second registration.
                ParticleEmitterHandler.AddEmitter( titleScreenEntity );
            }

            // Middle
            {
                Entity titleScreenEntity = new Entity();
                BoundingBox box = new BoundingBox();
                box.Min = new Vector3( 2820f, 438f, -1f );
                // y 438 to 538 and 542 to 642, leaving a 4-unit gap around 540.
                box.Max = new Vector3( 1920f, 538f, 1f );

                BoundingBox box2 = new BoundingBox();
                box2.Min = new Vector3( 2820f, 542f, -1f );
                box2.Max = new Vector3( 1920f, 642f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // 600 along negative X.
                Vector3 direction = new Vector3( -600f, 0f, 0f );
                Vector3 direction2 = new Vector3( -600f, 0f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/Particles/particle3")
                };

                // 25 per AI component.
                const int count = 25;
                // First float 5.
                AiParticles aiParticles = new AiParticles( titleScreenEntity, box, direction, Vector3.Zero, 5f, 1f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                AiParticles aiParticles2 = new AiParticles( titleScreenEntity, box2, direction2, Vector3.Zero, 5f, 1f, 1.5f, count, false, false, false, true );
                aiParticles2.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );
                GxParticles gxParticles2 = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles2, count, particles );

                // Delete number 13.
                DeleteOnEvent delete = new DeleteOnEvent( titleScreenEntity, 13 );

                titleScreenEntity.AddComponent( delete );
                titleScreenEntity.AddComponent( aiParticles );
                titleScreenEntity.AddComponent( gxParticles );
                titleScreenEntity.AddComponent( aiParticles2 );
                titleScreenEntity.AddComponent( gxParticles2 );

                // Third registration.
                ParticleEmitterHandler.AddEmitter( titleScreenEntity );
            }

            // Bottom
            {
                Entity titleScreenEntity = new Entity();
                BoundingBox box = new BoundingBox();
                box.Min = new Vector3( 2920f, 490f, -1f );
                // Single band from y 490 to 590.
                box.Max = new Vector3( 1920f, 590f, 1f );

                PositionInformationComponent posInfo = new PositionInformationComponent();

                // 300 along negative X. BossGeneralCutSceneSideParticles uses -400 for its
                // matching band.
                Vector3 direction = new Vector3( -300f, 0f, 0f );

                // Particle Components
                Texture2D[] particles = new Texture2D[]
                {
                    ContentLoader.Load<Texture2D>("Screens/IntroCutScene/Scene10/Particles/particle4")
                };

                // Sixty particles.
                const int count = 60;
                // First float 12, as in NewGameScene5.
                AiParticles aiParticles = new AiParticles( titleScreenEntity, box, direction, Vector3.Zero, 12f, 0.75f, 1.5f, count, false, false, false, true );
                aiParticles.rotate = false;

                GxParticles gxParticles = new GxParticles( posInfo, GRAPHICS_LAYER.BACK1, aiParticles, count, particles );

                // Delete number 13.
                DeleteOnEvent delete = new DeleteOnEvent( titleScreenEntity, 13 );

                titleScreenEntity.AddComponent( delete );
                titleScreenEntity.AddComponent( aiParticles );
                titleScreenEntity.AddComponent( gxParticles );

                // Fourth registration.
                ParticleEmitterHandler.AddEmitter( titleScreenEntity );
            }
        }

        #endregion

        #endregion

        #region ResultsScreen

        /// <summary>
        /// A small burst at a given position using the results-screen textures. Each component is
        /// added right after it is built.
        /// </summary>
        public static void ResultsScreenCookie( Vector3 position )
        { 
            // A new entity per call.
            Entity burstEntity = new Entity();

            BoundingBox box = new BoundingBox();
            // A 2x2x2 cube around position.
            box.Min = position + new Vector3( -1f, -1f, -1f );
            box.Max = position + new Vector3( 1f, 1f, 1f );

            // 350 on every axis, under half of StarBurst's 750.
            Vector3 direction = new Vector3( 350f );

            Texture2D[] textures = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Screens/ResultsScreen/Particles/1"),
                ContentLoader.Load<Texture2D>("Screens/ResultsScreen/Particles/2"),
                ContentLoader.Load<Texture2D>("Screens/ResultsScreen/Particles/3")
            };

            // 25 particles.
            const int count = 25;
            // Same flag pattern as StarBurst, with floats 1, 1.25 and 1.
            AiParticles aiParticles = new AiParticles(burstEntity, box, direction, Vector3.Zero, 1f, 1.25f, 1f, count, true, true, true, false, false);
            burstEntity.AddComponent( aiParticles );
            aiParticles.linear = false;

            PositionInformationComponent posInfo = new PositionInformationComponent();
            // Drawn at the given position.
            posInfo.Position = position;
            burstEntity.AddComponent( posInfo );

            // FRONT2.
            GxParticles gxParticles = new GxParticles(posInfo, GRAPHICS_LAYER.FRONT2, aiParticles, count, textures);
            burstEntity.AddComponent( gxParticles );

            // Registered immediately.
            ParticleEmitterHandler.AddEmitter(burstEntity);
        }
        #endregion

        /// <summary>
        /// Creates particles based on position information link.
        /// </summary>
        internal static List<IComponent> WindowDustParticles3( PositionInformationComponent posInfo, Vector3 emitterSize, Vector3 offset)
        {

            // Returns components rather than an entity. Nothing here creates an Entity or calls
            // AddEmitter.
            List<IComponent> list = new List<IComponent>();

            // The smallest direction in this class: 0.00125 on X and Y.
            Vector3 direction = new Vector3( 0.00125f, 0.00125f, 0f );

            // Particle Components
            Texture2D[] textures = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Screens/Common/dust particles/particle_big"),
                ContentLoader.Load<Texture2D>("Screens/Common/dust particles/particle_small")
            };

            // Fifty particles.
            const int count = 50;
            // The entity argument is null. The caller's emit size and offset are used, with start
            // 0, a duration of int.MaxValue, and floats 8, 1 and 0.5.
            AiParticles aiParticles = new AiParticles( null, posInfo, emitterSize, offset, 0, int.MaxValue, direction, Vector3.Zero, 8f, 1f, .5f, count, true, true, false, true );
            // The AI component goes into the list first.
            list.Add( aiParticles );

            // Drawn on FRONT1 from the caller's position component.
            GxParticles gxParticles = new GxParticles(posInfo, GRAPHICS_LAYER.FRONT1, aiParticles, count, textures );

            // The graphics component comes second, so the list always holds exactly these two, in
            // this order.
            list.Add( gxParticles );
            return list;
        }

        #region level complete screen

        /// <summary>
        /// Creates an explosion particle emitter
        /// </summary>
        internal static void WallExplosion(Vector3 origin)
        {
            // A new entity per call. The spawn box is larger than the other bursts' boxes.
            Entity leavesEntity = new Entity();
            BoundingBox box = new BoundingBox();
            // A 192 by 192 square around origin (96 each way). For origin (500, 400, 0) it runs
            // from (404, 304, -1) to (596, 496, 1).
            box.Min = origin + new Vector3(-96f, -96f, -1f);
            box.Max = origin + new Vector3(96f, 96f, 1f);

            // 750 on every axis.
            Vector3 direction = new Vector3(750f);

            // Casts the current screen to LevelScreen. An explicit cast of a non-level screen
            // throws InvalidCastException, and a null screen makes the Zone access throw
            // NullReferenceException.
            string zoneName = ((LevelScreen)ScreenManager.currentScreen).Zone.Name;

            // Each texture path is built from the zone name, so every zone needs its own
            // Walls/bombable/particles folder holding all four textures.
            Texture2D[] textures = new Texture2D[]
            {
                ContentLoader.Load<Texture2D>("Screens/Levels/" + zoneName + "/Walls/bombable/particles/big_white"),
                ContentLoader.Load<Texture2D>("Screens/Levels/" + zoneName + "/Walls/bombable/particles/big_yellow"),
                ContentLoader.Load<Texture2D>("Screens/Levels/" + zoneName + "/Walls/bombable/particles/small_white"),
                ContentLoader.Load<Texture2D>("Screens/Levels/" + zoneName + "/Walls/bombable/particles/small_yellow")
            };

            // Two hundred particles.
            int count = 200;
            // Floats 1, 2 and 1, the same as PotExplosion.
            AiParticles aiParticles = new AiParticles(leavesEntity, box, direction, new Vector3(0f, 0f, 0f), 1f, 2f, 1f, count, true, true, true, false, false);
            aiParticles.linear = false;
            PositionInformationComponent posInfo = new PositionInformationComponent();
            // Drawn at origin.
            posInfo.Position = origin;

            // FRONT1.
            GxParticles gxParticles = new GxParticles(posInfo, GRAPHICS_LAYER.FRONT1, aiParticles, count, textures);

            leavesEntity.AddComponent(aiParticles);
            leavesEntity.AddComponent(posInfo);
            leavesEntity.AddComponent(gxParticles);

            // Registered immediately.
            ParticleEmitterHandler.AddEmitter(leavesEntity);
        }

        #endregion
    }
}
