namespace Elredex.GIS.Desktop.Framework
{
    /// <summary>
    /// Handlers get the command line, the current step and whether a tool raised it (Delegates.cs).
    /// </summary>
    public interface ICommandLineEvents
    {
        /// <summary>
        /// 命令行交互步骤改变时
        /// </summary>
        event OnCommandLineStepChangedHandler OnCommandLineStepChanged;

        /// <summary>
        /// 命令行交互过程结束时
        /// </summary>
        event OnCommandLineFinishedHandler OnCommandLineFinished;

        /// <summary>
        /// 命令行交互退出时
        /// </summary>
        event OnCommandLineCanceledStepHandler OnCommandLineCanceled;

        /// <summary>
        /// 命令行交互开始时
        /// </summary>
        event OnCommandLineStartedHandler OnCommandLineStarted;

        /// <summary>
        /// 命令行交互开始改变时
        /// </summary>
        event OnCommandLineStepChangingHandler OnCommandLineStepChanging;

    }
}
