/*
 * Builds game entities for map tiles from the tileset that belongs to the current zone. Load pulls
 * a tileset asset once per zone name and keeps it in the single shared instance, so it must run
 * before GetTile, which throws otherwise. GetTile walks the tile records in order, turns their
 * string fields into enum values and hands the first match to a builder for walls, floors or
 * blocks. Each builder attaches a position component and graphics. Walls and blocks also get a
 * physics box, and sometimes AI, animation or particle components chosen by the tile's decoration
 * and direction.
 */
using System;

using Microsoft.Xna.Framework;

using MiniExterm_v2_Content.Readers;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Components;
using MiniExterm_v2.Components.Physics;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Content;

using MiniExterm_v2.State;
using Microsoft.Xna.Framework.Graphics;

namespace MiniExterm_v2.Entities
{
    public class Tileset
    {
        /// <summary>
        /// Shared by all tiles to vary animation frame times: window lights get 300 to 499 and
        /// flowers 400 to 599, because Next(0,200) yields 0 to 199.
        /// </summary>
        static private Random rand = new Random(DateTime.Now.Millisecond);

        // singleton
        private static Tileset _instance;
        /// <summary>
        /// Created on first access and reused afterwards, so the loaded tileset stays available to
        /// every caller.
        /// </summary>
        public static Tileset Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Tileset();
                }
                return _instance;
            }
        }

        /// <summary>
        /// The parsed tileset asset; null until Load succeeds.
        /// </summary>
        private MiniExterm_v2_Content.Readers.Tileset CurrentTileset;
        /// <summary>
        /// Zone name of the loaded tileset, used both to skip reloading and to decide whether
        /// window walls get the living-room light effect.
        /// </summary>
        private string LoadedTileset;

        private Tileset()
        {
            CurrentTileset = null;
            LoadedTileset = null;
        }

        public void Load(ZoneInfo zone)
        {
            // A null zone leaves whatever tileset was loaded before in place.
            if (zone == null)
                return;

            // The same zone name (case-sensitive comparison) means the asset is already held, so
            // nothing is reloaded.
            if (LoadedTileset != null && String.Compare(LoadedTileset, zone.Name) == 0)
                return;

            // The asset name is the zone name under a Tilesets folder. LoadedTileset is set only
            // after the load returns, so a load that throws leaves the old name and tileset in
            // place.
            CurrentTileset = ContentLoader.Load<MiniExterm_v2_Content.Readers.Tileset>("Tilesets\\" + zone.Name);
            LoadedTileset = zone.Name;
        }

        /// <summary>
        /// Returns a tile built from the first record, in asset order, that fits. Walls must match
        /// both direction and decoration, while floors and blocks match on decoration alone.
        /// Records of any other type are skipped, and null comes back if nothing fits.
        /// </summary>
        public Entity GetTile(Vector3 position,
            TileDescription.Direction direction,
            TileDescription.Type type,
            TileDescription.Decoration decoration)
        {
            if (CurrentTileset == null)
                throw new Exception("No Tileset Loaded");

            for (int i = 0; i < CurrentTileset.Tiles.Length; i++)
            {
                // Enum.Parse throws on a string that names no member of the enum, so every record
                // reached before a match must hold valid names in all three fields.
                TileDescription.Direction tileDirection = (TileDescription.Direction)Enum.Parse(typeof(TileDescription.Direction), CurrentTileset.Tiles[i].Direction);
                TileDescription.Type tileType = (TileDescription.Type)Enum.Parse(typeof(TileDescription.Type), CurrentTileset.Tiles[i].Type);
                TileDescription.Decoration tileDecoration = (TileDescription.Decoration)Enum.Parse(typeof(TileDescription.Decoration), CurrentTileset.Tiles[i].Decoration);

                switch (tileType)
                {   // switch based off rule type..
                    case TileDescription.Type.Wall:
                        {
                            if (tileDirection == direction && tileDecoration == decoration)
                                return CreateWallTile(position, CurrentTileset.Tiles[i]);
                            else
                                continue;
                        }
                    case TileDescription.Type.Floor:
                        {
                            if (tileDecoration == decoration)
                                return CreateFloorTile(position, CurrentTileset.Tiles[i]);
                            else
                                continue;
                        }
                    case TileDescription.Type.Block:
                        {
                            if ( tileDecoration == decoration)
                                return CreateBlockTile(position, CurrentTileset.Tiles[i], decoration);
                            else
                                continue;
                        }
                }
            }
            return null;
        }

        /// <summary>
        /// Walls get a static image on BACK1 and a static physics box around the position, spanning
        /// -95 to 96 in x and z and -191 to 0 in y. Windows in the living-room zone also get a
        /// light animation and dust emitters. Cracked walls get a hidden damaged image and an AI
        /// component.
        /// </summary>
        private Entity CreateWallTile( Vector3 position, Tile tile)
        {
            if (tile == null)
                throw new Exception("Null Tile Exception");

            Entity e = new Entity();

            // build position info component
            PositionInformationComponent posInfo = new PositionInformationComponent();

            posInfo.Position = position;

            // add basic graphics component
            Microsoft.Xna.Framework.Graphics.Texture2D wallTexture = ContentLoader.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(tile.Texture);
            GxStaticImage graphicsComponent = new GxStaticImage(posInfo, wallTexture, new Vector2((float)wallTexture.Width, (float)wallTexture.Height), wallTexture.Bounds, GRAPHICS_LAYER.BACK1);

            /// window light effect
            if (TileDescription.GetDecoration(tile.Decoration) == TileDescription.Decoration.Window && LoadedTileset == ZoneInfo.ZoneStrings[(int)ZoneInfo.ZoneNames.LivingRoom])
            {
                    // The light texture is looked up under the level screen assets, in a folder
                    // named after the loaded tileset.
                    Texture2D lightTex = ContentLoader.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Screens/Levels/" + LoadedTileset + "/window_light");

                    AnAnimation2 WindowLight = new AnAnimation2(posInfo, lightTex, true, GRAPHICS_LAYER.BACK2);
                    WindowLight.Frames = AnAnimation2.CreateFrames(2, 300 + rand.Next(0,200), lightTex);


                    Vector3 emitLocationOffset = new Vector3(50, 50, 0);
                    Vector3 posOffset = Vector3.Zero;
                    TileDescription.Direction dir = TileDescription.GetDirection(tile.Direction);

                    // Each facing sets its own rotation and offsets for the light and the dust
                    // emitters. A direction outside these four keeps a zero position offset, the
                    // (50, 50, 0) emit offset, and the light's default offset and rotation.
                    switch (dir)
                    {
                        case TileDescription.Direction.Left:
                            posOffset = new Vector3(130, -100, 0);
                            WindowLight.Offset = new Vector2(220, 95);
                            WindowLight.Rotation = -MathHelper.PiOver2;
                            emitLocationOffset = new Vector3(50, 100, 0);
                            break;
                        case TileDescription.Direction.Right:
                            posOffset = new Vector3(-130 - 2, -100 + 4, 0);
                            WindowLight.Offset = new Vector2(-220 + 178, -85);
                            WindowLight.Rotation = MathHelper.PiOver2;
                            emitLocationOffset = new Vector3(50, 100, 0);
                            break;
                        case TileDescription.Direction.Bottom:
                            posOffset = new Vector3(0, -215 + 1, 0);
                            WindowLight.Offset = new Vector2(180, -122);
                            WindowLight.Rotation = MathHelper.Pi;
                            emitLocationOffset = new Vector3(100, 50, 0);
                            break;
                        case TileDescription.Direction.Top:
                            posOffset = new Vector3(4, 15 - 1, 0);
                            WindowLight.Offset = new Vector2(2, 134);
                            emitLocationOffset = new Vector3(100, 50, 0);
                            break;
                    }

                    // add animation component;
                    e.AddComponent(WindowLight);

                    // Every component the factory yields is attached to the wall and shares
                    // posInfo with it.
                    foreach ( IComponent window in ParticleEmitterFactory.WindowDustParticles3(posInfo, emitLocationOffset, posOffset))
                        e.AddComponent(window);

            }

            PxStaticBlock physComponent = new PxStaticBlock(posInfo, new BoundingBox(new Vector3(-95, -191, -95), new Vector3(96, 0, 96)));
            physComponent.ObjType = PXObjectType.Wall;

            /// cracked wall handling
            if (TileDescription.GetDecoration(tile.Decoration) == TileDescription.Decoration.Cracked)
            {
                physComponent.ObjType = PXObjectType.CrackedWall;
                // Takes the folder of the wall texture: "A/B/wall" gives "A/B", and the damaged
                // image is then loaded from "A/B/bombed". A texture path with no '/' makes
                // LastIndexOf return -1, and Substring throws.
                string wallLocation = tile.Texture.Substring(0, tile.Texture.LastIndexOf('/'));

                Texture2D bombedWall = ContentLoader.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(wallLocation + "/bombed");
                GxStaticImage wallImage = new GxStaticImage(posInfo, bombedWall, new Vector2((float)bombedWall.Width, (float)bombedWall.Height), bombedWall.Bounds, GRAPHICS_LAYER.BACK2);
                wallImage.Alpha = 0;

                e.AddComponent(wallImage);
                e.AddComponent(new AiCrackedWall(e, physComponent, graphicsComponent, wallImage));
            }

            e.AddComponent(posInfo);
            e.AddComponent(graphicsComponent);
            e.AddComponent(physComponent);

            return e;
        }

        /// <summary>
        /// Floors add no physics component. A tile whose raw Decoration string is "Flowers" uses
        /// its texture as a two-frame animation on BACK2; every other floor is a static image on
        /// BACK3.
        /// </summary>
        private Entity CreateFloorTile(Vector3 position, Tile tile)
        {
            // build floor entity
            Entity floor = new Entity();

            // build position info component
            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = position;
            Texture2D floorTexture = ContentLoader.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(tile.Texture);

            if (tile.Decoration == "Flowers")
            {
                AnAnimation2 flowers = new AnAnimation2(posInfo, floorTexture, true, GRAPHICS_LAYER.BACK2);
                flowers.Frames = AnAnimation2.CreateFrames(2, 400 + rand.Next(0, 200), floorTexture);
                floor.AddComponent(flowers);
            }
            else
            {
                GxStaticImage floorImage = new GxStaticImage(posInfo, floorTexture, new Vector2((float)floorTexture.Width, (float)floorTexture.Height), floorTexture.Bounds, GRAPHICS_LAYER.BACK3);
                floor.AddComponent(floorImage);
            }

            floor.AddComponent(posInfo);

            return floor;
        }

        /// <summary>
        /// The image goes on the MAIN layer, and the requested decoration picks the physics. None
        /// gives a solid block, Cracked a destructible one, Throwable a carryable block with
        /// CarryableBlockAi, and Pushable a pushable block with PushableBlockAi. All four use the
        /// same box: -63 to 64 in x and z, -127 to 0 in y.
        /// </summary>
        private Entity CreateBlockTile(Vector3 position, Tile tile, TileDescription.Decoration decoration)
        {
            // build entity
            Entity block = new Entity();

            // build position info component
            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = position;

            block.AddComponent(posInfo);

            // add basic graphics component
            Microsoft.Xna.Framework.Graphics.Texture2D blockTexture = ContentLoader.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(tile.Texture);
            GxStaticImage graphicsComponent = new GxStaticImage(posInfo, blockTexture, new Vector2((float)blockTexture.Width, (float)blockTexture.Height), blockTexture.Bounds, GRAPHICS_LAYER.MAIN);

            block.AddComponent(graphicsComponent);

            // Add subsystem components to entity
            if (decoration == TileDescription.Decoration.None) //Solid
            {
                PxStaticBlock phyComponentSolid = new PxStaticBlock(posInfo, new BoundingBox(new Vector3(-63, -127, -63), new Vector3(64, 0, 64)));
                phyComponentSolid.ObjType = PXObjectType.SolidBlock;
                block.AddComponent(phyComponentSolid);
                return block;
            }
            else if (decoration == TileDescription.Decoration.Cracked) // Destructible
            {
                PxStaticBlock phyComponentCracked = new PxStaticBlock(posInfo, new BoundingBox(new Vector3(-63, -127, -63), new Vector3(64, 0, 64)));
                phyComponentCracked.ObjType = PXObjectType.CrackedBlock;
                block.AddComponent(phyComponentCracked);
                return block;
            }
            else if (decoration == TileDescription.Decoration.Throwable) // Can be thrown by the character
            {
                PxCarryableBlock physComponent = new PxCarryableBlock(block, posInfo, new BoundingBox(new Vector3(-63, -127, -63), new Vector3(64, 0, 64)));
                physComponent.ObjType = PXObjectType.ThrowableBlock;
                block.AddComponent(physComponent);

                CarryableBlockAi ai = new CarryableBlockAi(graphicsComponent, physComponent);
                block.AddComponent(ai);
                return block;
            }
            else if (decoration == TileDescription.Decoration.Pushable) // Can be pushed by the character
            {
                IPhysicsComponent physComponent = new PxPushableBlock(posInfo, new BoundingBox(new Vector3(-63, -127, -63), new Vector3(64, 0, 64)));
                // The AI holds the same physics object, so setting ObjType after building the AI
                // still applies to what the AI sees.
                PushableBlockAi ai = new PushableBlockAi(posInfo, physComponent);
                block.AddComponent(ai);
                physComponent.ObjType = PXObjectType.PushableBlock;
                block.AddComponent(physComponent);
                return block;
            }
            else //Double Width
            {
                // Any other decoration sizes the box from the texture using integer division. A
                // 256x128 texture gives x from -127 to 128 and y from -127 to 0, with z staying at
                // -63 to 64.
                IPhysicsComponent physComponent = new PxStaticBlock(posInfo, new BoundingBox(new Vector3((float)((-1) * (blockTexture.Width / 2) + 1), (float)((-1) * blockTexture.Height + 1), -63), new Vector3((float)(blockTexture.Width / 2), 0, 64)));
                physComponent.ObjType = PXObjectType.SolidBlock;
                block.AddComponent(physComponent);
                return block;
            }
        }
    }
}
