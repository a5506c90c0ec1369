using System;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Components.AI
{
    /// <summary>
    /// Simulates count particles (absolute positions, drawn by GxParticles) spawned in a box or around an anchor
    /// while the emission window (ms from registration) is open; disposes the owner once all are done.
    /// </summary>
    public class AiParticles : IAiComponent
    {
        /// <summary>
        /// One particle slot; GxParticles draws Position, Alpha, Rotation and Scale of the Alive ones
        /// </summary>
        public class Particle
        {
            public bool Alive;
            public Vector3 Position;
            public float Alpha;
            public float Rotation;
            public float Scale;

            internal float Age;
            internal Vector3 Start;
            internal Vector3 Velocity;
            internal float Size;
            internal float Angle;
            internal float Spin;
            internal float SwayRate;
            internal float SwayPhase;
        }

        private const float SWAY_AMPLITUDE = 25f;

        private static Random random = new Random();

        /// <summary> Straight paths; false adds a sideways sway </summary>
        public bool linear = true;
        /// <summary> Random start angle and spin </summary>
        public bool rotate = true;
        /// <summary> Particles emitted a second when not a burst; 0 = count / life </summary>
        public int pps = 0;
        /// <summary> Scale each particle from startScale to endScale over its life </summary>
        public bool Scale = false;
        public float startScale = 1f;
        public float endScale = 1f;
        /// <summary> Re-emit dead particles, as continuous does </summary>
        public bool respawn = false;
        /// <summary> Added to every spawn position </summary>
        public Vector3 offset;

        private Entity owner;
        private BoundingBox box;
        private PositionInformationComponent anchor;
        private Vector3 emitSize;
        private Vector3 velocity;
        private Vector3 acceleration;
        private double startTime;
        private double duration;
        private float life;
        private float size;
        /// <summary> Each particle's size is size times a random factor between 1 and spread </summary>
        private float spread;
        /// <summary> Alpha falls from 1 to 0 over the life </summary>
        private bool fade;
        /// <summary> Random direction, speed up to the length of velocity </summary>
        private bool randomDir;
        /// <summary> Spawn all at once when the window opens </summary>
        private bool burst;
        /// <summary> Keep re-emitting dead particles while the window is open </summary>
        private bool continuous;
        /// <summary> Start empty; otherwise a continuous emitter running from registration starts full </summary>
        private bool trickle;

        private Particle[] particles;
        private double elapsed;
        private float toEmit;
        private int emitted;
        private bool started;
        private bool finished;

        /// <summary>
        /// Particles spawned in a box, emitted from registration on
        /// </summary>
        public AiParticles(Entity owner, BoundingBox box, Vector3 velocity, Vector3 acceleration, float life, float scale, float spread,
                           int count, bool fade, bool randomDir, bool burst, bool continuous, bool trickle = false)
            : this(owner, box, velocity, acceleration, 0, double.MaxValue, life, scale, spread, count, fade, randomDir, burst, continuous, trickle)
        {
        }

        /// <summary>
        /// Particles spawned in a box, emitted from startTime for duration ms
        /// </summary>
        public AiParticles(Entity owner, BoundingBox box, Vector3 velocity, Vector3 acceleration, double startTime, double duration,
                           float life, float scale, float spread, int count, bool fade, bool randomDir, bool burst, bool continuous, bool trickle = false)
        {
            this.box = box;
            Init(owner, velocity, acceleration, startTime, duration, life, scale, spread, count, fade, randomDir, burst, continuous, trickle);
        }

        /// <summary>
        /// Particles spawned in an emitSize area centred on anchor + offset, emitted from startTime for duration ms
        /// </summary>
        public AiParticles(Entity owner, PositionInformationComponent anchor, Vector3 emitSize, Vector3 offset, double startTime, double duration,
                           Vector3 velocity, Vector3 acceleration, float life, float scale, float spread, int count,
                           bool fade, bool randomDir, bool burst, bool continuous, bool trickle = false)
        {
            this.anchor = anchor;
            this.emitSize = emitSize;
            this.offset = offset;
            Init(owner, velocity, acceleration, startTime, duration, life, scale, spread, count, fade, randomDir, burst, continuous, trickle);
        }

        private void Init(Entity owner, Vector3 velocity, Vector3 acceleration, double startTime, double duration, float life, float scale,
                          float spread, int count, bool fade, bool randomDir, bool burst, bool continuous, bool trickle)
        {
            this.owner = owner;
            this.velocity = velocity;
            this.acceleration = acceleration;
            this.startTime = startTime;
            this.duration = duration;
            this.life = life;
            this.size = scale;
            this.spread = spread;
            this.fade = fade;
            this.randomDir = randomDir;
            this.burst = burst;
            this.continuous = continuous;
            this.trickle = trickle;

            particles = new Particle[Math.Max(count, 0)];
            for (int i = 0; i < particles.Length; i++)
                particles[i] = new Particle();

            elapsed = 0;
            toEmit = 1;
            emitted = 0;
            started = false;
            finished = false;
        }

        /// <summary>
        /// The particle slots
        /// </summary>
        public Particle[] Particles
        {
            get { return particles; }
        }

        public override Vector3 GetPosition()
        {
            return GraphicsEngine.camera.Position;
        }

        public override void Update(GameTime time)
        {
            if (finished)
                return;

            float dt = time.ElapsedGameTime.Milliseconds / 1000f;
            elapsed += time.ElapsedGameTime.Milliseconds;

            foreach (Particle p in particles)
            {
                if (!p.Alive)
                    continue;
                p.Age += dt;
                if (p.Age >= life)
                    p.Alive = false;
                else
                    Move(p);
            }

            if (elapsed < startTime)
                return;

            bool reEmit = continuous || respawn;
            bool emitting = elapsed - startTime < duration && (reEmit || !started || (!burst && emitted < particles.Length));

            if (emitting)
            {
                float rate = pps > 0 ? pps : (life > 0 ? particles.Length / life : 0);

                if (burst)
                {
                    foreach (Particle p in particles)
                    {
                        if (!p.Alive)
                            Spawn(p, 0);
                    }
                }
                else if (!started && reEmit && !trickle && startTime <= 0)
                {
                    // not trickling and running from registration: start as if it had run a whole life
                    int n = Math.Min(particles.Length, (int)Math.Round(rate * life));
                    for (int i = 0; i < n; i++)
                        Spawn(particles[i], Next(0f, life));
                    toEmit = 0;
                }
                else
                {
                    toEmit += rate * dt;
                    while (toEmit >= 1 && (reEmit || emitted < particles.Length))
                    {
                        toEmit -= 1;
                        Particle p = FreeParticle();
                        if (p == null)
                            break;
                        Spawn(p, 0);
                    }
                    toEmit = Math.Min(toEmit, 1);
                }
                started = true;
            }
            else if (!AnyAlive())
            {
                finished = true;
                if (owner != null)
                    owner.Dispose = true;
            }
        }

        private bool AnyAlive()
        {
            foreach (Particle p in particles)
            {
                if (p.Alive)
                    return true;
            }
            return false;
        }

        private Particle FreeParticle()
        {
            foreach (Particle p in particles)
            {
                if (!p.Alive)
                    return p;
            }
            return null;
        }

        private void Spawn(Particle p, float age)
        {
            Vector3 where;
            if (anchor != null)
            {
                where = anchor.Position + new Vector3(emitSize.X * Next(-0.5f, 0.5f),
                                                      emitSize.Y * Next(-0.5f, 0.5f),
                                                      emitSize.Z * Next(-0.5f, 0.5f));
            }
            else
            {
                // per axis, so boxes with Min > Max work too
                where = new Vector3(MathHelper.Lerp(box.Min.X, box.Max.X, Next(0f, 1f)),
                                    MathHelper.Lerp(box.Min.Y, box.Max.Y, Next(0f, 1f)),
                                    MathHelper.Lerp(box.Min.Z, box.Max.Z, Next(0f, 1f)));
            }
            p.Start = where + offset;

            if (randomDir)
            {
                float angle = Next(0f, MathHelper.TwoPi);
                float speed = new Vector2(velocity.X, velocity.Y).Length() * Next(0f, 1f);
                p.Velocity = new Vector3((float)Math.Cos(angle) * speed, (float)Math.Sin(angle) * speed, 0f);
            }
            else
            {
                p.Velocity = velocity;
            }

            p.Size = size * MathHelper.Lerp(1f, spread, Next(0f, 1f));
            p.Angle = rotate ? Next(0f, MathHelper.TwoPi) : 0f;
            p.Spin = rotate ? Next(-MathHelper.Pi, MathHelper.Pi) : 0f;
            p.SwayRate = Next(0.5f, 1f) * MathHelper.TwoPi;
            p.SwayPhase = Next(0f, MathHelper.TwoPi);
            p.Age = age;
            p.Alive = true;
            emitted++;
            Move(p);
        }

        private void Move(Particle p)
        {
            float t = p.Age;
            p.Position = p.Start + p.Velocity * t + acceleration * (0.5f * t * t);

            if (!linear)
            {
                Vector2 dir = new Vector2(p.Velocity.X, p.Velocity.Y);
                if (dir.LengthSquared() > 0.0001f)
                {
                    dir.Normalize();
                    float sway = SWAY_AMPLITUDE * ((float)Math.Sin(p.SwayRate * t + p.SwayPhase) - (float)Math.Sin(p.SwayPhase));
                    p.Position += new Vector3(-dir.Y * sway, dir.X * sway, 0f);
                }
            }

            float k = life > 0 ? MathHelper.Clamp(t / life, 0f, 1f) : 1f;
            p.Alpha = fade ? 1f - k : 1f;
            p.Scale = Scale ? p.Size * MathHelper.Lerp(startScale, endScale, k) : p.Size;
            p.Rotation = p.Angle + p.Spin * t;
        }

        private static float Next(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        public override void ProcessMessage(IMessage message)
        {
        }
    }
}
