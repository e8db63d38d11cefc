/*
 * Declares the delegate signatures that framework events use: command clicks, status text,
 * map-document changes, content refreshes, event delays, window docking and closing, tool changes,
 * and the command-line step lifecycle. Subscribers must match these parameter lists exactly.
 */
using System.Drawing;

using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Carto;

namespace Elredex.GIS.Desktop.Framework
{
    public delegate void OnItemClickEventHandler(ICommand pCommand);
    public delegate void OnDisplayStatusInfoEventHandler(string sInfo);

    public delegate void OnMapDocumentChangedEventHandler(string sMapDocument);

    public delegate void OnUpdateContentEventHandler();
    public delegate void OnDelayEventsChangedEventHandler(bool delay);
    public delegate void OnUpdateCommandEventHandler(string sCommandName);
    /// <summary>
    /// Passes the window as an untyped object along with a screen point, so a window can be docked
    /// at a location; the hide and closing handlers pass only the window.
    /// </summary>
    public delegate void OnDockWindowEventHandler(object pWindow , Point screenLocation);
    public delegate void OnHideWindowEventHandler(object pWindow);
    public delegate void OnWindowClosingEventHandler(object pWindow);
    public delegate void OnCurrentCommandLineChangedHandler(ICommandLine pCommandLine);
    /// <summary>
    /// Each command-line handler receives the command line, the current step number and a ByTool
    /// flag, and the step-changing and step-changed forms also carry that step's object.
    /// </summary>
    public delegate void OnCommandLineStartedHandler( ICommandLine commandLine,  int currentStep, bool ByTool );
    public delegate void OnCommandLineStepChangingHandler( ICommandLine commandLine, int currentStep, object @object, bool ByTool);
    public delegate void OnCommandLineStepChangedHandler( ICommandLine commandLine, int currentStep, object @object, bool ByTool );
    public delegate void OnCommandLineCanceledStepHandler( ICommandLine commandLine, int currentStep, bool ByTool );
    public delegate void OnCommandLineFinishedHandler( ICommandLine commandLine, int currentStep, bool ByTool );

    public delegate void OnCurrentToolChangedEventHandler(ESRI.ArcGIS.SystemUI.ITool pTool);
}
