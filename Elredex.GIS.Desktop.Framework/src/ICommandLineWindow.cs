/*
 * Declares the command-line output window: visibility, setup, a write-only framework link and a
 * limit on kept lines. It also sets input focus with preset text and receives step changes with
 * the command line, step index, an extra object and a by-tool flag.
 */
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace Elredex.GIS.Desktop.Framework
{
    public interface ICommandLineWindow
    {
        #region 属性
        bool Visible
        {
            get;
            set;
        }

        #endregion

        #region 方法

        void InitControl();

        IFramework Framework
        {
            set;
        }

        /// <summary>
        /// 命令行删除的最大命令行数	
        /// </summary>
        int MaxCommandLine
        {
            get;
            set;
        }

        void SetInputFocus(string input);

        void OnCommandLineStepChanged(ICommandLine commandLine, int currentStep, object @object, bool ByTool);
        #endregion
    }
}
