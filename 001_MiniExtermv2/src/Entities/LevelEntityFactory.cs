/*
 * Builds the entities that make up a level: map tiles, cookie jars, doors, an end-of-level
 * trigger, score popups, the boss countdown, the boss death sequence and the pause screen. Most
 * builders create an Entity and attach a PositionInformationComponent first. Graphics, physics,
 * AI, timer and message components then take that component as their anchor. Tile builders load
 * the zone into the shared Tileset singleton and ask it for a tile. The timed sequences set
 * AIEngine.Paused and schedule messages with TimerMessage. The pause screen's parts listen for
 * RESUME_GAME, and the private callbacks at the end clear the pause flag before they post a
 * message or queue the next screen.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Components.Audio;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Components.Input;
using MiniExterm_v2.Components.Physics;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Subsystems;
using MiniExterm_v2.Subsystems.AI;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.GameController.Messages;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Subsystems.Physics;
using MiniExterm_v2.Subsystems.Screen;
using MiniExterm_v2.Utilities;
using MiniExterm_v2.State;
using Microsoft.Xna.Framework.Content;
using MiniExterm_v2.Components.Player;

namespace MiniExterm_v2.Entities
{
    /// <summary>
    /// The class declares no fields. The state its methods change lives in static members of other
    /// classes, such as Tileset.Instance, AIEngine.Paused, ScreenManager.currentScreen and
    /// GameController.
    /// </summary>
    public static class LevelEntityFactory
    {
        /// <summary>
        /// Floor tile at pos. The zone's tileset is loaded, then a tile with no facing is
        /// requested, with its decoration parsed from the type string by
        /// TileDescription.GetDecoration.
        /// </summary>
        public static Entity CreateFloorPiece(ZoneInfo zone, Vector3 pos, string type)
        {
            // Every tile builder here calls Load before GetTile, so callers do not need to load
            // the zone's tileset themselves.
            Tileset.Instance.Load(zone);
            return Tileset.Instance.GetTile(pos,
                TileDescription.Direction.None,
                TileDescription.Type.Floor,
                TileDescription.GetDecoration(type));
        }

        /// <summary>
        /// Makes the same Tileset call as CreateFloorPiece (floor type, no facing, decoration from
        /// the string), so both builders request an identical tile for the same arguments.
        /// </summary>
        public static Entity CreateOutsidePiece(ZoneInfo zone, Vector3 pos, string type)
        {
            Tileset.Instance.Load(zone);
            return Tileset.Instance.GetTile(pos,
                TileDescription.Direction.None,
                TileDescription.Type.Floor,
                TileDescription.GetDecoration(type));
        }

        /// <summary>
        /// Solid block tile with Decoration.None. The pushable, breakable and throwable builders
        /// below differ from it only in the decoration they pass.
        /// </summary>
        public static Entity CreateStaticBlockPiece(ZoneInfo zone, Vector3 pos)
        {
            Tileset.Instance.Load(zone);
            return Tileset.Instance.GetTile(pos,
                TileDescription.Direction.None,
                TileDescription.Type.Block,
                TileDescription.Decoration.None);
        }

        /// <summary>
        /// General block builder for callers that already hold a parsed TileDescription.Decoration
        /// rather than a level-data string.
        /// </summary>
        public static Entity CreateBlock(ZoneInfo zone, Vector3 pos, TileDescription.Decoration decor)
        {
            Tileset.Instance.Load(zone);
            return Tileset.Instance.GetTile(pos, TileDescription.Direction.None, TileDescription.Type.Block, decor);
        }

        public static Entity CreatePushableBlockPiece(ZoneInfo zone, Vector3 pos)
        {
            Tileset.Instance.Load(zone);
            return Tileset.Instance.GetTile(pos,
                TileDescription.Direction.None,
                TileDescription.Type.Block,
                TileDescription.Decoration.Pushable);
        }

        /// <summary>
        /// Breakable blocks are requested as Block tiles carrying Decoration.Cracked.
        /// </summary>
        public static Entity CreateBreakableBlockPiece(ZoneInfo zone, Vector3 pos)
        {
            Tileset.Instance.Load(zone);
            return Tileset.Instance.GetTile(pos,
                TileDescription.Direction.None,
                TileDescription.Type.Block,
                TileDescription.Decoration.Cracked);
        }

        /// <summary>
        /// Throwable blocks use the same Block type with Decoration.Throwable.
        /// </summary>
        public static Entity CreateThrowableBlockPiece(ZoneInfo zone, Vector3 pos)
        {
            Tileset.Instance.Load(zone);
            return Tileset.Instance.GetTile(pos,
                TileDescription.Direction.None,
                TileDescription.Type.Block,
                TileDescription.Decoration.Throwable);
        }

        public enum WallDecorations
        {
            Paintings,
            Paintings2,
            Window,
            None
        }

        /// <summary>
        /// Facing passed to CreateDoorPiece. The door switch handles only Left, Right, Top and
        /// Bottom, so for any corner value no prefix is added to the sprite path and the three
        /// offset positions are not assigned.
        /// </summary>
        public enum WallDirection
        {
            Left,
            Right,
            Top,
            Bottom,
            BottomLeftCorner,
            BottomRightCorner,
            TopRightCorner,
            TopLeftCorner,
            BottomLeftReverseCorner,
            BottomRightReverseCorner,
            TopRightReverseCorner,
            TopLeftReverseCorner
        }

        /// <summary>
        /// String overload for level data. Each string is parsed by its TileDescription helper, and
        /// the results are forwarded to the typed overload below.
        /// </summary>
        public static Entity CreateWallPiece(ZoneInfo zone, Vector3 pos, string dir, string type, string decor)
        {
            return CreateWallPiece(zone, pos,
                TileDescription.GetDirection(dir),
                TileDescription.GetType(type),
                TileDescription.GetDecoration(decor));
        }

        /// <summary>
        /// Loads the zone's tileset, then requests a Wall tile at pos with the given facing and
        /// decoration.
        /// </summary>
        public static Entity CreateWallPiece(ZoneInfo zone, Vector3 pos, TileDescription.Direction dir, TileDescription.Type type, TileDescription.Decoration decor)
        {
            Tileset.Instance.Load(zone);            
            return Tileset.Instance.GetTile(pos, dir, TileDescription.Type.Wall, decor);
        }

        /// <summary>
        /// Cookie jar. One entity holds a full image and an empty image, a static physics block
        /// tagged CookieJar, and a CookiePotAi that receives the block, the item and both images.
        /// The zone argument is not read.
        /// </summary>
        public static Entity CreateCookieJarPiece(ZoneInfo zone, Vector3 pos, string item)
        {
            Entity e = new Entity();

            // Both jar images and the physics block are built from this one position component, so
            // they all anchor at pos.
            PositionInformationComponent p = new PositionInformationComponent();
            p.Position = pos;
            e.AddComponent(p);

            // Full jar image
            Texture2D fTex = ContentLoader.Load<Texture2D>("Screens/Levels/Common/item_jar_full_128");
            // The full image and the empty image are both attached on the MAIN layer. Both are
            // also passed to CookiePotAi, together with the item it holds.
            GxStaticImage staticFull = new GxStaticImage(p, fTex, new Vector2(fTex.Width, fTex.Height), fTex.Bounds, GRAPHICS_LAYER.MAIN);
            e.AddComponent(staticFull);

            // Empty jar image
            Texture2D eTex = ContentLoader.Load<Texture2D>("Screens/Levels/Common/item_jar_empty_128");
            GxStaticImage staticEmpt = new GxStaticImage(p, eTex, new Vector2(eTex.Width, eTex.Height), eTex.Bounds, GRAPHICS_LAYER.MAIN);
            e.AddComponent(staticEmpt);

            // Static physics component
            PxStaticBlock pxBlock = new PxStaticBlock(p, new BoundingBox(
                new Vector3(-63, -127, -63), new Vector3(64, 0, 64)));
            // The box set just above spans x and z from -63 to 64 and y from -127 to 0. That makes
            // a block 127 units on each side that rises from pos toward negative y.
            pxBlock.ObjType = PXObjectType.CookieJar;
            e.AddComponent(pxBlock);

            GameItem itemType = GameItem.NONE;
            // Maps the level-data string to an item. Matching is exact and case-sensitive, so
            // "key", an unknown word or null all leave GameItem.NONE.
            switch (item)
            {
                case "Key":
                    itemType = GameItem.KEY;
                    break;
                case "Heart":
                    itemType = GameItem.HEART;
                    break;
            }

            // CookiePotAI component
            CookiePotAi pCookieAi = new CookiePotAi(pxBlock, itemType, staticFull, staticEmpt);
            e.AddComponent(pCookieAi);

            return e;
        }

        /// <summary>
        /// Door. A base position carries the locked image and its physics block. Three more
        /// positions carry the open-state top, the animated back glow and the open frame, each at a
        /// facing-dependent offset. DoorAI is given every part along with the facing and base
        /// position.
        /// </summary>
        public static Entity CreateDoorPiece(ZoneInfo zone, Vector3 pos, WallDirection dir)
        {
            Entity e = new Entity();

            #region Components
            // p is the base position shared by the locked image and the locked physics block. It
            // is added to the entity only at the end, after all the open-state parts.
            PositionInformationComponent p = new PositionInformationComponent();
            p.Position = pos;

            // Example: for a zone named Z facing Left, the prefix becomes
            // Screens/Levels/Z/Door/left_. The locked texture is then
            // Screens/Levels/Z/Door/left_door_locked, and the open top is
            // Screens/Levels/Z/Door/left_open/top.
            string spritePath = "Screens/Levels/" + zone.Name + "/Door/";

            // Three separate position components are attached so the open top, the glow and the
            // frame can each sit at their own offset from pos.
            PositionInformationComponent pGx = new PositionInformationComponent();
            e.AddComponent(pGx);

            PositionInformationComponent pBackGlow = new PositionInformationComponent();
            e.AddComponent(pBackGlow);

            PositionInformationComponent pOpenFrame = new PositionInformationComponent();
            e.AddComponent(pOpenFrame);

            // Locked image
            Texture2D lockedTex;
            GxStaticImage gxLocked;
            PxStaticBlock physLocked;

            Texture2D openTex;
            Texture2D glowTex;
            Texture2D openFrameTex;
            GxStaticImage gxOpenDoor;
            GxStaticImage gxOpenFrame;
            AnAnimation gxBackGlow;           

            // Worked example for Left with pos (500, 300, 0): open top at (440, 300, 0), glow at
            // (536, 300, 0), frame at (536, 270, 0). Right mirrors these x offsets.
            switch (dir)
            {
                case WallDirection.Left:
                    spritePath += "left_";
                    pGx.Position = pos + new Vector3(-60, 0, 0);
                    pBackGlow.Position = pos + new Vector3(36, 0, 0);
                    pOpenFrame.Position = pos + new Vector3(36, -30, 0);
                    break;
                case WallDirection.Right:
                    spritePath += "right_";
                    pGx.Position = pos + new Vector3(60, 0, 0);
                    pBackGlow.Position = pos + new Vector3(-36, 0, 0);
                    pOpenFrame.Position = pos + new Vector3(-36, -30, 0);
                    break;
                // Top lifts only the open top, by 120. The glow and the frame stay at pos.
                case WallDirection.Top:
                    spritePath += "top_";          
                    pGx.Position = pos + new Vector3(0, -120, 0);
                    pBackGlow.Position = pos;
                    pOpenFrame.Position = pos;
                    break;
                case WallDirection.Bottom:
                    // Bottom keeps the open top at pos and lifts the glow and the frame by 72.
                    spritePath += "bottom_";
                    pGx.Position = pos + new Vector3(0, 0, 0);
                    pBackGlow.Position = pos + new Vector3(0, -72, 0);
                    pOpenFrame.Position = pos + new Vector3(0, -72, 0);
                    break;
            }

            // Static image graphics component
            lockedTex = ContentLoader.Load<Texture2D>(spritePath + "door_locked");
            // The locked image uses the base position p, not any of the offset positions.
            gxLocked = new GxStaticImage(p, lockedTex, new Vector2(lockedTex.Width, lockedTex.Height), lockedTex.Bounds, GRAPHICS_LAYER.MAIN);          


            // Static image physics component
            physLocked = new PxStaticBlock(p, new BoundingBox(
                new Vector3(-95, -191, -95), new Vector3(96, 0, 96)));
            // The locked block spans -95 to 96 in x and z and -191 to 0 in y, which makes it 191
            // units a side. It is tagged DoorLocked.
            physLocked.ObjType = PXObjectType.DoorLocked;

            // Open door images
            openTex = ContentLoader.Load<Texture2D>(spritePath + "open/top");
            // Back glow
            glowTex = ContentLoader.Load<Texture2D>(spritePath + "open/back_light");
            // Open frame
            openFrameTex = ContentLoader.Load<Texture2D>(spritePath + "open/frame");

            // The open-state top starts at alpha 0, as do the frame and the glow below, so a new
            // door shows only its locked image.
            gxOpenDoor = new GxStaticImage(pGx, openTex, new Vector2(openTex.Width, openTex.Height), openTex.Bounds, GRAPHICS_LAYER.FRONT2);
            gxOpenDoor.Alpha = 0;
            e.AddComponent(gxOpenDoor);

            gxOpenFrame = new GxStaticImage(pOpenFrame, openFrameTex, new Vector2(openFrameTex.Width, openFrameTex.Height), openFrameTex.Bounds, GRAPHICS_LAYER.FRONT1);
            // Side doors draw the open frame on MAIN. Top and bottom doors keep it on FRONT1.
            if (dir == WallDirection.Left || dir == WallDirection.Right)
            {
                gxOpenFrame.Layer = GRAPHICS_LAYER.MAIN;
            }

            gxOpenFrame.Alpha = 0;
            e.AddComponent(gxOpenFrame);

            // The glow texture is read as a horizontal strip of five equal frames, each a fifth of
            // the texture width. For example, a 500-pixel strip gives 100-pixel frames.
            gxBackGlow = new AnAnimation(pBackGlow, glowTex, new Vector2(glowTex.Width / 5, glowTex.Height), 100, 5, true, GRAPHICS_LAYER.MAIN);
            gxBackGlow.Alpha = 0;
            e.AddComponent(gxBackGlow);

            // Door AI component
            DoorAI pDoorAi = new DoorAI(e, physLocked, gxLocked, gxOpenDoor, gxBackGlow, gxOpenFrame, dir, p);           
            // DoorAI gets the entity, the locked physics and image, all three open-state visuals,
            // the facing and the base position.
            e.AddComponent(pDoorAi);

            #endregion
            #region AddComponents

            // The locked physics block, the base position and the locked image are attached last.
            // DoorAI was built with references to them before they were added.
            e.AddComponent(physLocked);
            e.AddComponent(p);
            e.AddComponent(gxLocked);
            #endregion

            return e;
        }

        /// <summary>
        /// Invisible trigger: a sphere of radius 3 * 24 = 72 around pos. Only PXObjectType.Player
        /// is listed as an actor, the trigger is flagged one-shot, and EndSequence is its callback.
        /// The msg local is not passed on.
        /// </summary>
        public static Entity CreateEndLevelTrigger(Vector3 pos)
        {
            Entity e = new Entity();
            PositionInformationComponent p = new PositionInformationComponent();
            
            p.Position = pos;
            e.AddComponent(p);
            MsgLevelComplete msg = new MsgLevelComplete();

            FunctionOnCollisionSphere endLevel = new FunctionOnCollisionSphere(
                p, 
                new BoundingSphere(Vector3.Zero, 3f * 24f),
                EndSequence, 
                param: null, 
                actors: new List<PXObjectType>() { PXObjectType.Player },
                oneShot:true);
            e.AddComponent(endLevel);

            return e;
        }

        /// <summary>
        /// Level-end callback; the param list is not read. It pauses the AI engine, posts the
        /// victory-sequence message at once and plays a sound. It then adds two entities to the
        /// current screen: a timer that posts MsgLevelComplete at 4.5 * 1000 = 4500 ms, and a white
        /// fade on OVERLAY4 built with 3000 and 1000.
        /// </summary>
        private static void EndSequence(IList<object> param)
        {
            Entity e = new Entity();
            AIEngine.Paused = true;

            TimerMessage p = new TimerMessage(
                 4.5 * 1000,
                 new MsgLevelComplete());
            // The timer is flagged as a system component, like the other timed fades and movements
            // in this class.
            p.IsSystemComponent = true;
            e.AddComponent(p);
            GameController.AddMessage(new MsgVictorySequence());
            AudioManager.PlaySound("AlexSpinWink");
            // Both entities go to whichever screen is current when the trigger fires.
            ScreenManager.currentScreen.AddEntity(e);
            ScreenManager.currentScreen.AddEntity(CommonEntityFactory.FadeToColor(GRAPHICS_LAYER.OVERLAY4, 3 * 1000, 1 * 1000, Color.White));
        }

        // Create score gained notification.
        public static Entity CreateScoreGainedNotifier(Vector3 pos, int multiplierLevel, float npcValue)
        {
            Entity e = new Entity();
            PositionInformationComponent p = new PositionInformationComponent();
            p.Position = pos + new Vector3(0, -75, 0);
            e.AddComponent(p);

            // scalar is 1 at multiplier 0 and reaches 4 when multiplierLevel equals
            // MultiplierLevels.Levels.Length. For example, level 2 of 4 gives 1 + 0.5 * 3 = 2.5.
            float scalar = 1 + ((float)multiplierLevel / (float)MultiplierLevels.Levels.Length) * 3;
            
            // With scalar 2.5 the label box is 500 by 187, since 75 * 2.5 = 187.5 is truncated by
            // the int cast.
            GxText gxCombo = new GxText(p, GRAPHICS_LAYER.FRONT3,
                "Combo x",
                new Rectangle(0, 0, (int)(200 * scalar), (int)(75 * scalar)),
                Color.White, true, false, true, true);
            e.AddComponent(gxCombo);

            // The number box is shifted right by 175 * scalar so it stays beside the growing
            // label. With scalar 2.5 it starts at x 437 and is 280 square.
            GxText gxMulti = new GxText(p, GRAPHICS_LAYER.FRONT3,
                multiplierLevel.ToString(),
                new Rectangle((int)(175 * scalar), 20, (int)(112 * scalar), (int)(112 * scalar)),
                Color.White, true, false, true, false);
            gxMulti.Font = GraphicsEngine.FontNumbers;
            e.AddComponent(gxMulti);

            // The points text keeps a fixed, unscaled 200 by 100 box at y 70. float.ToString uses
            // the current culture, so a fractional value may show a comma as its decimal
            // separator.
            GxText gxScoreGained = new GxText(p, GRAPHICS_LAYER.FRONT3,
                "+" + npcValue.ToString(),
                new Rectangle(0, 70, 200, 100),
                Color.White, true, false, true, true);
            gxScoreGained.Font = GraphicsEngine.FontNumbers;
            e.AddComponent(gxScoreGained);

            // All three fades get the same 500 and 1000 values, so the texts fade in step.
            GxLinearFadeOut fadeCombo = new GxLinearFadeOut(gxCombo, 500, 1000);
            fadeCombo.IsSystemComponent = true;
            e.AddComponent(fadeCombo);

            GxLinearFadeOut fadePnts = new GxLinearFadeOut(gxScoreGained, 500, 1000);
            fadePnts.IsSystemComponent = true;
            e.AddComponent(fadePnts);

            GxLinearFadeOut fadeMulti = new GxLinearFadeOut(gxMulti, 500, 1000);
            fadeMulti.IsSystemComponent = true;
            e.AddComponent(fadeMulti);

            // Moves the popup from its start to 50 units higher (toward negative y), with 0 and
            // 1500 as its timing values and dispose set.
            LinearMovementComponent comp = new LinearMovementComponent(
                e,
                p,
                p.Position,
                new Vector3(0, -50, 0) + p.Position,
                0,
                1500,
                oscillate: false,
                dispose: true);
            comp.IsSystemComponent = true;
            e.AddComponent(comp);
            // Removal is timed on its own, at 1250 ms, separate from the fades and the movement.
            TimerDelete tD = new TimerDelete(e, 1250);
            e.AddComponent(tD);
            return e;
        }

        // Method to return a list of entities for boss transition sequence.
        public static List<Entity> CreateBossCountdown()
        {
            // The entities are returned, not added to any screen, so the caller must add each one.
            // The AI is paused while the list is built.
            List<Entity> entPack = new List<Entity>();
            #region Timers
            // delay is 6000 ms. Eight of the thirteen entities are deleted at this value, and the
            // last one posts MsgResumeGame at it.
            int delay = 6000;
            #endregion

            // Nothing in this method clears the flag. The only resume step it schedules is the
            // MsgResumeGame posted by the last entity.
            AIEngine.Paused = true;

            #region Background Static Color
            {
                Entity e = new Entity();
                Texture2D texBusy = ContentLoader.Load<Texture2D>("Screens/BossCountdown/grey_shade");
                PositionInformationComponent pBusy = new PositionInformationComponent();
                // Centered horizontally, and placed half the texture height plus 5 below the
                // screen center. A (0, -5) vector is also passed to the image.
                pBusy.Position = new Vector3(
                    GraphicsEngine.VIRTUAL_WIDTH / 2,
                    GraphicsEngine.VIRTUAL_HEIGHT / 2 + texBusy.Height / 2 + 5,
                    0);


                GxStaticImage gxBusy = new GxStaticImage(
                    pBusy, texBusy, new Vector2(texBusy.Width, texBusy.Height),
                    texBusy.Bounds, GRAPHICS_LAYER.OVERLAY1, false,
                    new Vector2(0, -5));
                e.AddComponent(gxBusy);

                // The boss start cue is attached as background audio on this entity, with 0 as its
                // last argument.
                AudioBackground bg = new AudioBackground(pBusy,
                           AudioManager.GetCue("BossGeneralStart"), 0);
                e.AddComponent(bg);


                // The background's fade is given 5500, while the entity itself is deleted at delay
                // (6000).
                GxLinearFadeOut gxFade = new GxLinearFadeOut(gxBusy, 5500, 0);
                gxFade.IsSystemComponent = true;
                e.AddComponent(gxFade);

                TimerDelete td = new TimerDelete(e, delay);
                e.AddComponent(td);

                entPack.Add(e);
            }
            #endregion
            #region Danger Bars
            // Danger Scroller
            {
                // The two danger bars sit 137 above and 169 below the screen center on OVERLAY1.
                // They are moved one virtual width in opposite directions.
                Entity e = new Entity();
                Texture2D tex = ContentLoader.Load<Texture2D>("Screens/BossCountdown/danger");

                PositionInformationComponent pos = new PositionInformationComponent();
                pos.Position = new Vector3(
                    GraphicsEngine.VIRTUAL_WIDTH / 2,
                    GraphicsEngine.VIRTUAL_HEIGHT / 2 - 137,
                    0);
                e.AddComponent(pos);

                AnWrapHorizontal gxLines = new AnWrapHorizontal(
                    pos, tex, new Vector2(tex.Width, tex.Height), GRAPHICS_LAYER.OVERLAY1);
                e.AddComponent(gxLines);

                // All four scrolling bars use the same movement values, 5500 and 500, and the same
                // fade value, 5500 + 600 = 6100.
                LinearMovementComponent linTop = new LinearMovementComponent(
                    e,
                    pos,
                    pos.Position,
                    pos.Position + new Vector3(
                        GraphicsEngine.VIRTUAL_WIDTH,
                        0,
                        0),
                    5500,
                    500,
                    oscillate: false,
                    dispose: false);
                linTop.IsSystemComponent = true;
                e.AddComponent(linTop);

                GxLinearFadeOut gxFade = new GxLinearFadeOut(gxLines, 5500 + 600, 0);
                gxFade.IsSystemComponent = true;
                e.AddComponent(gxFade);

                TimerDelete td = new TimerDelete(e, delay);
                e.AddComponent(td);

                entPack.Add(e);
            }
            // Danger Scroller
            {
            Entity e = new Entity();
                Texture2D tex = ContentLoader.Load<Texture2D>("Screens/BossCountdown/danger");

                PositionInformationComponent pos = new PositionInformationComponent();
                pos.Position = new Vector3(
                    GraphicsEngine.VIRTUAL_WIDTH / 2,
                    GraphicsEngine.VIRTUAL_HEIGHT / 2 + 169,
                    0);
                e.AddComponent(pos);

                AnWrapHorizontal gxLines = new AnWrapHorizontal(
                    pos, tex, new Vector2(tex.Width, tex.Height), GRAPHICS_LAYER.OVERLAY1);
                // Each bar that sets ReverseDirection is also the one moved toward negative x. The
                // other bars move toward positive x without it.
                gxLines.ReverseDirection = true;
                e.AddComponent(gxLines);

                LinearMovementComponent linTop = new LinearMovementComponent(
                    e,
                    pos,
                    pos.Position,
                    pos.Position + new Vector3(
                        -GraphicsEngine.VIRTUAL_WIDTH,
                        0,
                        0),
                    5500,
                    500,
                    oscillate: false,
                    dispose: false);
                linTop.IsSystemComponent = true;
                e.AddComponent(linTop);

                GxLinearFadeOut gxFade = new GxLinearFadeOut(gxLines, 5500 + 600, 0);
                gxFade.IsSystemComponent = true;
                e.AddComponent(gxFade);

                TimerDelete td = new TimerDelete(e, delay);
                e.AddComponent(td);

                entPack.Add(e);
            }
            #endregion
            #region Red Scrollers
            // Red Scroller
            {
            // The red stripes sit 102 above and 137 below the center on OVERLAY2, one layer above
            // the danger bars. The upper stripe reverses and moves left; the lower one moves
            // right.
            Entity e = new Entity();
                Texture2D tex = ContentLoader.Load<Texture2D>("Screens/BossCountdown/stripe1");

                PositionInformationComponent pos = new PositionInformationComponent();
                pos.Position = new Vector3(
                    GraphicsEngine.VIRTUAL_WIDTH / 2,
                    GraphicsEngine.VIRTUAL_HEIGHT / 2 - 102,
                    0);
                e.AddComponent(pos);

                AnWrapHorizontal gxLines = new AnWrapHorizontal(
                    pos, tex, new Vector2(tex.Width, tex.Height), GRAPHICS_LAYER.OVERLAY2);
                gxLines.ReverseDirection = true;
                e.AddComponent(gxLines);

                LinearMovementComponent linTop = new LinearMovementComponent(
                    e,
                    pos,
                    pos.Position,
                    pos.Position + new Vector3(
                        -GraphicsEngine.VIRTUAL_WIDTH,
                        0,
                        0),
                    5500,
                    500,
                    oscillate: false,
                    dispose: false);
                linTop.IsSystemComponent = true;
                e.AddComponent(linTop);

                GxLinearFadeOut gxFade = new GxLinearFadeOut(gxLines, 5500 + 600, 0);
                gxFade.IsSystemComponent = true;
                e.AddComponent(gxFade);

                TimerDelete td = new TimerDelete(e, delay);
                e.AddComponent(td);

                entPack.Add(e);
            }
            // Red Scroller
            {
            Entity e = new Entity();
                Texture2D tex = ContentLoader.Load<Texture2D>("Screens/BossCountdown/stripe2");

                PositionInformationComponent pos = new PositionInformationComponent();
                pos.Position = new Vector3(
                    GraphicsEngine.VIRTUAL_WIDTH / 2,
                    GraphicsEngine.VIRTUAL_HEIGHT / 2 + 137,
                    0);
                e.AddComponent(pos);

                AnWrapHorizontal gxLines = new AnWrapHorizontal(
                    pos, tex, new Vector2(tex.Width, tex.Height), GRAPHICS_LAYER.OVERLAY2);
                e.AddComponent(gxLines);

                LinearMovementComponent linTop = new LinearMovementComponent(
                    e,
                    pos,
                    pos.Position,
                    pos.Position + new Vector3(
                        GraphicsEngine.VIRTUAL_WIDTH,
                        0,
                        0),
                    5500,
                    500,
                    oscillate: false,
                    dispose: false);
                linTop.IsSystemComponent = true;
                e.AddComponent(linTop);

                GxLinearFadeOut gxFade = new GxLinearFadeOut(gxLines, 5500 + 600, 0);
                gxFade.IsSystemComponent = true;
                e.AddComponent(gxFade);

                TimerDelete td = new TimerDelete(e, delay);
                e.AddComponent(td);

                entPack.Add(e);
            }
            #endregion
            #region Boss Attack Logo
            {
                Entity e = new Entity();
                Texture2D tex = ContentLoader.Load<Texture2D>("Screens/BossCountdown/circle_anim");
                PositionInformationComponent pos = new PositionInformationComponent();
                pos.Position = new Vector3(
                    GraphicsEngine.VIRTUAL_WIDTH / 2,
                    GraphicsEngine.VIRTUAL_HEIGHT / 2 + 130 + tex.Height / 2,
                    0);
                e.AddComponent(pos);

                // The logo texture is read as a five-frame strip, the same layout as the door
                // glow.
                AnAnimation anAlienLogo = new AnAnimation(pos, tex,
                    new Vector2(tex.Width / 5, tex.Height), 100,
                    5,
                    true, GRAPHICS_LAYER.OVERLAY2);
                e.AddComponent(anAlienLogo);

                // The logo and the Get Ready text both use 4500 as their fade value, and their
                // entities stay until delay.
                GxLinearFadeOut gxFade = new GxLinearFadeOut(anAlienLogo, 4500, 0);
                gxFade.IsSystemComponent = true;
                e.AddComponent(gxFade);

                TimerDelete td = new TimerDelete(e, delay);
                e.AddComponent(td);

                entPack.Add(e);
            }
            #endregion
            #region Get Ready
            {
                Entity e = new Entity();
                Texture2D tex = ContentLoader.Load<Texture2D>("Screens/BossCountdown/get_ready");
                PositionInformationComponent pos = new PositionInformationComponent();
                pos.Position = new Vector3(
                    GraphicsEngine.VIRTUAL_WIDTH / 2,
                    GraphicsEngine.VIRTUAL_HEIGHT / 2 - 30,
                    0);
                e.AddComponent(pos);

                GxStaticImage gxBusy = new GxStaticImage(
                    pos, tex, new Vector2(tex.Width, tex.Height),
                    tex.Bounds, GRAPHICS_LAYER.OVERLAY2);
                e.AddComponent(gxBusy);

                GxLinearFadeOut gxFade = new GxLinearFadeOut(gxBusy, 4500, 0);
                gxFade.IsSystemComponent = true;
                e.AddComponent(gxFade);

                TimerDelete td = new TimerDelete(e, delay);
                e.AddComponent(td);

                entPack.Add(e);
            }
            #endregion
            #region Bug Skull Intro
            {
                Entity e = new Entity();
                Texture2D tex = ContentLoader.Load<Texture2D>("Screens/BossCountdown/bug_skull");
                PositionInformationComponent pos = new PositionInformationComponent();
                pos.Position = new Vector3(
                    GraphicsEngine.VIRTUAL_WIDTH / 2,
                    GraphicsEngine.VIRTUAL_HEIGHT - 295,
                    0);
                e.AddComponent(pos);

                // The skull uses AnAnimation2 with frames from CreateFrames(2, 100, tex), and
                // PlayWhilePaused is set on it. It is the only part of this sequence with that
                // flag.
                AnAnimation2 anBugSkull = new AnAnimation2(
                    pos, tex, true, GRAPHICS_LAYER.OVERLAY3);
                anBugSkull.Frames = AnAnimation2.CreateFrames(2, 100, tex);
                anBugSkull.Alpha = 1.0f;
                anBugSkull.PlayWhilePaused = true;
                e.AddComponent(anBugSkull);

                GxLinearFadeOut gxFade = new GxLinearFadeOut(anBugSkull, 1500, 0);
                gxFade.IsSystemComponent = true;
                e.AddComponent(gxFade);

                // The skull is deleted at 1525 ms, 25 ms after its 1500 fade value.
                TimerDelete td = new TimerDelete(e, 1500 + 25);
                e.AddComponent(td);

                entPack.Add(e);
            }
            #endregion
            #region 3
            {
                // The numbers 3, 2, 1 and GO follow one pattern stepped by 1000 ms. 3 fades in at
                // 1500 and out at 2500, 2 at 2500 and 3500, 1 at 3500 and 4500, and GO fades in at
                // 4500. Each entity is deleted 25 ms after its fade-out value; for example, 3 is
                // deleted at 2525.
                Entity e = new Entity();
                Texture2D tex = ContentLoader.Load<Texture2D>("Screens/BossCountdown/3");
                PositionInformationComponent pos = new PositionInformationComponent();
                // The numbers sit below the center by half the texture width plus 180. The 1 is
                // also shifted 15 to the left.
                pos.Position = new Vector3(
                    GraphicsEngine.VIRTUAL_WIDTH / 2,
                    GraphicsEngine.VIRTUAL_HEIGHT / 2 + tex.Width / 2f + 180,
                    0);
                e.AddComponent(pos);

                GxStaticImage gx = new GxStaticImage(
                    pos, tex, new Vector2(tex.Width, tex.Height),
                    tex.Bounds, GRAPHICS_LAYER.OVERLAY3);
                gx.Alpha = 0;
                e.AddComponent(gx);

                GxLinearFadeIn gxFadeIn = new GxLinearFadeIn(gx, 1500, 0);
                gxFadeIn.IsSystemComponent = true;
                e.AddComponent(gxFadeIn);

                // The shake bounds are a 10 by 10 rectangle whose corner is 10 up and left of the
                // number's position. Its time value is the fade-in value minus 100, e.g. 1400 for
                // 3, with 350 as the last argument.
                GxShake gxShake = new GxShake(pos, 
                    new Rectangle((int)pos.Position.X - 10, (int)pos.Position.Y - 10, 10, 10),
                    1500 - 100,
                    350);
                gxShake.IsSystemComponent = true;
                e.AddComponent(gxShake);

                GxLinearFadeOut gxFade = new GxLinearFadeOut(gx, 500 + 2000, 0);
                gxFade.IsSystemComponent = true;
                e.AddComponent(gxFade);

                TimerDelete td = new TimerDelete(e, 2500 + 25);
                e.AddComponent(td);

                entPack.Add(e);
            }
            #endregion
            #region 2
            {
                Entity e = new Entity();
                Texture2D tex = ContentLoader.Load<Texture2D>("Screens/BossCountdown/2");
                PositionInformationComponent pos = new PositionInformationComponent();
                pos.Position = new Vector3(
                    GraphicsEngine.VIRTUAL_WIDTH / 2,
                    GraphicsEngine.VIRTUAL_HEIGHT / 2 + tex.Width / 2f + 180,
                    0);
                e.AddComponent(pos);

                GxStaticImage gx = new GxStaticImage(
                    pos, tex, new Vector2(tex.Width, tex.Height),
                    tex.Bounds, GRAPHICS_LAYER.OVERLAY3);
                gx.Alpha = 0;
                e.AddComponent(gx);

                GxLinearFadeIn gxFadeIn = new GxLinearFadeIn(gx, 500 + 2000, 0);
                gxFadeIn.IsSystemComponent = true;
                e.AddComponent(gxFadeIn);

                GxShake gxShake = new GxShake(pos,
                    new Rectangle((int)pos.Position.X - 10, (int)pos.Position.Y - 10, 10, 10),
                    2500 - 100,
                    350);
                gxShake.IsSystemComponent = true;
                e.AddComponent(gxShake);

                GxLinearFadeOut gxFade = new GxLinearFadeOut(gx, 1500 + 2000, 0);
                gxFade.IsSystemComponent = true;
                e.AddComponent(gxFade);

                TimerDelete td = new TimerDelete(e, 3500 + 25);
                e.AddComponent(td);

                entPack.Add(e);
            }
            #endregion
            #region 1
            {
                Entity e = new Entity();
                Texture2D tex = ContentLoader.Load<Texture2D>("Screens/BossCountdown/1");
                PositionInformationComponent pos = new PositionInformationComponent();
                pos.Position = new Vector3(
                    GraphicsEngine.VIRTUAL_WIDTH / 2 - 15,
                    GraphicsEngine.VIRTUAL_HEIGHT / 2 + tex.Width / 2f + 180,
                    0);
                e.AddComponent(pos);

                GxStaticImage gx = new GxStaticImage(
                    pos, tex, new Vector2(tex.Width, tex.Height),
                    tex.Bounds, GRAPHICS_LAYER.OVERLAY3);
                gx.Alpha = 0;
                e.AddComponent(gx);

                GxLinearFadeIn gxFadeIn = new GxLinearFadeIn(gx, 500 + 3000, 0);
                gxFadeIn.IsSystemComponent = true;
                e.AddComponent(gxFadeIn);

                GxShake gxShake = new GxShake(pos,
                    new Rectangle((int)pos.Position.X - 10, (int)pos.Position.Y - 10, 10, 10),
                    3500 - 100,
                    350);
                gxShake.IsSystemComponent = true;
                e.AddComponent(gxShake);

                GxLinearFadeOut gxFade = new GxLinearFadeOut(gx, 500 + 4000, 0);
                gxFade.IsSystemComponent = true;
                e.AddComponent(gxFade);

                TimerDelete td = new TimerDelete(e, 4500 + 25);
                e.AddComponent(td);

                entPack.Add(e);
            }
            #endregion
            #region GO!
            {
                Entity e = new Entity();
                Texture2D tex = ContentLoader.Load<Texture2D>("Screens/BossCountdown/go");
                PositionInformationComponent pos = new PositionInformationComponent();
                pos.Position = new Vector3(
                    GraphicsEngine.VIRTUAL_WIDTH / 2,
                    GraphicsEngine.VIRTUAL_HEIGHT / 2 + tex.Height / 2f,
                    0);
                e.AddComponent(pos);

                GxStaticImage gx = new GxStaticImage(
                    pos, tex, new Vector2(tex.Width, tex.Height),
                    tex.Bounds, GRAPHICS_LAYER.OVERLAY3);
                gx.Alpha = 0;
                e.AddComponent(gx);

                GxLinearFadeIn gxFadeIn = new GxLinearFadeIn(gx, 500 + 4000, 0);
                gxFadeIn.IsSystemComponent = true;
                e.AddComponent(gxFadeIn);

                GxShake gxShake = new GxShake(pos,
                    new Rectangle((int)pos.Position.X - 10, (int)pos.Position.Y - 10, 10, 10),
                    4500 - 100,
                    350);
                gxShake.IsSystemComponent = true;
                e.AddComponent(gxShake);

                // Only GO scales, from 1 to 8, using delay - 500 = 5500 and 500, the same pair as
                // its fade-out. It is deleted at 5525.
                GxLinearScale gxScale = new GxLinearScale(gx, 1, 8, delay - 500, 500, true, true);                
                gxScale.IsSystemComponent = true;                
                e.AddComponent(gxScale);

                GxLinearFadeOut gxFade = new GxLinearFadeOut(gx, delay - 500, 500);
                gxFade.IsSystemComponent = true;
                e.AddComponent(gxFade);

                TimerDelete td = new TimerDelete(e, delay - 500 + 25);
                e.AddComponent(td);

                entPack.Add(e);
            }
            #endregion
            #region Delay
            // Delay!
            {
            // A timer entity with no visuals. It posts MsgResumeGame at delay and is deleted at
            // the same value.
            Entity e = new Entity();

                TimerMessage tMessage = new TimerMessage(delay,
                    new MsgResumeGame());
                tMessage.IsSystemComponent = true;
                e.AddComponent(tMessage);

                TimerDelete tD = new TimerDelete(e, delay);
                e.AddComponent(tD);

                entPack.Add(e);
            }
            #endregion
            return entPack;
        }

        // Creates a "paused" prompt with resume/restart/menu buttons.
        public static void CreatePauseScreen()
        {
            // Adds a cursor entity and centers the input cursor on the virtual screen. This method
            // does not set AIEngine.Paused; resumeGame clears it.
            ScreenManager.currentScreen.AddEntity(CommonEntityFactory.CursorWithDelete());
            InputEngine.CursorPosition = new Vector2(GraphicsEngine.VIRTUAL_WIDTH / 2, GraphicsEngine.VIRTUAL_HEIGHT / 2);
            #region Sound
            AudioManager.PlaySound("PauseGame");
            #endregion
            // Apply a 50% black underlay
            {
            Entity e = new Entity();

                PositionInformationComponent p = new PositionInformationComponent();
                e.AddComponent(p);
                // The underlay is positioned at the bottom-center of the virtual screen,
                // (VIRTUAL_WIDTH / 2, VIRTUAL_HEIGHT).
                p.Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2, GraphicsEngine.VIRTUAL_HEIGHT, 0);

                // A 1x1 texture holding black at half strength is stretched to the full virtual
                // size. It starts at alpha 0 and fades in with values 0 and 500.
                Texture2D texLetterbox = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1);
                Color[] color = { Color.Black * 0.5f };
                texLetterbox.SetData<Color>(color);

                GxStaticImage gxLetterbox = new GxStaticImage(p,
                    texLetterbox, new Vector2(GraphicsEngine.VIRTUAL_WIDTH, GraphicsEngine.VIRTUAL_HEIGHT),
                    texLetterbox.Bounds,
                    GRAPHICS_LAYER.OVERLAY1,
                    true);
                gxLetterbox.Alpha = 0.0f;
                e.AddComponent(gxLetterbox);
                {
                GxLinearFadeIn gxFade = new GxLinearFadeIn(gxLetterbox, 0, 500);
                    gxFade.IsSystemComponent = true;
                    e.AddComponent(gxFade);
                }

                {
                // The underlay removes itself on a SYSTEM RESUME_GAME message, the same rule every
                // pause button uses.
                DeleteOnMessage dom = new DeleteOnMessage(e, MESSAGE_GROUP.SYSTEM, MESSAGE_TYPE.RESUME_GAME);
                e.AddComponent(dom);
                }

                // The pause action on this entity runs resumeGame, the same callback as the Resume
                // button.
                e.AddComponent(new InRawFunction(InputEngine.Action.PAUSE,
                    new InRawFunction.OnPress(resumeGame),
                    null));

                ScreenManager.currentScreen.AddEntity(e);
            }

            // Create buttons!
            {
                // All three buttons start at (1500, -100) and fly through waypoints at 0, 500, 800
                // and 1000, ending stacked at x 1500: Resume at y 500, Restart at 700, Menu at
                // 900.
                Texture2D texRestart = ContentLoader.Load<Texture2D>("Screens/Common/restart_button");
                PositionInformationComponent buttonRestart = new PositionInformationComponent();
                buttonRestart.Position = new Vector3(1500, -100, 0);
                Entity eRestart = CommonEntityFactory.CreateFlyButton(
                    "Restart", buttonRestart, texRestart,
                    new InButtonPressFunction.OnPress(replayScreen),
                    null, false, 0, null, 0, null,
                    new List<Waypoint>() {
                        new Waypoint(0, buttonRestart.Position),
                        new Waypoint(500, new Vector3(1200, 300, 0)),
                        new Waypoint(800, new Vector3(1900, 500, 0)),
                        new Waypoint(1000, new Vector3(1500, 700, 0))
                }, 0, null, null);
                // Restart and Menu are also deleted on RESUME_GAME. Their callbacks set the next
                // screen and do not post a resume message.
                DeleteOnMessage domRestart = new DeleteOnMessage(eRestart, MESSAGE_GROUP.SYSTEM, 
                    MESSAGE_TYPE.RESUME_GAME);
                eRestart.AddComponent(domRestart);
                ScreenManager.currentScreen.AddEntity(eRestart);

                Texture2D texMenu = ContentLoader.Load<Texture2D>("Screens/Common/select_menu_button");
                PositionInformationComponent buttonMenu = new PositionInformationComponent();
                buttonMenu.Position = new Vector3(1500, -100, 0);
                Entity eMenu = CommonEntityFactory.CreateFlyButton(
                    "Menu", buttonMenu, texMenu,
                    new InButtonPressFunction.OnPress(menuScreen),
                    null, false, 0, null, 0, null,
                    new List<Waypoint>() {
                        new Waypoint(0, buttonMenu.Position),
                        new Waypoint(500, new Vector3(1200, 800, 0)),
                        new Waypoint(800, new Vector3(1900, 900, 0)),
                        new Waypoint(1000, new Vector3(1500, 900, 0))
                }, 0, null, null);
                DeleteOnMessage domMenu = new DeleteOnMessage(eMenu, MESSAGE_GROUP.SYSTEM, 
                    MESSAGE_TYPE.RESUME_GAME);
                eMenu.AddComponent(domMenu);
                ScreenManager.currentScreen.AddEntity(eMenu);

                Texture2D texResume = ContentLoader.Load<Texture2D>("Screens/Common/play_button");
                PositionInformationComponent buttonResume = new PositionInformationComponent();
                buttonResume.Position = new Vector3(1500, -100, 0);
                Entity eResume = CommonEntityFactory.CreateFlyButton(
                    "Resume", buttonResume, texResume,
                    new InButtonPressFunction.OnPress(resumeGame),
                    null, false, 0, null, 0, null,
                    new List<Waypoint>() {
                        new Waypoint(0, buttonResume.Position),
                        new Waypoint(500, new Vector3(1900, 100, 0)),
                        new Waypoint(800, new Vector3(1200, 300, 0)),
                        new Waypoint(1000, new Vector3(1500, 500, 0))
                }, 0, null, null);                
                DeleteOnMessage domResume = new DeleteOnMessage(eResume, 
                    MESSAGE_GROUP.SYSTEM,
                    MESSAGE_TYPE.RESUME_GAME);
                eResume.AddComponent(domResume);
                ScreenManager.currentScreen.AddEntity(eResume);
            }
        }

        /// <summary>
        /// Clears particle emitters, then builds a single entity. It fades a white backdrop in on
        /// MAIN, posts MsgVictorySequence at 4000, starts the AlexSpinWink cue with 4000 and fades
        /// a white overlay in on OVERLAY4. It then posts MsgLevelComplete at 8000 and deletes
        /// itself at 10050.
        /// </summary>
        public static Entity CreateBossDeathSequence()
        {
            Entity e = new Entity();

            ParticleEmitterHandler.RemoveEmitters();
            PositionInformationComponent p = new PositionInformationComponent();
            // Anchored 600 units from the camera position along positive y.
            p.Position = GraphicsEngine.camera.Position + 
                new Vector3(0, 600, 0);
            e.AddComponent(p);

            // The same 1x1 white texture backs both the backdrop and the overlay, each stretched
            // to 2208 by 1242.
            Texture2D texLetterbox = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, 1, 1);
            Color[] color = { Color.White };
            texLetterbox.SetData<Color>(color);

            GxStaticImage gxBG = new GxStaticImage(p,
                texLetterbox, new Vector2(2208, 1242),
                texLetterbox.Bounds,
                GRAPHICS_LAYER.MAIN,
                true, new Vector2(0,0));
            gxBG.Alpha = 0.0f;
            e.AddComponent(gxBG);
            {
            GxLinearFadeIn gxFade = new GxLinearFadeIn(gxBG, 0, 5 * 1000);
                gxFade.IsSystemComponent = true;
                e.AddComponent(gxFade);
            }

            // The overlay has its own position at the bottom-center of the virtual screen. That
            // position is passed only to the image and is not added to the entity.
            GxStaticImage gxFill = new GxStaticImage(new PositionInformationComponent() { Position = new Vector3(GraphicsEngine.VIRTUAL_WIDTH / 2, GraphicsEngine.VIRTUAL_HEIGHT, 0) },
                texLetterbox, new Vector2(2208, 1242),
                texLetterbox.Bounds,
                GRAPHICS_LAYER.OVERLAY4,
                true, new Vector2(0, 0));
            gxFill.Alpha = 0;
            e.AddComponent(gxFill);
            {

            // The overlay's values are 6.5 * 1000 = 6500 and 1000, while the backdrop's are 0 and
            // 5000.
            GxLinearFadeIn gxFade = new GxLinearFadeIn(gxFill, 6.5 * 1000, 1 * 1000);
                gxFade.IsSystemComponent = true;
                e.AddComponent(gxFade);
            }

            {
                // (7 + 3) * 1000 + 50 = 10050 ms, a later value than both scheduled messages (4000
                // and 8000).
                TimerDelete td = new TimerDelete(e, (7 + 3) * 1000 + 50);
                td.IsSystemComponent = true;
                e.AddComponent(td);
            }
            {
                TimerMessage msg = new TimerMessage(4 * 1000, new MsgVictorySequence());
                msg.IsSystemComponent = true;
                e.AddComponent(msg);

                AudioBackground audio = new AudioBackground(p, AudioManager.GetCue("AlexSpinWink"), 4000);
                e.AddComponent(audio);
            }
            {
                TimerMessage msg = new TimerMessage(8 * 1000, new MsgLevelComplete());
                msg.IsSystemComponent = true;
                e.AddComponent(msg);
            }
            return e;
        }

        // Resume game and remove Delete on Message.
        private static void resumeGame(IList<object> param)
        {
            // Bound to the Resume button and the underlay's pause action; the param list is
            // ignored. It clears the AI pause flag, then posts MsgResumeGame through
            // GameController.
            MsgResumeGame msg = new MsgResumeGame();
            AIEngine.Paused = false;
            GameController.AddMessage(msg);
        }

        // Goto the level select menu.
        private static void menuScreen(IList<object> param)
        {
            // Clears the AI pause, then queues a level select screen for the current zone with
            // Color.Black. The cast requires the current screen to be a LevelScreen; otherwise it
            // throws InvalidCastException.
            AIEngine.Paused = false;            
            ScreenManager.nextScreen = new LevelSelectScreen(((LevelScreen)ScreenManager.currentScreen).Zone, Color.Black);
            
        }

        // Reload the current level.
        private static void replayScreen(IList<object> param)
        {
            // Clears the AI pause and queues a LevelLoadScreen for the zone and level read from
            // the current screen. The cast has the same LevelScreen precondition as menuScreen.
            AIEngine.Paused = false;
            ScreenManager.nextScreen = new LevelLoadScreen(((LevelScreen)ScreenManager.currentScreen).Zone, ((LevelScreen)ScreenManager.currentScreen).Level);
            
        }
    }
}
