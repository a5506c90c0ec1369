/*
 * Holds the player's movement, action, facing and selected-tool state as public fields that other
 * components read and write, with an enum for each. The constructor starts the player standing,
 * facing down, with no action and at walking speed. It also installs itself as the in-game UI's
 * state, so creating a new one replaces the state the UI was showing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.Audio;

namespace MiniExterm_v2.Components.Player
{
    public class PlayerState : IComponent
    {
        // Movement / Action stuff
        public enum MoveState
        {
            MOVING,
            STANDING
        }

        public enum Action
        {
            NONE,
            CARRYING,
            PUSHING,
            PICK_UP,
            THROW,
            SWAT,
            DYING,
            RECEIVE_ITEM,
            DEAD,
            WINNING,
            WON,
            TIME_EXPIRED_SEQUENCE,
            TIME_EXPIRED
        }

        public enum MoveDirection
        {
            LEFT,
            RIGHT,
            DOWN,
            UP
        }
		
		public enum SelectedAction
		{
			HAND,
			SWAT,
			BOMB,
			SPRAY,
            BAIT,
            /// <summary>
            /// A count, not a tool. Its value is 5, the number of real entries before it, so it can
            /// serve as a bound when cycling the selection.
            /// </summary>
            NUM_SELECTED_ACTIONS
		}

        public MoveState moveState;
        public Action action;
		public SelectedAction selected;
        public MoveDirection direction;

        /// <summary>
        /// The current movement speed, taken from MoveSpeed. It starts at WALKING (300); PUSHING
        /// (100) is a third of that.
        /// </summary>
        public float moveSpeedModifier;

        /// <summary>
        /// These speeds are static fields, not constants, so they are shared by every instance and
        /// can be changed at run time.
        /// </summary>
        public struct MoveSpeed
        {
            public static float WALKING = 300;
            public static float PUSHING = 100;
        }

        public PlayerState()
        {
            moveSpeedModifier = MoveSpeed.WALKING;
            action = Action.NONE;
            moveState = MoveState.STANDING;
            direction = MoveDirection.DOWN;

            GraphicsEngine.inGameUI.State = this;
        }

        public override void ProcessMessage(IMessage message)
        {
        }
    }
}
