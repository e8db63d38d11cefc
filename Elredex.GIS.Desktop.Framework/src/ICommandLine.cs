using ESRI.ArcGIS.SystemUI;

namespace Elredex.GIS.Desktop.Framework
{
    /// <summary>
    /// An interactive command line: its names (shown, short, full) and the tool that drives it.
    /// It raises its steps through ICommandLineEvents.
    /// </summary>
    public interface ICommandLine
    {
        void OnCreate(IApplication application);

        string CommandLineName { get; set; }

        string CommandLineShortName { get; set; }

        string CommandLineFullName { get; }

        ICommand CommandLineTool { get; }
    }
}
