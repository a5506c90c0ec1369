namespace MiniExterm_v2.Components.Graphics
{
    /// <summary>
    /// Fades a graphic out (alpha 1 to 0) from startTime for duration ms, counted from registration
    /// </summary>
    public class GxLinearFadeOut : GxLinearFadeIn
    {
        public GxLinearFadeOut(IGraphicsComponent c, double startTime, double duration)
            : base(c, startTime, duration)
        {
        }

        protected override float AlphaAt(double ratio)
        {
            return (float)(1.0 - ratio);
        }
    }
}
