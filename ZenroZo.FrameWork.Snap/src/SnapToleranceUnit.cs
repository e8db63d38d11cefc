/*
 * Declares a unit type whose UnitPixels property returns the same instance.
 */
namespace ZenroZo.FrameWork.Snap
{
    public class SnapToleranceUnit
    {
        public SnapToleranceUnit UnitPixels
        {
            get { return this; }
        }
    }

}
