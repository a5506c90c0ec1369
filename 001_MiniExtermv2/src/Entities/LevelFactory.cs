/*
 * Builds the entity list for one game level and loads the assets it uses. CreateLevelScreen loads
 * a level description by zone name and level number, then the block, wall, floor, NPC, dialog and
 * nav mesh data it names; the spread of wall tile positions fixes the level bounds, which size the
 * minimap, both physics quadtrees and the in-game UI. It writes shared static state on
 * PhysicsEngine, GraphicsEngine and GameController and returns entities made by private helpers
 * that each pick a factory call by the exact runtime type of a content record. LoadResources and
 * its helpers walk content directories and request every texture and a fixed set of audio cues
 * ahead of play.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.Physics;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Graphics.UI;
using MiniExterm_v2.Subsystems.Physics;
using MiniExterm_v2.Subsystems.Content;
using Microsoft.Xna.Framework.Input;
using MiniExterm_v2.Factories;
using MiniExterm_v2.Components.Audio;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2_Content.Readers.NavMesh;
using MiniExterm_v2.State;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Screen;
using System.IO;

namespace MiniExterm_v2.Entities
{
    /// <summary>
    /// All members are static, so the class is used without instances and every level build writes
    /// the same shared subsystem fields.
    /// </summary>
    public class LevelFactory
    {
        //needed to create minimap for lvl. Bounds should be Min-Max width and height
        //of wall tiles      
        public static List<Entity> CreateLevelScreen(LevelScreen screen, ZoneInfo zoneName, LevelInfo level)
        {
            // Entities are appended in a fixed order: opening overlay or boss countdown, end
            // trigger, dialog triggers, blocks, walls, floor, NPCs, player, then the ambient audio
            // entity.
            List<Entity> entities = new List<Entity>();

            string zone = zoneName.Name;

            // The asset path comes from the zone name and level number, so zone "Z" with level 3
            // loads "Levels/Z/level-3".
            MiniExterm_v2_Content.Readers.LevelInfo levelinfo =
                ContentLoader.Load<MiniExterm_v2_Content.Readers.LevelInfo>("Levels/" + zone + "/level-" + level.LevelNumber);

            // Every later data file is named by a field of levelinfo, so levelinfo has to be
            // loaded before any of them.
            MiniExterm_v2_Content.Readers.LevelBlocks blocks =
                ContentLoader.Load<MiniExterm_v2_Content.Readers.LevelBlocks>(levelinfo.MapObjectsFile);

            MiniExterm_v2_Content.Readers.LevelWalls walls = ContentLoader.Load<MiniExterm_v2_Content.Readers.LevelWalls>(levelinfo.WallTilesFile);
            MiniExterm_v2_Content.Readers.LevelFloor floor = ContentLoader.Load<MiniExterm_v2_Content.Readers.LevelFloor>(levelinfo.FloorFile);
            MiniExterm_v2_Content.Readers.LevelNPCs npcs = ContentLoader.Load<MiniExterm_v2_Content.Readers.LevelNPCs>(levelinfo.NpcFile);
            MiniExterm_v2_Content.Readers.LevelDialog dialogs = ContentLoader.Load<MiniExterm_v2_Content.Readers.LevelDialog>(levelinfo.DialogFile);

            MiniExterm_v2_Content.Readers.NavMesh.NavMesh navmesh =
                ContentLoader.Load<MiniExterm_v2_Content.Readers.NavMesh.NavMesh>(levelinfo.NavMeshFile);

            // Starting from opposite extremes lets the first wall tile set both the minimum and
            // maximum on each axis; the bounds come only from wall tiles, and with none they keep
            // these starting extremes.
            float minX = float.MaxValue, maxX = float.MinValue, minY = float.MaxValue, maxY = float.MinValue;

            // The three cookie thresholds are copied onto the screen object as they are.
            screen.HealthForCookie = levelinfo.HealthForCookies;
            screen.NpcsForCookie = levelinfo.NpcsKilledForCookie;
            screen.SecondsForCookie = levelinfo.SecondsForCookie;

            //find out min and max of levels boundaries
            foreach (MiniExterm_v2_Content.Readers.WallObject tile in walls.WallTiles)
            {
                // Only each tile's start corner is compared, so the far edge of the rightmost or
                // lowest wall lies past maxX or maxY until the buffer below widens the bounds.
                if (tile.StartLocationX > maxX)
                    maxX = tile.StartLocationX;
                if (tile.StartLocationX < minX)
                    minX = tile.StartLocationX;
                if (tile.StartLocationY > maxY)
                    maxY = tile.StartLocationY;
                if (tile.StartLocationY < minY)
                    minY = tile.StartLocationY;
            }
            //buffer that value so that mapping will be easier
            int BUFFER = 200;

            // With wall starts running from 0 to 1000 on X, the buffered bounds become -200 to
            // 1200; CreateMinimap receives these and removes the buffer again.
            maxX += BUFFER;
            minX -= BUFFER;
            maxY += BUFFER;
            minY -= BUFFER;

            float scaleX, scaleY;

            // CreateMinimap needs GraphicsEngine.graphics already set up and hands back its
            // pixel-per-unit scales; after it, both physics quadtrees are replaced with new ones
            // spanning the buffered bounds and a z range of -500 to 500, the dynamic tree getting
            // an extra false argument.
            Texture2D minimap = CreateMinimap(walls, floor, blocks, minX, maxX, minY, maxY, BUFFER, out scaleX, out scaleY);

            //update and set our dynamic quadtree to subsystem
            PhysicsEngine.dynamicObjectsTree = new QuadTree(5, new Vector3(minX, minY, -500), new Vector3(maxX, maxY, 500), false);
            //update and set our static quadtree to the subsystem
            PhysicsEngine.staticObjectsTree = new QuadTree(5, new Vector3(minX, minY, -500), new Vector3(maxX, maxY, 500));

            //create an in-game UI
            GraphicsEngine.inGameUI = new InGameUI(minimap, scaleX, scaleY, (int)minX + BUFFER, (int)minY + BUFFER);
            // The UI receives the minimap, its two scales and the unbuffered origin that
            // CreateMinimap also used, so these values line up with the texture; the level timer
            // starts from the level's PlayTime.
            GraphicsEngine.inGameUI.SecondsRemaining = levelinfo.PlayTime;

            // Only a boss level in the living room zone gets the countdown entities; every other
            // combination opens with a fade from black.
            if (zoneName.Zone == ZoneInfo.ZoneNames.LivingRoom && level.Type == LevelType.BOSS)
            {
                entities.AddRange(LevelEntityFactory.CreateBossCountdown());
            }
            else
                entities.Add(CommonEntityFactory.FadeFromColorOverlay(250, 500, Color.Black));

            //level completion trigger add
            entities.Add(LevelEntityFactory.CreateEndLevelTrigger(new Vector3(levelinfo.LevelCompleteTriggerPosX, levelinfo.LevelCompleteTriggerPosY, 0.0f)));

            // Dialog triggers are added before level geometry, and the player only after blocks,
            // walls, floor and NPCs.
            CreateDialogTriggers(entities, dialogs);

            CreateBlocks(zoneName, entities, blocks);
            CreateWalls(zoneName, entities, walls);
            CreateFloor(zoneName, entities, floor);
            CreateNPCs(entities, npcs);

            entities.Add(PlayerFactory.CreatePlayer(new Vector3(levelinfo.PlayerStartX, levelinfo.PlayerStartY, 0.0f)));

            // The ambient entity holds only the audio component; the position component is handed
            // to AudioBackground and is not added to the entity itself.
            Entity e = new Entity();
            PositionInformationComponent pic = new PositionInformationComponent();
            IAudioComponent ambient = null;
            // For a zone other than LivingRoom or Bedroom no case matches and ambient is still
            // null when it reaches AddComponent.
            switch (zoneName.Zone)
            {
                case ZoneInfo.ZoneNames.LivingRoom:
                    // Both zones choose their cue the same way: REGULAR levels get
                    // "LivingRoomTheme" and any other level type gets "BossGeneralBg".
                    if (level.Type == LevelType.REGULAR)

                        ambient = new AudioBackground(pic, AudioManager.GetCue("LivingRoomTheme"), 0);
                    else
                        ambient = new AudioBackground(pic, AudioManager.GetCue("BossGeneralBg"), 0);
                    break;
                case ZoneInfo.ZoneNames.Bedroom:
                    if (level.Type == LevelType.REGULAR)

                        ambient = new AudioBackground(pic, AudioManager.GetCue("LivingRoomTheme"), 0);
                    else
                        ambient = new AudioBackground(pic, AudioManager.GetCue("BossGeneralBg"), 0);
                    break;
            }
            e.AddComponent(ambient);

            entities.Add(e);

            // The loaded content nav mesh is turned into the physics subsystem's own type, stored
            // on PhysicsEngine, and has UpdateNodeWeights run on it before the entity list is
            // returned.
            PhysicsEngine.navMesh = MiniExterm_v2.Subsystems.Physics.NavMesh.Create(navmesh);
            PhysicsEngine.navMesh.UpdateNodeWeights();

            // GameController records where play currently is, and NextLevel is taken from the
            // loaded level data rather than computed from the level number.
            GameController.Zone = zoneName;
            GameController.CurrentLevel = level;
            GameController.NextLevel = levelinfo.NextLevel;

            return entities;
        }

        /// <summary>
        /// Each NPC record becomes at most one entity, placed at z = 0; a record whose type is a
        /// subclass of Npc, or whose Type string matches none of the four names below, adds
        /// nothing.
        /// </summary>
        private static void CreateNPCs(List<Entity> entities, MiniExterm_v2_Content.Readers.LevelNPCs npcs)
        {
            for (int i = 0; i < npcs.NpcList.Length; ++i)
            {
                if (npcs.NpcList[i].GetType() == typeof(MiniExterm_v2_Content.Readers.Npc))
                {
                    Vector3 position = new Vector3(npcs.NpcList[i].PosX, npcs.NpcList[i].PosY, 0.0f);
                    // CompareTo returning 0 means the strings are equal, so each branch needs an
                    // exact name such as "FireAnt".
                    if (npcs.NpcList[i].Type.CompareTo("NormalAnt") == 0)
                    {
                        Entity e = NpcFactory.CreateNormalAnt(position);
                        entities.Add(e);
                    }
                    else if (npcs.NpcList[i].Type.CompareTo("ArmouredAnt") == 0)
                    {
                        Entity e = NpcFactory.CreateArmouredAnt(position);
                        entities.Add(e);
                    }
                    else if (npcs.NpcList[i].Type.CompareTo("FireAnt") == 0)
                    {
                        Entity e = NpcFactory.CreateFireAnt(position);
                        entities.Add(e);
                    }
                    else if (npcs.NpcList[i].Type.CompareTo("BossGeneral") == 0)
                    {
                        Entity e = NpcFactory.CreateBossGeneral(position);
                        entities.Add(e);
                    }
                }
            }

        }

        /// <summary>
        /// Floor tiles and outside tiles are handled in two passes with the same shape, each
        /// calling its own factory method and passing the record's Type through unchanged.
        /// </summary>
        private static void CreateFloor(ZoneInfo zoneName, List<Entity> entities, MiniExterm_v2_Content.Readers.LevelFloor floor)
        {
            //add all floor tiles
            for (int i = 0; i < floor.FloorTiles.Length; ++i)
            {
                // The check uses exact type equality, so records of any type derived from
                // FloorTile are skipped.
                if (floor.FloorTiles[i].GetType() == typeof(MiniExterm_v2_Content.Readers.Floor.FloorTile))
                {
                    Vector3 position = new Vector3(floor.FloorTiles[i].X, floor.FloorTiles[i].Y, 0.0f);
                    Entity e = LevelEntityFactory.CreateFloorPiece(zoneName, position, floor.FloorTiles[i].Type);
                    entities.Add(e);
                }
            }

            //add all outside tiles
            for (int i = 0; i < floor.OutsideTiles.Length; ++i)
            {
                if (floor.OutsideTiles[i].GetType() == typeof(MiniExterm_v2_Content.Readers.Floor.FloorTile))
                {
                    Vector3 position = new Vector3(floor.OutsideTiles[i].X, floor.OutsideTiles[i].Y, 0.0f);
                    Entity e = LevelEntityFactory.CreateOutsidePiece(zoneName, position, floor.OutsideTiles[i].Type);
                    entities.Add(e);
                }
            }
        }


        /// <summary>
        /// Static walls pass their direction string straight to the factory along with "Wall" and
        /// their decoration, while door walls first map the string to a WallDirection; wall records
        /// of any other type are skipped.
        /// </summary>
        private static void CreateWalls(ZoneInfo zoneName, List<Entity> entities, MiniExterm_v2_Content.Readers.LevelWalls walls)
        {
            //add all static wall tiles
            for (int i = 0; i < walls.WallTiles.Length; ++i)
            {
                if (walls.WallTiles[i].GetType() == typeof(MiniExterm_v2_Content.Readers.Walls.StaticWallObject))
                {
                    Vector3 position = new Vector3(walls.WallTiles[i].StartLocationX, walls.WallTiles[i].StartLocationY, 0.0f);
                    MiniExterm_v2_Content.Readers.Walls.StaticWallObject staticWall =
                        walls.WallTiles[i] as MiniExterm_v2_Content.Readers.Walls.StaticWallObject;
                    Entity e = LevelEntityFactory.CreateWallPiece(zoneName, position, staticWall.Direction, "Wall", staticWall.Decoration);
                    entities.Add(e);
                }
                else if (walls.WallTiles[i].GetType() == typeof(MiniExterm_v2_Content.Readers.Walls.DoorWallObject))
                {
                    Vector3 position = new Vector3(walls.WallTiles[i].StartLocationX, walls.WallTiles[i].StartLocationY, 0.0f);
                    MiniExterm_v2_Content.Readers.Walls.DoorWallObject doorWall = walls.WallTiles[i] as MiniExterm_v2_Content.Readers.Walls.DoorWallObject;
                    // Left is the default, so a door whose direction is not exactly "Top",
                    // "Bottom", "Left" or "Right" is built facing Left.
                    LevelEntityFactory.WallDirection direction = LevelEntityFactory.WallDirection.Left;
                    switch (doorWall.Direction)
                    {
                        case "Top":
                            direction = LevelEntityFactory.WallDirection.Top;
                            break;
                        case "Bottom":
                            direction = LevelEntityFactory.WallDirection.Bottom;
                            break;
                        case "Left":
                            direction = LevelEntityFactory.WallDirection.Left;
                            break;
                        case "Right":
                            direction = LevelEntityFactory.WallDirection.Right;
                            break;
                    }

                    Entity e = LevelEntityFactory.CreateDoorPiece(zoneName, position, direction);
                    entities.Add(e);
                }

            }
        }

        /// <summary>
        /// Each map block record is matched against an exact type list and turned into one entity
        /// at its start location with z = 0; the decorative block types all go through CreateBlock
        /// with the Decoration value of the same name, and unmatched types add nothing.
        /// </summary>
        private static void CreateBlocks(ZoneInfo zoneName, List<Entity> entities, MiniExterm_v2_Content.Readers.LevelBlocks blocks)
        {
            //add all solid blocks

            for (int i = 0; i < blocks.MapBlocks.Length; ++i)
            {
                if (blocks.MapBlocks[i].GetType() == typeof(MiniExterm_v2_Content.Readers.StandardSolidBlock))
                {
                    Entity e = LevelEntityFactory.CreateStaticBlockPiece(zoneName, new Vector3(blocks.MapBlocks[i].StartLocationX, blocks.MapBlocks[i].StartLocationY, 0.0f));

                    entities.Add(e);
                }
                else if (blocks.MapBlocks[i].GetType() == typeof(MiniExterm_v2_Content.Readers.ThrowSolidBlock))
                {
                    Entity e = LevelEntityFactory.CreateThrowableBlockPiece(zoneName, new Vector3(blocks.MapBlocks[i].StartLocationX, blocks.MapBlocks[i].StartLocationY, 0.0f));
                    entities.Add(e);
                }
                else if (blocks.MapBlocks[i].GetType() == typeof(MiniExterm_v2_Content.Readers.PushSolidBlock))
                {
                    Entity e = LevelEntityFactory.CreatePushableBlockPiece(zoneName, new Vector3(blocks.MapBlocks[i].StartLocationX, blocks.MapBlocks[i].StartLocationY, 0.0f));
                    entities.Add(e);
                }
                else if (blocks.MapBlocks[i].GetType() == typeof(MiniExterm_v2_Content.Readers.CrackedBlock))
                {
                    Entity e = LevelEntityFactory.CreateBreakableBlockPiece(zoneName, new Vector3(blocks.MapBlocks[i].StartLocationX, blocks.MapBlocks[i].StartLocationY, 0.0f));
                    entities.Add(e);
                }
                else if (blocks.MapBlocks[i].GetType() == typeof(MiniExterm_v2_Content.Readers.CookieJar))
                {
                    // The cast is only used for the start location, which every block record also
                    // exposes; the contents passed to the jar are always "Key".
                    MiniExterm_v2_Content.Readers.CookieJar jar = blocks.MapBlocks[i] as MiniExterm_v2_Content.Readers.CookieJar;
                    Entity e = LevelEntityFactory.CreateCookieJarPiece(zoneName, new Vector3(jar.StartLocationX, jar.StartLocationY, 0.0f), "Key");
                    entities.Add(e);
                }
                else if (blocks.MapBlocks[i].GetType() == typeof(MiniExterm_v2_Content.Readers.Block3x5))
                {
                    Entity e = LevelEntityFactory.CreateBlock(zoneName, new Vector3(blocks.MapBlocks[i].StartLocationX, blocks.MapBlocks[i].StartLocationY, 0.0f), TileDescription.Decoration.Block3x5);
                    entities.Add(e);
                }
                else if (blocks.MapBlocks[i].GetType() == typeof(MiniExterm_v2_Content.Readers.Block1x4))
                {
                    Entity e = LevelEntityFactory.CreateBlock(zoneName, new Vector3(blocks.MapBlocks[i].StartLocationX, blocks.MapBlocks[i].StartLocationY, 0.0f), TileDescription.Decoration.Block1x4);
                    entities.Add(e);
                }
                else if (blocks.MapBlocks[i].GetType() == typeof(MiniExterm_v2_Content.Readers.Block5x1Left))
                {
                    Entity e = LevelEntityFactory.CreateBlock(zoneName, new Vector3(blocks.MapBlocks[i].StartLocationX, blocks.MapBlocks[i].StartLocationY, 0.0f), TileDescription.Decoration.Block5x1Left);
                    entities.Add(e);
                }
                else if (blocks.MapBlocks[i].GetType() == typeof(MiniExterm_v2_Content.Readers.Block5x1Left2))
                {
                    Entity e = LevelEntityFactory.CreateBlock(zoneName, new Vector3(blocks.MapBlocks[i].StartLocationX, blocks.MapBlocks[i].StartLocationY, 0.0f), TileDescription.Decoration.Block5x1Left2);
                    entities.Add(e);
                }
                else if (blocks.MapBlocks[i].GetType() == typeof(MiniExterm_v2_Content.Readers.Block5x1Right))
                {
                    Entity e = LevelEntityFactory.CreateBlock(zoneName, new Vector3(blocks.MapBlocks[i].StartLocationX, blocks.MapBlocks[i].StartLocationY, 0.0f), TileDescription.Decoration.Block5x1Right);
                    entities.Add(e);
                }
                else if (blocks.MapBlocks[i].GetType() == typeof(MiniExterm_v2_Content.Readers.Block5x1Right2))
                {
                    Entity e = LevelEntityFactory.CreateBlock(zoneName, new Vector3(blocks.MapBlocks[i].StartLocationX, blocks.MapBlocks[i].StartLocationY, 0.0f), TileDescription.Decoration.Block5x1Right2);
                    entities.Add(e);
                }
                else if (blocks.MapBlocks[i].GetType() == typeof(MiniExterm_v2_Content.Readers.Block1x4_2))
                {
                    Entity e = LevelEntityFactory.CreateBlock(zoneName, new Vector3(blocks.MapBlocks[i].StartLocationX, blocks.MapBlocks[i].StartLocationY, 0.0f), TileDescription.Decoration.Block1x4_2);
                    entities.Add(e);
                }
                else if (blocks.MapBlocks[i].GetType() == typeof(MiniExterm_v2_Content.Readers.Block3x1Left))
                {
                    Entity e = LevelEntityFactory.CreateBlock(zoneName, new Vector3(blocks.MapBlocks[i].StartLocationX, blocks.MapBlocks[i].StartLocationY, 0.0f), TileDescription.Decoration.Block3x1Left);
                    entities.Add(e);
                }
                else if (blocks.MapBlocks[i].GetType() == typeof(MiniExterm_v2_Content.Readers.Block3x1Right))
                {
                    Entity e = LevelEntityFactory.CreateBlock(zoneName, new Vector3(blocks.MapBlocks[i].StartLocationX, blocks.MapBlocks[i].StartLocationY, 0.0f), TileDescription.Decoration.Block3x1Right);
                    entities.Add(e);
                }
                else if (blocks.MapBlocks[i].GetType() == typeof(MiniExterm_v2_Content.Readers.Block3x2Blue))
                {
                    Entity e = LevelEntityFactory.CreateBlock(zoneName, new Vector3(blocks.MapBlocks[i].StartLocationX, blocks.MapBlocks[i].StartLocationY, 0.0f), TileDescription.Decoration.Block3x2Blue);
                    entities.Add(e);
                }
                else if (blocks.MapBlocks[i].GetType() == typeof(MiniExterm_v2_Content.Readers.Block3x2Green))
                {
                    Entity e = LevelEntityFactory.CreateBlock(zoneName, new Vector3(blocks.MapBlocks[i].StartLocationX, blocks.MapBlocks[i].StartLocationY, 0.0f), TileDescription.Decoration.Block3x2Green);
                    entities.Add(e);
                }
                else if (blocks.MapBlocks[i].GetType() == typeof(MiniExterm_v2_Content.Readers.Block3x2Red))
                {
                    Entity e = LevelEntityFactory.CreateBlock(zoneName, new Vector3(blocks.MapBlocks[i].StartLocationX, blocks.MapBlocks[i].StartLocationY, 0.0f), TileDescription.Decoration.Block3x2Red);
                    entities.Add(e);
                }
                else if (blocks.MapBlocks[i].GetType() == typeof(MiniExterm_v2_Content.Readers.Block3x2Yellow))
                {
                    Entity e = LevelEntityFactory.CreateBlock(zoneName, new Vector3(blocks.MapBlocks[i].StartLocationX, blocks.MapBlocks[i].StartLocationY, 0.0f), TileDescription.Decoration.Block3x2Yellow);
                    entities.Add(e);
                }
                else if (blocks.MapBlocks[i].GetType() == typeof(MiniExterm_v2_Content.Readers.Block8x2))
                {
                    Entity e = LevelEntityFactory.CreateBlock(zoneName, new Vector3(blocks.MapBlocks[i].StartLocationX, blocks.MapBlocks[i].StartLocationY, 0.0f), TileDescription.Decoration.Block8x2);
                    entities.Add(e);
                }
                else if (blocks.MapBlocks[i].GetType() == typeof(MiniExterm_v2_Content.Readers.Block8x4))
                {
                    Entity e = LevelEntityFactory.CreateBlock(zoneName, new Vector3(blocks.MapBlocks[i].StartLocationX, blocks.MapBlocks[i].StartLocationY, 0.0f), TileDescription.Decoration.Block8x4);
                    entities.Add(e);
                }
            }
        }

        /// <summary>
        /// Each dialog trigger becomes its own entity holding a position component and a collision
        /// sphere that, on contact with a Player object, calls InGameDialogBox with the portrait,
        /// text and duration in that order.
        /// </summary>
        private static void CreateDialogTriggers(List<Entity> entities, MiniExterm_v2_Content.Readers.LevelDialog dialog)
        {
            // add dialog triggers
            foreach (MiniExterm_v2_Content.Readers.Dialog.DialogTrigger trigger in dialog.DialogTriggers)
            {
                Entity e = new Entity();
                PositionInformationComponent pic = new PositionInformationComponent();

                pic.Position = new Vector3(trigger.OriginX, trigger.OriginY, 0.0f);

                e.AddComponent(pic);

                // The sphere is given at the origin with the trigger's radius while pic carries
                // the world position; Enum.Parse throws ArgumentException when Portrait is not a
                // name in InGameDialogFactory.Animation, and that exception leaves
                // CreateLevelScreen.
                FunctionOnCollisionSphere foc = new FunctionOnCollisionSphere
                    (pic,
                    new BoundingSphere(Vector3.Zero, trigger.Radius),
                    InGameDialogFactory.InGameDialogBox, new List<object> {
                    Enum.Parse(typeof(InGameDialogFactory.Animation), trigger.Portrait),
                    trigger.Text,
                    trigger.Duration
                
                },
                    new List<PXObjectType> { PXObjectType.Player }, true);

                e.AddComponent(foc);

                entities.Add(e);
            }
        }

        //will output a texture2d that is the minimap. To draw use scale transform matrix
        private static Texture2D CreateMinimap(MiniExterm_v2_Content.Readers.LevelWalls walls,
            MiniExterm_v2_Content.Readers.LevelFloor floors, MiniExterm_v2_Content.Readers.LevelBlocks blocks,
            float minX, float maxX, float minY, float maxY, int buffer, out float scaleX, out float scaleY)
        {
            //buffer all those values
            maxX -= buffer;
            // Removing the buffer brings the bounds back to the raw wall start range, so -200 to
            // 1200 returns to 0 to 1000.
            minX += buffer;
            maxY -= buffer;
            minY += buffer;

            //compute diff between bounds
            float deltaX = maxX - minX;
            // Walls are drawn below as 192-unit squares from their start corners, so adding 192
            // makes room for the far walls; spans of 1000 by 500 become 1192 by 692.
            float deltaY = maxY - minY;

            //WHY DO WE GET ODDLY CUT-OFF ROOMS?! WE NEED TO PAD THIS THING! (does not graphically represent,
            //but does give enough room for proper diagram)
            deltaX += 192;
            deltaY += 192;

            //now compute ratio. This will give us our minimap width and height 
            // limit of 600 for height
            float ratio = deltaX / deltaY;

            // The longer side of the texture is always 600 pixels and the other side keeps the
            // level's aspect ratio.
            int width = 600;
            int height = 600;

            if (ratio > 1)
            {
                // For 1192 by 692 the ratio is about 1.7225, so height becomes (int)(600 / 1.7225)
                // = 348 and width stays 600.
                height = (int)((float)(height) / ratio);
            }
            else
            {
                // A ratio of exactly 1 lands here and keeps 600 by 600; a taller level such as 500
                // by 1000 gives width (int)(600 * 0.5) = 300.
                width = (int)((float)(width) * ratio);
            }

            //create minimap surface/texture
            Texture2D result = new Texture2D(GraphicsEngine.graphics.GraphicsDevice, width, height, false, SurfaceFormat.Color);

            // Scales are pixels per world unit and are taken from the truncated texture sizes, so
            // they can differ slightly; the example gives about 0.5034 on X and 0.5029 on Y.
            scaleX = (float)result.Width / deltaX;
            scaleY = (float)result.Height / deltaY;

            // The buffer is row-major, with pixel (column j, row i) at i * Width + j, which every
            // drawing loop below relies on.
            Color[] colorBuffer = new Color[result.Width * result.Height];
            for (int i = 0; i < result.Height; ++i)
            {
                for (int j = 0; j < result.Width; ++j)
                {
                    // Multiplying Black by 0.333 scales its alpha too, giving an empty area about
                    // one third opaque.
                    colorBuffer[i * result.Width + j] = Color.Black * 0.333f;
                }
            }

            // Floor tiles are painted first so walls and icons drawn later cover them where they
            // overlap.
            foreach (MiniExterm_v2_Content.Readers.Floor.FloorTile tile in floors.FloorTiles)
            {

                // Floor squares are shifted by 32 units on X and 64 on Y before scaling; a tile at
                // (100, 100) with origin (0, 0) and scale 0.5 starts at column 66, row 82.
                int x = (int)((tile.X - minX + 32) * scaleX);
                // The row is multiplied by the width here, so slot is already a flat buffer index
                // for the square's top-left pixel.
                int y = (int)((tile.Y - minY + 64) * scaleY) * result.Width;

                int slot = x + y;

                // Each floor tile covers 128 world units per side, rounded up to whole pixels, so
                // a scale of 0.5 paints a 64 by 64 block.
                for (int i = 0; i < (int)Math.Ceiling(128 * scaleY); ++i)
                {
                    for (int j = 0; j < (int)Math.Ceiling(128 * scaleX); ++j)
                    {
                        colorBuffer[slot + j + i * result.Width] = Color.Wheat;
                    }
                }
            }
            //'draw' rectangles to the minimap to represent the levels
            foreach (MiniExterm_v2_Content.Readers.WallObject tile in walls.WallTiles)
            {

                // Walls use their start corner with no offset and are painted as 192-unit yellow
                // squares over the floor.
                int x = (int)((tile.StartLocationX - minX) * scaleX);
                int y = (int)((tile.StartLocationY - minY) * scaleY) * result.Width;

                int slot = x + y;

                for (int i = 0; i < (int)Math.Ceiling(192 * scaleY); ++i)
                {
                    for (int j = 0; j < (int)Math.Ceiling(192 * scaleX); ++j)
                    {
                        colorBuffer[slot + j + i * result.Width] = Color.Yellow;
                    }
                }
            }

            //draw doors
            Texture2D doorImage = ContentLoader.Load<Texture2D>("Screens/Levels/Pause/door_icon");

            Color[] doorData = new Color[doorImage.Width * doorImage.Height];
            doorImage.GetData<Color>(doorData);

            // A second pass over the wall tiles stamps the door icon over each door at its own
            // pixel size, not scaled with the map.
            foreach (MiniExterm_v2_Content.Readers.WallObject tile in walls.WallTiles)
            {
                if (tile.GetType() == typeof(MiniExterm_v2_Content.Readers.Walls.DoorWallObject))
                {
                    int x = (int)((tile.StartLocationX - minX) * scaleX);
                    int y = (int)((tile.StartLocationY - minY) * scaleY);
                    // Clamping moves an icon that would run past the right or bottom edge back so
                    // it ends exactly at that edge; only those two edges are clamped.
                    if ((x + doorImage.Width) > result.Width)
                        x = result.Width - doorImage.Width;
                    if ((y + doorImage.Height) > result.Height)
                        y = result.Height - doorImage.Height;

                    // The row is turned into a flat offset only after clamping, because the clamp
                    // compares a row number against the texture height.
                    y *= result.Width;
                    int x1y = x + y;

                    for (int i = 0; i < doorImage.Height; ++i)
                    {
                        for (int j = 0; j < doorImage.Width; ++j)
                        {
                            // Partly transparent icon pixels blend each colour channel as old * (1
                            // - a) + icon * a with a = A / 255, leaving the map pixel's alpha
                            // unchanged; an icon R of 200 with A of 128 over R 0 gives 100.
                            if (doorData[j + i * doorImage.Width].A != 255)
                            {
                                colorBuffer[x1y + j + i * result.Width].R = (byte)(colorBuffer[x1y + j + i * result.Width].R * (1.0f - doorData[j + i * doorImage.Width].A / 255.0f) + (doorData[j + i * doorImage.Width].R) * ((doorData[j + i * doorImage.Width].A / 255.0f)));
                                colorBuffer[x1y + j + i * result.Width].G = (byte)(colorBuffer[x1y + j + i * result.Width].G * (1.0f - doorData[j + i * doorImage.Width].A / 255.0f) + (doorData[j + i * doorImage.Width].G) * ((doorData[j + i * doorImage.Width].A / 255.0f)));
                                colorBuffer[x1y + j + i * result.Width].B = (byte)(colorBuffer[x1y + j + i * result.Width].B * (1.0f - doorData[j + i * doorImage.Width].A / 255.0f) + (doorData[j + i * doorImage.Width].B) * ((doorData[j + i * doorImage.Width].A / 255.0f)));
                            }
                            else
                            {
                                // Fully opaque icon pixels replace the map pixel outright, alpha
                                // included.
                                colorBuffer[x1y + j + i * result.Width] = doorData[j + i * doorImage.Width];
                            }
                        }
                    }

                }


            }

            //draw cookies
            Texture2D cookieJarImage = ContentLoader.Load<Texture2D>("Screens/Levels/Pause/chest_icon");

            Color[] cookieJarData = new Color[cookieJarImage.Width * cookieJarImage.Height];
            cookieJarImage.GetData<Color>(cookieJarData);

            // Cookie jars reuse the door stamping steps but take the same 32 and 64 offsets as
            // floor tiles and use the chest icon.
            foreach (MiniExterm_v2_Content.Readers.SolidBlock tile in blocks.MapBlocks)
            {
                if (tile.GetType() == typeof(MiniExterm_v2_Content.Readers.CookieJar))
                {
                    int x = (int)((tile.StartLocationX - minX + 32) * scaleX);
                    int y = (int)((tile.StartLocationY - minY + 64) * scaleY);
                    if ((x + cookieJarImage.Width) > result.Width)
                        x = result.Width - cookieJarImage.Width;
                    if ((y + cookieJarImage.Height) > result.Height)
                        y = result.Height - cookieJarImage.Height;

                    y *= result.Width;
                    int x1y = x + y;

                    for (int i = 0; i < cookieJarImage.Height; ++i)
                    {
                        for (int j = 0; j < cookieJarImage.Width; ++j)
                        {
                            if (cookieJarData[j + i * cookieJarImage.Width].A != 255)
                            {
                                colorBuffer[x1y + j + i * result.Width].R = (byte)(colorBuffer[x1y + j + i * result.Width].R * (1.0f - cookieJarData[j + i * cookieJarImage.Width].A / 255.0f) + (cookieJarData[j + i * cookieJarImage.Width].R) * ((cookieJarData[j + i * cookieJarImage.Width].A / 255.0f)));
                                colorBuffer[x1y + j + i * result.Width].G = (byte)(colorBuffer[x1y + j + i * result.Width].G * (1.0f - cookieJarData[j + i * cookieJarImage.Width].A / 255.0f) + (cookieJarData[j + i * cookieJarImage.Width].G) * ((cookieJarData[j + i * cookieJarImage.Width].A / 255.0f)));
                                colorBuffer[x1y + j + i * result.Width].B = (byte)(colorBuffer[x1y + j + i * result.Width].B * (1.0f - cookieJarData[j + i * cookieJarImage.Width].A / 255.0f) + (cookieJarData[j + i * cookieJarImage.Width].B) * ((cookieJarData[j + i * cookieJarImage.Width].A / 255.0f)));
                            }
                            else
                            {
                                colorBuffer[x1y + j + i * result.Width] = cookieJarData[j + i * cookieJarImage.Width];
                            }
                        }
                    }

                }
            }

            //render out the texture
            result.SetData(colorBuffer);

            // The returned texture already holds the pixel data written just before this point.
            return result;

        }
        #region Resource Loading
        //decide on which textures to load
        public static void LoadResources(IList<object> param)
        {
            // Common assets load first, then zone images, then audio cues; param must hold a
            // ZoneInfo at index 0 or the cast throws InvalidCastException.
            LoadCommonResources();

            ZoneInfo zoneInfo = (ZoneInfo)param[0];
            string zone = zoneInfo.Name;

            LoadZoneImages(zone);

            LoadMusic(zone);
        }

        /// <summary>
        /// Each cue is requested and the result thrown away, so only the request itself matters
        /// here.
        /// </summary>
        private static void LoadMusic(string zone)
        {
            //start loading music
            AudioManager.GetCue("SelreliaWalking");
            AudioManager.GetCue("SelreliaThrow");
            AudioManager.GetCue("SelreliaPickUp");
            AudioManager.GetCue("SelreliaDamage");
            AudioManager.GetCue("SlidingOnFloor");
            AudioManager.GetCue("DoorOpen");
            AudioManager.GetCue("JugBreaking");
            AudioManager.GetCue("JugThrow");
            AudioManager.GetCue("OpenCookieJar");
            AudioManager.GetCue("FindKey");
            AudioManager.GetCue("BuggieSurprise");
            AudioManager.GetCue("BuggieSplat");
            AudioManager.GetCue("BugWalking");
            AudioManager.GetCue("FireballExplode");
            AudioManager.GetCue("FireballFly");
            AudioManager.GetCue("FireballShoot");

            // The zone name is compared with the string stored for LivingRoom, looked up by the
            // enum's integer value; only that zone requests "LivingRoomTheme".
            if (zone.CompareTo(ZoneInfo.ZoneStrings[(int)ZoneInfo.ZoneNames.LivingRoom]) == 0)
            {
                AudioManager.GetCue("LivingRoomTheme");
            }

        }

        /// <summary>
        /// Every file directly inside the zone's screen folder is loaded as a texture under its
        /// name without extension; a missing folder loads nothing and raises no error.
        /// </summary>
        private static void LoadZoneImages(string zone)
        {
            string path = "Screens/Levels/" + zone + "/";
            // The content-relative path is kept apart from the filesystem path so the name given
            // to ContentLoader.Load does not include the root directory.
            DirectoryInfo di = new DirectoryInfo(ContentLoader.RootDirectory + "/" + path);
            if (!di.Exists) return;

            FileInfo[] fi = di.GetFiles("*.*");

            foreach (FileInfo f in fi)
            {
                string fName = Path.GetFileNameWithoutExtension(f.Name);
                ContentLoader.Load<Texture2D>(path + fName);
            }
        }

        /// <summary>
        /// GetFiles reads only the top level of a folder, so "NPC/" loads just the files sitting
        /// directly in it and each subfolder is listed on its own.
        /// </summary>
        public static void LoadCommonResources()
        {
            //player assets
            LoadDirectory("Characters/Player/");
            //start textures out with all the particles
            //also general NPC particles
            LoadDirectory("NPC/Ant/");
            LoadDirectory("NPC/ArmouredAnt/");
            LoadDirectory("NPC/FireAnt/");
            LoadDirectory("NPC/");
            LoadDirectory("Particles/Bomb/");
            LoadDirectory("Particles/FireBall/");
            LoadDirectory("Particles/FowerPot/");
            LoadDirectory("Particles/NPC Splat/");
            LoadDirectory("Particles/Starburst/");
        }

        /// <summary>
        /// The directory argument must end with "/" because file names are appended to it directly;
        /// missing folders are skipped without error.
        /// </summary>
        private static void LoadDirectory(string directory)
        {
            //Create DirectoryInfo and FileInfo objects
            DirectoryInfo di = new DirectoryInfo(ContentLoader.RootDirectory + "/" + directory);
            if (!di.Exists) return;

            FileInfo[] fi = di.GetFiles("*.*");

            //iterate through the files of the directory  and load the textures

            foreach (FileInfo f in fi)
            {
                //pretty obviously set fName to filename w/o extension
                string fName = System.IO.Path.GetFileNameWithoutExtension(f.Name);

                // Two files sharing a base name with different extensions produce the same asset
                // name and cause two identical load requests.
                ContentLoader.Load<Texture2D>(directory + fName);
            }
        }
        #endregion
    }
}
