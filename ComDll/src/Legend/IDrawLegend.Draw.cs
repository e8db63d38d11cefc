/*
 * Declares a single parameterless Draw operation for legend classes to implement.
 */
namespace ComDll.Legend
{
    public interface IDrawLegend
    {
        void Draw();
    }
}
