/*
 * Lets a tool carry, and be given, its own command-line object.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public interface ICommandLineTool
    {
        /// <summary>
        /// 命令行对象
        /// </summary>
        ICommandLine ToolCommandLine
        {
            get;
            set;
        }
    }
}
