/*
 * A progress indicator with a minimum and maximum range, a position, a step size and a message;
 * Step and OffsetPosition change the position, and OffsetPosition returns an int.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public interface IStepProgressor
    {
        void Hide();
        int MaxRange { get; set; }
        string Message { get; set; }
        int MinRange { get; set; }
        int OffsetPosition(int offsetValue);
        int Position { get; set; }
        void Show();
        void Step();
        int StepValue { get; set; }

    }
}
