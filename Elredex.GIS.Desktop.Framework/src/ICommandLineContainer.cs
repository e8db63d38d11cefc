/*
 * Exposes a list of command-line objects that can be read or replaced whole.
 */
using System.Collections.Generic;

namespace Elredex.GIS.Desktop.Framework
{
    public interface ICommandLineContainer
    {
        /// <summary>
        ///命令行对象队列
        /// </summary>
        IList<ICommandLine> CommandLineList
        {
            set;
            get;
        }
    }
}
