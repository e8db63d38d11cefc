/*
 * Command-line run states with explicit values: not running 0, running 1, finished 2.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public enum enumCommandLineState
    {
        CommandLineStateNotRunning = 0,
        CommandLineStateRunning = 1,
        CommandLineStateFinished = 2
    }
}
