/*
 * Declares a manager that holds command lines. They are added one at a time, listed, and found by
 * full path or by name; a name lookup returns a list because several may match. One command line
 * is tracked as current, and the manager links to an output window.
 */
using System.Collections.Generic;

namespace Elredex.GIS.Desktop.Framework
{
    public interface ICommandLineManager
    {
        #region 方法
        /// <summary>
        /// 添加命令行
        /// </summary>
        /// <param name="commandLine">命令行对象</param>
        void AddCommandLine(ICommandLine commandLine);

        /// <summary>
        /// 返回所有命令行对象队列
        /// </summary>
        IList<ICommandLine> AllCommandLine
        {
            get;
        }
        #endregion

        /// <summary>
        /// 设置命令行输出窗口
        /// </summary>
        ICommandLineWindow CommandLineWindow
        {
            get;set;
        }

        IList<ICommandLine> FindCommandLine(string commandLinName);

        ICommandLine FindCommandLineByFullPath(string fullPath);

        IList<ICommandCommandLine> FindCommandCommandLine(string commandCommandLineName);

        ICommandLine CurrentCommandLine
        {
            get;
            set;
        }

        IList<ICommandCommandLine> GetAllCommandCommandLine();
        /// <summary>
        /// Both methods take no arguments and return nothing, so where names are read from and
        /// written to is fixed by the implementation.
        /// </summary>
        void SetCommandLineNameByRegedit();
        void RecordCommandLineToRegedit();
    }
}
