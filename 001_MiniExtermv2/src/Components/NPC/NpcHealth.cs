/*
 * Holds an NPC's hit points and turns explosion and swat event messages into damage, Hit and
 * RecentlyDamaged flags, and a damage origin that the NPC AI reads and clears. After Register it
 * receives EVENTS-group messages. When health reaches zero or below, it sets the shared NpcState
 * to DYING and posts MsgNpcDeath. The whole handler is guarded by health > 0, so later messages
 * are ignored and the death message is posted at most once. An NPC created with maxHealth of zero
 * or less never reacts at all.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Content;

namespace MiniExterm_v2.Components.NPC
{
    public class NpcHealth : IComponent
    {
        int health;
        PositionInformationComponent posInfo;
        NPCType npcType;
        NpcState state;
        Entity ent;
        /// <summary>
        /// The world position of the last blast or swat that hit this NPC. The AI uses it to push
        /// the NPC away.
        /// </summary>
        public Vector3 damageOrigin;
        IPhysicsComponent phys;
        public List<Vulnerabilities> vulnerabilities;
        /// <summary>
        /// Set for any blast in range or swat aimed at this NPC, even when the NPC is immune and
        /// takes no damage.
        /// </summary>
        public bool Hit;

        public bool RecentlyDamaged { get; set; }

        public enum Vulnerabilities { Pot, Swat, Bomb, Spray, Bait, Trap }

        public NpcHealth(Entity e, NpcState state, NPCType npcType, int maxHealth, PositionInformationComponent posInfo, IPhysicsComponent phys, List<Vulnerabilities> vulnerabilities)
        {
            health = maxHealth;
            this.posInfo = posInfo;
            this.npcType = npcType;
            this.state = state;
            ent = e;
            this.phys = phys;
            this.vulnerabilities = vulnerabilities;
        }

        public int Health
        {
            get { return health; }
        }

        public override void Register()
        {
            base.Register();
            GameController.RegisterComponent(this, MESSAGE_GROUP.EVENTS);
        }

        public override void UnRegister()
        {
            base.UnRegister();
            GameController.UnRegister(this);
        }

        public override void ProcessMessage(IMessage message)
        {
            if (health > 0 && message.Group == MESSAGE_GROUP.EVENTS)
            {
                if (message.Type == MESSAGE_TYPE.EXPLOSION)
                {
                    var msgExplode = message as MsgExplosion;

                    // Fireballs never affect the NPC. Bombs and pots hurt it only when listed in
                    // vulnerabilities, and any other explosion type can only set Hit.
                    if (msgExplode.Explosion != MsgExplosion.ExplosionType.FIREBALL)
                    {
                        bool hurt = false;

                        if (msgExplode.Explosion == MsgExplosion.ExplosionType.BOMB && vulnerabilities.Contains(Vulnerabilities.Bomb))
                        {
                            hurt = true;
                        }
                        else if (msgExplode.Explosion == MsgExplosion.ExplosionType.POT && vulnerabilities.Contains(Vulnerabilities.Pot))
                        {
                            hurt = true;
                        }

                        // The distance is measured from the physics center and the radius is
                        // inclusive. A pot of radius 180 still hits at exactly 180 units.
                        if ((phys.GetCenter() - msgExplode.Position).Length() <= msgExplode.Radius)
                        {
                            if (hurt)
                            {
                                health -= msgExplode.Damage;
                                RecentlyDamaged = true;
                            }

                            damageOrigin = msgExplode.Position;
                            Hit = true;
                        }
                    }
                }
                else
                if (message.Type == MESSAGE_TYPE.SWAT_DAMAGE)
                {
                    var msg = message as Subsystems.GameController.Messages.MsgSwatDamage;
                    if (msg.Target == phys)
                    {
                        if (vulnerabilities.Contains(Vulnerabilities.Swat))
                        {
                            // A swat does a fixed PlayerConstants.SwatDamage, not a per-message
                            // amount.
                            health -= PlayerConstants.SwatDamage;
                            RecentlyDamaged = true;
                        }

                        damageOrigin = msg.Origin;
                        Hit = true;
                    }
                }
                // The death check runs after any EVENTS message, so the first message processed
                // after health drops to zero marks the NPC DYING.
                if (health <= 0)
                {
                    state.state = Action.DYING;

                    MsgNpcDeath msgDeath = new MsgNpcDeath(npcType, posInfo);
                    GameController.AddMessage(msgDeath);
                }
            }
        }
    }
}
