using Microsoft.Xna.Framework;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.GameController;
namespace MiniExterm_v2.Components.Graphics
{
    /// <summary>
    /// Each update overwrites the component's Offset with a random value. In rectangle mode it is
    /// absolute within area; otherwise it lies within a size box around the starting offset.
    /// </summary>
    public class GxShake2 : IAiComponent
    {
        private IGraphicsComponent comp;  //The graphics component we are modifying and shaking up
        private Rectangle area;                               //The area the shake plays in
        private bool rect;                                           //setting for if its a rectangle or not
        private Vector2 size;                                    
        private int duration;
        public bool FinishAtStart { get; set;}
        private int elapsed;

        private int startDelay;                           

        private Vector2 start;

        private static System.Random rand = new System.Random();

        /// <summary>
        /// startDelay stays 0 here, so duration + startDelay cannot overflow int.
        /// </summary>
        public GxShake2(IGraphicsComponent comp, Rectangle area)    //just like 1, no duraction just infinat, not in the middle of a rect
        {
            this.comp = comp;
            this.area = area;
            rect = true;
            elapsed = 0;
            duration = int.MaxValue;
            startDelay = 0;
            // The offset at construction is the centre for size mode and the restore point for
            // FinishAtStart.
            start = comp.Offset;

            
        }

        public GxShake2(IGraphicsComponent comp, Rectangle area, int startDelay, int duration)     // not in the middle of a rect, middle of the graphics component only only timed, it has animation in the middle
        {
            this.comp = comp;
            this.area = area;
            rect = true;
            elapsed = 0;
            this.duration = duration;
            this.startDelay = startDelay;
            start = comp.Offset;
        }

        public GxShake2(IGraphicsComponent comp, Vector2 size)           // centered rects, specifically for boss, couldojust use a long rectangle for leftrifght
        {
            this.comp = comp;
            this.size = size;
            rect = false;
            elapsed = 0;
            duration = int.MaxValue;
            startDelay = 0;
            start = comp.Offset;
        }

        public GxShake2(IGraphicsComponent comp, Vector2 size, int startDelay, int duration)
        {
            this.comp = comp;
            this.size = size;
            rect = false;
            elapsed = 0;
            this.duration = duration;
            this.startDelay = startDelay;
            start = comp.Offset;
        }

        public override Vector3 GetPosition()
        {
            return comp.Position;
        }


        public override void Update(GameTime time)
        {
            elapsed += time.ElapsedGameTime.Milliseconds;
            // Nothing changes until elapsed passes startDelay.
            if (elapsed > startDelay)
            {
                if (elapsed < duration + startDelay)  //if it going to be apilocable yet
                {
                    // In size mode the +1 makes the upper bound inclusive. Size (10,6) gives X in
                    // -5..5 and Y in -3..3 around start.
                    if (rect)
                    {
                        // Random.Next excludes its upper bound, so X spans Left..Right-1 and Y
                        // spans Top..Bottom-1.
                        comp.Offset = new Vector2(rand.Next(area.Left, area.Right), rand.Next(area.Top, area.Bottom)); //Create a new random position within the bounds of the area.
                    }
                    else
                    {
                        //Alter the entities offset
                        comp.Offset = start + new Vector2(rand.Next((int)-size.X / 2, (int)size.X / 2 + 1), rand.Next((int)-size.Y / 2, (int)size.Y / 2 + 1)); //Create a new random position within the bounds of the area, around the start.
                    }
                }
                else
                {
                    // Without FinishAtStart, the last random offset stays in place after the shake
                    // ends.
                    if (FinishAtStart)
                    {
                        comp.Offset = start;
                    }
                    
                }
                
            }


            


        }

        public override void ProcessMessage(IMessage message)
        {
            
        }
    
       
    }
}
