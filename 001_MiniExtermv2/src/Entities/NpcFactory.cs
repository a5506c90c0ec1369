/*
 * Builds NPC entities by wiring a shared set of components around one position component and one
 * state object per NPC, and builds the animations and death effects those NPCs use. The animation
 * builders load sprite sheets through ContentLoader and cut each into frames with
 * AnAnimation2.CreateFrames. Each prefab passes the same posInfo and state into its animation,
 * collider, health, AI and audio, so they all read and write the same NPC data. The AI is
 * constructed after the pieces it references. The death helpers attach timed effects: fades, splat
 * animations and a TimerDelete that ends the entity. BossDeath returns its components for the
 * caller to attach, while NPCDeath adds them straight to the entity.
 */
using System.Collections.Generic;
using MiniExterm_v2.Components;
using MiniExterm_v2.Subsystems.Graphics;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems;
using MiniExterm_v2.Components.Physics;
using MiniExterm_v2.Components.Graphics;
using Microsoft.Xna.Framework.Input;
using MiniExterm_v2.Subsystems.Content;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components.NPC;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.AI;
using MiniExterm_v2.Components.Audio;
using MiniExterm_v2.Subsystems.Audio;

namespace MiniExterm_v2.Entities
{
    public static class NpcFactory
    {
        #region NpcAnimation
        /// <summary>
        /// Builds one texture row with the four walk sheets in the order left, right, down, up, and
        /// one frame row per sheet in that same order. All four directions get identical
        /// CreateFrames arguments (4 and 125), so a sheet with a different layout needs its own
        /// call.
        /// </summary>
        public static NpcAnimation CreateAntAnimation(NpcState state, PositionInformationComponent posInfo, GRAPHICS_LAYER layer)
        {
            Texture2D[][] textures = new Texture2D[1][];
            textures[0] = new Texture2D[]
            {
                //walk left
                ContentLoader.Load<Texture2D>("NPC/Ant/walk_left"),
                
                //walk right
                ContentLoader.Load<Texture2D>("NPC/Ant/walk_right"),

                //walk down
                ContentLoader.Load<Texture2D>("NPC/Ant/walk_down"),

                //walk up
                ContentLoader.Load<Texture2D>("NPC/Ant/walk_up")
            };

            // Row k of frames is cut from textures[0][k], so index k means the same direction in
            // both arrays. Keep the two orders in step when adding or reordering directions.
            AnAnimation2.Frame[][] frames = new AnAnimation2.Frame[4][];
            frames[0] = AnAnimation2.CreateFrames(4, 125, textures[0][0]);       //Walk Left
            frames[1] = AnAnimation2.CreateFrames(4, 125, textures[0][1]);      //Walk Right
            frames[2] = AnAnimation2.CreateFrames(4, 125, textures[0][2]);       //Walk Down
            frames[3] = AnAnimation2.CreateFrames(4, 125, textures[0][3]);      //Walk Up

            return new NpcAnimation(state, posInfo, textures, frames, layer);
        }

        public static NpcAnimation CreateArmouredAntAnimation(NpcState state, PositionInformationComponent posInfo, GRAPHICS_LAYER layer)
        {
            // Uses two texture rows: row 0 is the plain ant's walk sheets and row 1 the helmet
            // sheets. Frames are cut from row 0 only, so row 1 reaches NpcAnimation only through
            // the textures array.
            Texture2D[][] textures = new Texture2D[2][];
            textures[0] = new Texture2D[]
            {
                //walk left
                ContentLoader.Load<Texture2D>("NPC/Ant/walk_left"),
                
                //walk right
                ContentLoader.Load<Texture2D>("NPC/Ant/walk_right"),

                //walk down
                ContentLoader.Load<Texture2D>("NPC/Ant/walk_down"),

                //walk up
                ContentLoader.Load<Texture2D>("NPC/Ant/walk_up")
            };

            // The helmet row follows the same left, right, down, up order as row 0, so column k of
            // both rows refers to the same direction.
            textures[1] = new Texture2D[]
            {
                //walk left
                ContentLoader.Load<Texture2D>("NPC/ArmouredAnt/walk_left_helmet"),
                
                //walk right
                ContentLoader.Load<Texture2D>("NPC/ArmouredAnt/walk_right_helmet"),

                //walk down
                ContentLoader.Load<Texture2D>("NPC/ArmouredAnt/walk_down_helmet"),

                //walk up
                ContentLoader.Load<Texture2D>("NPC/ArmouredAnt/walk_up_helmet")
            };

            AnAnimation2.Frame[][] frames = new AnAnimation2.Frame[4][];
            frames[0] = AnAnimation2.CreateFrames(4, 125, textures[0][0]);       //Walk Left
            frames[1] = AnAnimation2.CreateFrames(4, 125, textures[0][1]);      //Walk Right
            frames[2] = AnAnimation2.CreateFrames(4, 125, textures[0][2]);       //Walk Down
            frames[3] = AnAnimation2.CreateFrames(4, 125, textures[0][3]);      //Walk Up

            return new NpcAnimation(state, posInfo, textures, frames, layer);
        }

        public static NpcAnimation CreateFireAntAnimation(NpcState state, PositionInformationComponent posInfo, GRAPHICS_LAYER layer)
        {
            Texture2D[][] textures = new Texture2D[2][];
            textures[0] = new Texture2D[]
            {
                //walk left
                ContentLoader.Load<Texture2D>("NPC/Ant/walk_left"),
                
                //walk right
                ContentLoader.Load<Texture2D>("NPC/Ant/walk_right"),

                //walk down
                ContentLoader.Load<Texture2D>("NPC/Ant/walk_down"),

                //walk up
                ContentLoader.Load<Texture2D>("NPC/Ant/walk_up")
            };

            // The fire ant's second row uses the same left, right, down, up order as row 0. As
            // with the armoured ant, frames are built from row 0 alone.
            textures[1] = new Texture2D[]
            {
                //walk left
                ContentLoader.Load<Texture2D>("NPC/FireAnt/walk_left"),
                
                //walk right
                ContentLoader.Load<Texture2D>("NPC/FireAnt/walk_right"),

                //walk down
                ContentLoader.Load<Texture2D>("NPC/FireAnt/walk_down"),

                //walk up
                ContentLoader.Load<Texture2D>("NPC/FireAnt/walk_up_strap")
            };

            AnAnimation2.Frame[][] frames = new AnAnimation2.Frame[4][];
            frames[0] = AnAnimation2.CreateFrames(4, 125, textures[0][0]);       //Walk Left
            frames[1] = AnAnimation2.CreateFrames(4, 125, textures[0][1]);      //Walk Right
            frames[2] = AnAnimation2.CreateFrames(4, 125, textures[0][2]);       //Walk Down
            frames[3] = AnAnimation2.CreateFrames(4, 125, textures[0][3]);      //Walk Up

            return new NpcAnimation(state, posInfo, textures, frames, layer);
        }
        #endregion
        #region Normal Boss Animation
        /// <summary>
        /// The single texture row holds seven sheets: the four walk directions, then turret
        /// rotation, injured loop and death fade. The frame rows use the same seven indices.
        /// </summary>
        public static NpcAnBossGeneral CreateBossGeneralAnimation(NpcStateBossGeneral state, PositionInformationComponent posInfo, GRAPHICS_LAYER layer)
        {            
            Texture2D[][] textures = new Texture2D[1][];
            textures[0] = new Texture2D[]
            {
                //walk left
                ContentLoader.Load<Texture2D>("NPC/BossGeneral/walk_left_v1"),
                
                //walk right
                ContentLoader.Load<Texture2D>("NPC/BossGeneral/walk_right_v1"),

                //walk down
                ContentLoader.Load<Texture2D>("NPC/BossGeneral/walk_down_v1"),

                //walk up
                ContentLoader.Load<Texture2D>("NPC/BossGeneral/walk_up_v1"),

                //turret rotation
                ContentLoader.Load<Texture2D>("NPC/BossGeneral/turret_rotate_CW_v1"),

                //injured loop
                ContentLoader.Load<Texture2D>("NPC/BossGeneral/injured_loop_v1"),
                
                //death fade
                ContentLoader.Load<Texture2D>("NPC/BossGeneral/death_fade_v1"),
            };

            AnAnimation2.Frame[][] frames = new AnAnimation2.Frame[7][];
            frames[0] = AnAnimation2.CreateFrames(4, 125, textures[0][0]);       //Walk Left
            frames[1] = AnAnimation2.CreateFrames(4, 125, textures[0][1]);      //Walk Right
            frames[2] = AnAnimation2.CreateFrames(4, 125, textures[0][2]);       //Walk Down
            frames[3] = AnAnimation2.CreateFrames(4, 125, textures[0][3]);      //Walk Up
            // The turret sheet is cut with 8 instead of 4. The death fade below uses 6 and 300 in
            // place of the 4 and 125 used by the other rows.
            frames[4] = AnAnimation2.CreateFrames(8, 125, textures[0][4]);      //Turret Rotation
            frames[5] = AnAnimation2.CreateFrames(4, 125, textures[0][5]);      //Injured Loop
            frames[6] = AnAnimation2.CreateFrames(6, 300, textures[0][6]);      //Death Fade    
          
            // Overwrites Size on every frame of every row, turret and death included, with 267 by
            // 276. Whatever size CreateFrames derived is replaced, so all seven boss sheets must
            // share that frame size.
            foreach (AnAnimation2.Frame[] ary in frames)
            {
                foreach (AnAnimation2.Frame frame in ary)
                {
                    frame.Size = new Vector2(267.0f, 276.0f);
                }
            }
            return new NpcAnBossGeneral(state, posInfo, textures, frames, layer);
        }
        #endregion

        #region Prefabs
        /// <summary>
        /// Creates every component first and attaches them all at the end. This prefab gets no
        /// detection radius or detect audio, and its AI receives two Vector2 pairs, (3000, 5000)
        /// and (2000, 3000), instead of a detection component.
        /// </summary>
        public static Entity CreateNormalAnt(Vector3 location)
        {
            Entity ant = new Entity();
            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = location;                        
            NpcState state = new NpcState();
            state.speedModifier = 50.0f;

            NpcAnimation npcAnim = NpcFactory.CreateAntAnimation(state, posInfo, GRAPHICS_LAYER.FRONT1);
            
            // Collision sphere with offset (0, -50, 0) and radius 50. The armoured and fire ants
            // use the same shape, while the boss doubles both to (0, -100, 0) and 100.
            IPhysicsComponent draggable = new PxStaticSphere(posInfo, new BoundingSphere(new Vector3(0, -50, 0), 50));
            draggable.ObjType = PXObjectType.SmallNpc;
            // Health receives the entity itself plus the shared state, position and collider. Its
            // value of 4 is half the armoured and fire ants' 8 and an eighth of the boss's 32.
            // This is the only prefab whose vulnerability list includes Swat, Spray and Trap; the
            // others list Pot, Bomb and Bait only.
            NpcHealth health = new NpcHealth(ant, state, NPCType.Ant, 4, posInfo, draggable, new List<NpcHealth.Vulnerabilities>() { NpcHealth.Vulnerabilities.Swat, NpcHealth.Vulnerabilities.Spray, NpcHealth.Vulnerabilities.Pot, NpcHealth.Vulnerabilities.Bomb, NpcHealth.Vulnerabilities.Bait, NpcHealth.Vulnerabilities.Trap});
            
            // Built after the animation, collider and health because its constructor takes
            // references to all of them along with posInfo and state.
            NpcAiNormalAnt ai = new NpcAiNormalAnt(ant, posInfo, state, npcAnim, draggable, health, new Vector2(3000, 5000), new Vector2(2000, 3000));
            AudioNpcWalk audio_npc_walk = new AudioNpcWalk(posInfo, state);
            ant.AddComponent(audio_npc_walk);
            ant.AddComponent(ai);
            ant.AddComponent(draggable);
            ant.AddComponent(posInfo);
            ant.AddComponent(npcAnim);
            ant.AddComponent(state);
            ant.AddComponent(health);
            
            return ant;
        }

        /// <summary>
        /// Unlike the normal ant, each component is attached immediately after it is created. The
        /// order still keeps every dependency constructed before the component that takes it.
        /// </summary>
        public static Entity CreateArmouredAnt(Vector3 location)
        {
            Entity ant = new Entity();
            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = location;
            ant.AddComponent(posInfo);

            // An NpcStateArmouredAnt is passed to CreateArmouredAntAnimation's NpcState parameter
            // and to NpcHealth, so these components share one state object.
            NpcStateArmouredAnt state = new NpcStateArmouredAnt();
            state.speedModifier = 50.0f;
            ant.AddComponent(state);
            
            NpcAnimation npcAnim = NpcFactory.CreateArmouredAntAnimation(state, posInfo, GRAPHICS_LAYER.FRONT1);
            ant.AddComponent(npcAnim);

            IPhysicsComponent draggable = new PxStaticSphere(posInfo, new BoundingSphere(new Vector3(0, -50, 0), 50));
            draggable.ObjType = PXObjectType.SmallNpc;
            ant.AddComponent(draggable);

            NpcHealth health = new NpcHealth(ant, state, NPCType.ArmouredAnt, 8, posInfo, draggable, new List<NpcHealth.Vulnerabilities>() { NpcHealth.Vulnerabilities.Pot, NpcHealth.Vulnerabilities.Bomb, NpcHealth.Vulnerabilities.Bait });
            ant.AddComponent(health);

            // The detection sphere is offset (0, -40, 0) with radius 672 and lists only Player
            // objects. The final argument is true here and false for the fire ant, which is the
            // only difference between the two detection setups.
            NpcDetectionRadius detectionRadius = new NpcDetectionRadius(posInfo, state, health, new BoundingSphere(new Vector3(0, -40, 0), 672), new List<PXObjectType>() { PXObjectType.Player }, true);
            ant.AddComponent(detectionRadius);

            NpcAiArmouredAnt ai = new NpcAiArmouredAnt(ant, posInfo, state, npcAnim, draggable, health, detectionRadius);
            ant.AddComponent(ai);
                      
            AudioNpcWalk audio_npc_walk = new AudioNpcWalk(posInfo, state);
            ant.AddComponent(audio_npc_walk);

            // The armoured and fire ants add AudioNpcDetect; the normal ant and the boss do not.
            AudioNpcDetect audio_npc_detect = new AudioNpcDetect(posInfo, state);
            ant.AddComponent(audio_npc_detect);

            return ant;
        }

        /// <summary>
        /// Mirrors CreateArmouredAnt except for the state type, NPCType, animation builder, AI
        /// class and the false detection flag. The collider is also held as PxStaticSphere rather
        /// than IPhysicsComponent.
        /// </summary>
        public static Entity CreateFireAnt(Vector3 location)
        {
            Entity ant = new Entity();
            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = location;
            ant.AddComponent(posInfo);
            
            NpcStateFireAnt state = new NpcStateFireAnt();
            state.speedModifier = 50.0f;
            ant.AddComponent(state);

            NpcAnimation npcAnim = NpcFactory.CreateFireAntAnimation(state, posInfo, GRAPHICS_LAYER.FRONT1);
            ant.AddComponent(npcAnim);

            PxStaticSphere draggable = new PxStaticSphere(posInfo, new BoundingSphere(new Vector3(0, -50, 0), 50));
            draggable.ObjType = PXObjectType.SmallNpc;
            ant.AddComponent(draggable);

            NpcHealth health = new NpcHealth(ant, state, NPCType.FireAnt, 8, posInfo, draggable, new List<NpcHealth.Vulnerabilities>() { NpcHealth.Vulnerabilities.Pot, NpcHealth.Vulnerabilities.Bomb, NpcHealth.Vulnerabilities.Bait });
            ant.AddComponent(health);
            
            NpcDetectionRadius detectionRadius = new NpcDetectionRadius(posInfo, state, health, new BoundingSphere(new Vector3(0, -40, 0), 672), new List<PXObjectType>() { PXObjectType.Player }, false);
            ant.AddComponent(detectionRadius);

            NpcAiFireAnt ai = new NpcAiFireAnt(ant, posInfo, state, npcAnim, draggable, health, detectionRadius);
            ant.AddComponent(ai);
            
            AudioNpcWalk audio_npc_walk = new AudioNpcWalk(posInfo, state);
            ant.AddComponent(audio_npc_walk);
            
            AudioNpcDetect audio_npc_detect = new AudioNpcDetect(posInfo, state);
            ant.AddComponent(audio_npc_detect);

            return ant;
        }

        #region Boss
        /// <summary>
        /// Compared with the ants, the boss sets speedModifier to 100 instead of 50 and uses a
        /// BigNpc collider of radius 100. It has 32 health, uses the boss detection type with
        /// radius 1000, and walks with the "BossGeneralFootfall" cue. It has no detect audio.
        /// </summary>
        public static Entity CreateBossGeneral(Vector3 location)
        {
            Entity npc = new Entity();
            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = location;
            npc.AddComponent(posInfo);

            NpcStateBossGeneral state = new NpcStateBossGeneral();
            state.speedModifier = 100.0f;
            npc.AddComponent(state);

            NpcAnBossGeneral npcAnim = NpcFactory.CreateBossGeneralAnimation(state, posInfo, GRAPHICS_LAYER.FRONT1);
            npc.AddComponent(npcAnim);

            PxStaticSphere draggable = new PxStaticSphere(posInfo, new BoundingSphere(new Vector3(0, -100, 0), 100));
            draggable.ObjType = PXObjectType.BigNpc;
            npc.AddComponent(draggable);

            NpcHealth health = new NpcHealth(npc, state, NPCType.BossGeneral, 32, posInfo, draggable, new List<NpcHealth.Vulnerabilities>() { NpcHealth.Vulnerabilities.Pot, NpcHealth.Vulnerabilities.Bomb, NpcHealth.Vulnerabilities.Bait });
            npc.AddComponent(health);

            NpcDetectionRadiusBoss detectionRadius = new NpcDetectionRadiusBoss(posInfo, state, health, new BoundingSphere(new Vector3(0, -100, 0), 1000), new List<PXObjectType>() { PXObjectType.Player }, false);
            npc.AddComponent(detectionRadius);

            NpcAiBossGeneral ai = new NpcAiBossGeneral(npc, posInfo, state, npcAnim, draggable, health, detectionRadius);
            npc.AddComponent(ai);

            AudioNpcWalk audio_npc_walk = new AudioNpcWalk(posInfo, state, "BossGeneralFootfall");
            npc.AddComponent(audio_npc_walk);

            return npc;
        }

        /// <summary>
        /// Attaches nothing itself: it returns the camera shake, explosion sound, 22 staggered
        /// splats with their fades, a fade of the boss sprite and a TimerDelete for ent. The caller
        /// must add them for any of it to run.
        /// </summary>
        public static List<IComponent> BossDeath(Entity ent, PositionInformationComponent npcPos, NpcAnimation npcAnim)
        {
            List<IComponent> comps = new List<IComponent>();
            Texture2D small = ContentLoader.Load<Texture2D>("NPC/BossDeath/small_splatExplosion");
            Texture2D medium = ContentLoader.Load<Texture2D>("NPC/BossDeath/medium_splatExplosion");
            Texture2D large = ContentLoader.Load<Texture2D>("NPC/BossDeath/big_splatExplosion");

            // The shake is bound to the camera's posInfo, with a 10 by 10 rectangle centred on the
            // camera position at call time. For example, a camera at (400, 300) gives a rectangle
            // at (395, 295). The rectangle is not recomputed if the camera moves later.
            GxShake shake = new GxShake(GraphicsEngine.camera.posInfo, new Rectangle((int)GraphicsEngine.camera.posInfo.Position.X - 5, (int)GraphicsEngine.camera.posInfo.Position.Y - 5, 10, 10), 0, 4000); 
            shake.IsSystemComponent = true;
            comps.Add(shake);

            AudioBackground sound = new AudioBackground(GraphicsEngine.camera.posInfo, AudioManager.GetCue("BossGeneralExplode"), 50);
            comps.Add(sound);

            // Twenty-two splat positions, each a new component holding a copy of npcPos.Position
            // plus an offset. The splats stay where the boss died even if npcPos changes
            // afterwards. The seven offsets repeat three times, and an extra (0, 0) closes the
            // second group.
            PositionInformationComponent[] posInfos = new PositionInformationComponent[]
            {
                new PositionInformationComponent(){Position = npcPos.Position + new Vector3(10, 10, 0)},
                new PositionInformationComponent(){Position = npcPos.Position + new Vector3(0, 20, 0)},
                new PositionInformationComponent(){Position = npcPos.Position + new Vector3(-50, -50, 0)},
                new PositionInformationComponent(){Position = npcPos.Position + new Vector3(-50, 30, 0)},
                new PositionInformationComponent(){Position = npcPos.Position + new Vector3(50, 0, 0)},
                new PositionInformationComponent(){Position = npcPos.Position + new Vector3(0, -75, 0)},
                new PositionInformationComponent(){Position = npcPos.Position + new Vector3(0, 0, 0)},
                new PositionInformationComponent(){Position = npcPos.Position + new Vector3(10, 10, 0)},
                new PositionInformationComponent(){Position = npcPos.Position + new Vector3(0, 20, 0)},
                new PositionInformationComponent(){Position = npcPos.Position + new Vector3(-50, -50, 0)},
                new PositionInformationComponent(){Position = npcPos.Position + new Vector3(-50, 30, 0)},
                new PositionInformationComponent(){Position = npcPos.Position + new Vector3(50, 0, 0)},
                new PositionInformationComponent(){Position = npcPos.Position + new Vector3(0, -75, 0)},
                new PositionInformationComponent(){Position = npcPos.Position + new Vector3(0, 0, 0)},
                new PositionInformationComponent(){Position = npcPos.Position + new Vector3(0, 0, 0)},
                new PositionInformationComponent(){Position = npcPos.Position + new Vector3(10, 10, 0)},
                new PositionInformationComponent(){Position = npcPos.Position + new Vector3(0, 20, 0)},
                new PositionInformationComponent(){Position = npcPos.Position + new Vector3(-50, -50, 0)},
                new PositionInformationComponent(){Position = npcPos.Position + new Vector3(-50, 30, 0)},
                new PositionInformationComponent(){Position = npcPos.Position + new Vector3(50, 0, 0)},
                new PositionInformationComponent(){Position = npcPos.Position + new Vector3(0, -75, 0)},
                new PositionInformationComponent(){Position = npcPos.Position + new Vector3(0, 0, 0)},
            };

            AnAnimation[] anims = new AnAnimation[posInfos.Length];
            GxLinearFadeIn[] fadeIns = new GxLinearFadeIn[posInfos.Length];
            GxLinearFadeOut[] fadeOuts = new GxLinearFadeOut[posInfos.Length];
            for (int i = 0; i < posInfos.Length; i++)
            {
                Texture2D tex = null;
                // Cycles small, medium, large by index. For 22 entries that gives 8 small (0, 3,
                // …, 21), 7 medium and 7 large. One branch always matches a non-negative i, so tex
                // is never left null.
                if (i % 3 == 0)
                    tex = small;
                if (i % 3 == 1 )
                    tex = medium;
                if(i % 3 == 2)
                    tex = large;

                // Each sheet is treated as seven frames side by side. For example, a
                // 700-pixel-wide sheet gives 100-pixel frames at full sheet height.
                anims[i] = new AnAnimation(posInfos[i], tex, new Vector2(tex.Width / 7, tex.Height), 50, 7, false, GRAPHICS_LAYER.FRONT3);
                // Starts invisible so that only the fade-in brings it up. A negative Elapsed of -i
                // * 250 staggers the splats; i = 4 starts at -1000.
                anims[i].Alpha = 0;
                anims[i].Elapsed = -i * 250;
                anims[i].PlayWhenPaused = true;

                comps.Add(anims[i]);
                // The fade-in's start value i * 250 matches the Elapsed stagger, and the
                // fade-out's start is 350 later. For i = 4 the values are 1000 and 1350, and for
                // the last splat (i = 21) they are 5250 and 5600.
                fadeIns[i] = new GxLinearFadeIn(anims[i], i * 250, 0);
                fadeIns[i].IsSystemComponent = true;
                comps.Add(fadeIns[i]);
                fadeOuts[i] = new GxLinearFadeOut(anims[i], (i * 250) + 350, 0);
                fadeOuts[i].IsSystemComponent = true;
                comps.Add(fadeOuts[i]);

                
            }

            // Fades the boss's own sprite with 2500 and 2750. This runs alongside the splats,
            // whose fade-in values range from 0 to 5250.
            GxLinearFadeOut outAnim = new GxLinearFadeOut(npcAnim, 2500, 2750);
            outAnim.IsSystemComponent = true;
            comps.Add(outAnim);

            // Removes the boss entity at 10050. That is well past every splat fade value above
            // (the largest is 5600).
            TimerDelete delete = new TimerDelete(ent, 10050);
            delete.IsSystemComponent = true;
            comps.Add(delete);

            return comps;
        }
        #endregion

        /// <summary>
        /// Builds a separate alert entity that shares the caller's posInfo instead of copying it,
        /// so the sign stays 128 above whatever that position holds. The fade gets 400 and 100, and
        /// the delete timer 550 lies just past their sum. Unlike the other effect helpers, these
        /// components are not flagged IsSystemComponent.
        /// </summary>
        public static Entity DetectionDialog(PositionInformationComponent posInfo)
        {
            Entity detectionSign = new Entity();
            Texture2D tex = ContentLoader.Load<Texture2D>("NPC/alert");

            GxStaticImage image = new GxStaticImage(posInfo, tex, new Vector2(tex.Width, tex.Height), tex.Bounds, GRAPHICS_LAYER.FRONT3, false, new Vector2(0, -128));
            detectionSign.AddComponent(image);
            GxLinearFadeOut fade = new GxLinearFadeOut(image, 400, 100);
            detectionSign.AddComponent(fade);
            TimerDelete delete = new TimerDelete(detectionSign, 550);
            detectionSign.AddComponent(delete);
            return detectionSign;
        }
        #endregion
        #region Component Generating Functions
        /// <summary>
        /// Adds its effects directly to ent and returns nothing, unlike BossDeath. The NPC's own
        /// sprite fades with 0 and 200, a four-frame splat fades with 0 and 750, and ent is deleted
        /// at 1000, after both.
        /// </summary>
        public static void NPCDeath(Entity ent, PositionInformationComponent posInfo, NpcAnimation npcAnim)
        {
            Texture2D tex = ContentLoader.Load<Texture2D>("NPC/death_splat");
            PositionInformationComponent splatPos = new PositionInformationComponent();
            // The splat gets its own position, copied once from the NPC's position with one unit
            // added in y. It does not follow later changes to posInfo.
            splatPos.Position = posInfo.Position + new Vector3(0, 1, 0);
            ent.AddComponent(splatPos);

            AnAnimation anim = new AnAnimation(splatPos, tex, new Vector2(tex.Width / 4, tex.Height), 100.0, 4, false, GRAPHICS_LAYER.FRONT1);
            ent.AddComponent(anim);

            GxLinearFadeOut pfade = new GxLinearFadeOut(anim, 0, 750);
            pfade.IsSystemComponent = true;
            ent.AddComponent(pfade);

            GxLinearFadeOut nfade = new GxLinearFadeOut(npcAnim, 0, 200);
            nfade.IsSystemComponent = true;
            ent.AddComponent(nfade);

            TimerDelete delete = new TimerDelete(ent, 1000);
            delete.IsSystemComponent = true;
            ent.AddComponent(delete);
        }
        #endregion
    }
}
