/*
 * Assembles the player entity from components that share one PositionInformationComponent and one
 * PlayerState. Those two objects connect everything: input writes movement and facing into them,
 * and graphics, physics, camera, health, AI, audio and swat AI read or update the same instances.
 * The physics sphere is built before input, health and AI because each of them takes it as a
 * constructor argument. CreatePlayerAnimation loads 29 sprite sheets, slices each one into a row
 * of frames, and adjusts the draw offsets of some rows before handing both arrays to
 * PlayerAnimation2.
 */
using System;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components;
using MiniExterm_v2.Subsystems.Content;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components.Player;
using MiniExterm_v2.Subsystems.AI;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Components.Input;
using MiniExterm_v2.Subsystems.Physics;
using Microsoft.Xna.Framework.Input;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Components.Physics;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Components.Audio;

namespace MiniExterm_v2.Entities
{
    public class PlayerFactory
    {
        public static Entity CreatePlayer(Vector3 pos)
        {
            // The Entity is created first because PlayerAi takes it as an argument.
            Entity player = new Entity();

            // This single position instance is passed to every component below, so a move made by
            // one component is seen by all the others.
            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = pos;

            // Shared state: PlayerInput writes action selection, facing and move state here, and
            // the animation, health, AI, audio and swat components receive the same object.
            PlayerState state = new PlayerState();

            //graphics
            PlayerAnimation2 graphics = CreatePlayerAnimation(state, posInfo, GRAPHICS_LAYER.FRONT1);

            //physics
            PxMoveableSphere phys = new PxMoveableSphere(posInfo, new BoundingSphere(new Vector3(0.0f, -42.0f, 0.0f), 40f));
            // Tagging the sphere as Player distinguishes it from other object types in physics
            // queries such as PhysicsEngine.GetNearest.
            phys.ObjType = PXObjectType.Player;

            //input
            PlayerInput input = new PlayerInput(phys, posInfo, state);

            //camera
            TrackingCamera camera = new TrackingCamera(posInfo, new Rectangle(-100, 0, 100, 150));
            camera.IsPositionIndependant = true;

            //health
            PlayerHealth health = new PlayerHealth(posInfo, phys, state);

            //AI
            PlayerAi ai = new PlayerAi(player, graphics, posInfo, phys, state, health);
            ai.IsSystemComponent = true;

            // Progress
            PlayerScore playerScore = new PlayerScore();
            // Score and inventory take no shared components and are only attached to the entity.
            PlayerInventory inventory = new PlayerInventory();

            // Audio
            AudioPlayerWalk audioWalk = new AudioPlayerWalk(posInfo, state);
            player.AddComponent(audioWalk);

            //add components
            player.AddComponent(input);
            player.AddComponent(ai);
            player.AddComponent(phys);
            player.AddComponent(posInfo);
            player.AddComponent(graphics);
            player.AddComponent(state);
            player.AddComponent(camera);
            player.AddComponent(health);
            player.AddComponent(playerScore);
            player.AddComponent(inventory);
            player.AddComponent(new PlayerSwatAi(state, posInfo));

            return player;
        }

        /// <summary>
        /// Row i of the animations array is sliced from textures[i], so both arrays must keep the
        /// same order and length, 29 entries each. By their asset paths, rows 0 to 23 come in
        /// groups of four ordered left, right, down, up for walking, carrying, pushing, picking up,
        /// throwing and swatting; rows 24 to 28 are the two death sheets, item obtained and the two
        /// victory sheets.
        /// </summary>
        private static PlayerAnimation2 CreatePlayerAnimation(PlayerState state, PositionInformationComponent posInfo, GRAPHICS_LAYER layer)
        {
            // Each asset is loaded once here, and the resulting textures are shared by the frames
            // cut from them.
            Texture2D[] textures = {
                ContentLoader.Load<Texture2D>("Characters/Player/walk_left_v1"),       //0
                ContentLoader.Load<Texture2D>("Characters/Player/walk_right_v1"),      //1
                ContentLoader.Load<Texture2D>("Characters/Player/walk_down_v2"),       //2
                ContentLoader.Load<Texture2D>("Characters/Player/walk_up_v3"),         //3
                ContentLoader.Load<Texture2D>("Characters/Player/carry_left_walk_v1"), //4
                ContentLoader.Load<Texture2D>("Characters/Player/carry_right_walk_v1"),//5
                ContentLoader.Load<Texture2D>("Characters/Player/carry_down_walk_v2"),    //6
                ContentLoader.Load<Texture2D>("Characters/Player/carry_up_walk_v1"),   //7
                ContentLoader.Load<Texture2D>("Characters/Player/push_left_v2"),       //8
                ContentLoader.Load<Texture2D>("Characters/Player/push_right_v1"),      //9
                ContentLoader.Load<Texture2D>("Characters/Player/push_down_v1"),       //10
                ContentLoader.Load<Texture2D>("Characters/Player/push_up_v1"),         //11
                ContentLoader.Load<Texture2D>("Characters/Player/pickup_left_v1"),     //12
                ContentLoader.Load<Texture2D>("Characters/Player/pickup_right_v1"),    //13
                ContentLoader.Load<Texture2D>("Characters/Player/pickup_down_v1"),     //14
                ContentLoader.Load<Texture2D>("Characters/Player/pickup_up_v1"),       //15
                ContentLoader.Load<Texture2D>("Characters/Player/throw_left_v1"),      //16
                ContentLoader.Load<Texture2D>("Characters/Player/throw_right_v1"),     //17
                ContentLoader.Load<Texture2D>("Characters/Player/throw_down_v3"),      //18
                ContentLoader.Load<Texture2D>("Characters/Player/throw_up_v1"),        //19
                ContentLoader.Load<Texture2D>("Characters/Player/swat_left_v1"),       //20
                ContentLoader.Load<Texture2D>("Characters/Player/swat_right_v1"),      //21
                ContentLoader.Load<Texture2D>("Characters/Player/swat_down_v1"),       //22
                ContentLoader.Load<Texture2D>("Characters/Player/swat_up_v1"),         //23
                ContentLoader.Load<Texture2D>("Characters/Player/deathA_v1"),          //24
                ContentLoader.Load<Texture2D>("Characters/Player/deathB_v1"),          //25
                ContentLoader.Load<Texture2D>("Characters/Player/item_obtained_v1"),   //26
                ContentLoader.Load<Texture2D>("Characters/Player/victoryA_v1"),        //27
                ContentLoader.Load<Texture2D>("Characters/Player/victoryB_v1")         //28
                                            };

            // The first argument sets how many frames a row gets, which is why the swat rows 20 to
            // 23 have indices 0 to 4 below. The second value is 125 for walking, carrying,
            // throwing, the first death sheet, item obtained and the first victory sheet; 250 for
            // pushing and the second death and victory sheets; 100 for picking up; and 30 for
            // swatting.
            AnAnimation2.Frame[][] animations = {
                                                     AnAnimation2.CreateFrames(4, 125, textures[0]),   //0
                                                     AnAnimation2.CreateFrames(4, 125, textures[1]),   //1
                                                     AnAnimation2.CreateFrames(4, 125, textures[2]),   //2
                                                     AnAnimation2.CreateFrames(4, 125, textures[3]),   //3
                                                     AnAnimation2.CreateFrames(4, 125, textures[4]),   //4
                                                     AnAnimation2.CreateFrames(4, 125, textures[5]),   //5
                                                     AnAnimation2.CreateFrames(4, 125, textures[6]),   //6
                                                     AnAnimation2.CreateFrames(4, 125, textures[7]),   //7
                                                     AnAnimation2.CreateFrames(4, 250, textures[8]),   //8
                                                     AnAnimation2.CreateFrames(4, 250, textures[9]),   //9
                                                     AnAnimation2.CreateFrames(4, 250, textures[10]),  //10
                                                     AnAnimation2.CreateFrames(4, 250, textures[11]),  //11
                                                     AnAnimation2.CreateFrames(4, 100, textures[12]),  //12
                                                     AnAnimation2.CreateFrames(4, 100, textures[13]),  //13
                                                     AnAnimation2.CreateFrames(4, 100, textures[14]),  //14
                                                     AnAnimation2.CreateFrames(4, 100, textures[15]),  //15
                                                     AnAnimation2.CreateFrames(4, 125, textures[16]),  //16
                                                     AnAnimation2.CreateFrames(4, 125, textures[17]),  //17
                                                     AnAnimation2.CreateFrames(4, 125, textures[18]),  //18
                                                     AnAnimation2.CreateFrames(4, 125, textures[19]),  //19
                                                     AnAnimation2.CreateFrames(5, 30, textures[20]),   //20
                                                     AnAnimation2.CreateFrames(5, 30, textures[21]),   //21
                                                     AnAnimation2.CreateFrames(5, 30, textures[22]),   //22
                                                     AnAnimation2.CreateFrames(5, 30, textures[23]),   //23
                                                     AnAnimation2.CreateFrames(4, 125, textures[24]),  //24
                                                     AnAnimation2.CreateFrames(2, 250, textures[25]),  //25
                                                     AnAnimation2.CreateFrames(1, 125, textures[26]),  //26
                                                     AnAnimation2.CreateFrames(4, 125, textures[27]),  //27
                                                     AnAnimation2.CreateFrames(2, 250, textures[28])
                                                 };

            // Row 10 is pushing down; all four of its frames are shifted by (0, 10).
            animations[10][0].Offset = new Vector2(0f, 10f);
            animations[10][1].Offset = new Vector2(0f, 10f);
            animations[10][2].Offset = new Vector2(0f, 10f);
            animations[10][3].Offset = new Vector2(0f, 10f);

            // Rows 20 to 22 are swat left, right and down, and each of their five frames gets the
            // same offset. Left uses -40 and right +40 on X, down uses 0, and all three use 75 on
            // Y. Row 23, swat up, keeps default offsets.
            animations[20][0].Offset = new Vector2(-40f, 75f);
            animations[20][1].Offset = new Vector2(-40f, 75f);
            animations[20][2].Offset = new Vector2(-40f, 75f);
            animations[20][3].Offset = new Vector2(-40f, 75f);
            animations[20][4].Offset = new Vector2(-40f, 75f);

            animations[21][0].Offset = new Vector2(40f, 75f);
            animations[21][1].Offset = new Vector2(40f, 75f);
            animations[21][2].Offset = new Vector2(40f, 75f);
            animations[21][3].Offset = new Vector2(40f, 75f);
            animations[21][4].Offset = new Vector2(40f, 75f);

            animations[22][0].Offset = new Vector2(0f, 75f);
            animations[22][1].Offset = new Vector2(0f, 75f);
            animations[22][2].Offset = new Vector2(0f, 75f);
            animations[22][3].Offset = new Vector2(0f, 75f);
            animations[22][4].Offset = new Vector2(0f, 75f);

            // The animation gets the shared state and position, so it follows what input and AI
            // write into them.
            return new PlayerAnimation2(state, posInfo, layer, textures, animations);
        }
    }
}
