namespace Elredex.GIS.Desktop.Framework
{
    /// <summary>
    /// 命令类型
    /// </summary>
    public enum CommandTipsType
    {
        /// <summary>
        /// 命令名称
        /// </summary>
        CTTCommandName,
        /// <summary>
        /// 命令提示
        /// </summary>
        CTTCommandTip,
        /// <summary>
        /// 命令输入
        /// </summary>
        CTTInput,
        /// <summary>
        /// 命令结束
        /// </summary>
        CTTEnd,
        /// <summary>
        /// 命令中键
        /// </summary>
        CTTLog,
        /// <summary>
        /// 命令出错
        /// </summary>
        CTTActiveEnd,
        /// <summary>
        /// 未知命令
        /// </summary>
        CTTUnKnown
    };

    /// <summary>
    /// The full name is Category.Name, and CommandLineCategory holds the category part. The short
    /// name is the name alone.
    /// </summary>
    public interface ICommandCommandLine
    {
       /// <summary>
        /// 命令行的完全名称（Category.Name）
        /// </summary>
        string CommandCommandLineFullName
        {
            get;
            set;
        }

        /// <summary>
        /// 命令行的简称（名称）
        /// </summary>
        string CommandCommandLineShortName
        {
            get;
            set;
        }

        /// <summary>
        /// 命令行的提示信息
        /// </summary>
        string CommandCommandLineInfomation
        {
            // Read-only, unlike the two names.
            get;
        }

        /// <summary>
        /// 激活命令行
        /// </summary>
        /// <returns></returns>
        bool ActiveCommand();

        /// <summary>
        /// 是否可以执行
        /// </summary>
        bool CanExecute
        {
            // Check this before ActiveCommand; CanNotExecuteInfomation gives the text to show when
            // it is false.
            get;
        }

        /// <summary>
        /// 不可执行时提示信息
        /// </summary>
        string CanNotExecuteInfomation
        {
            get;
        }

        /// <summary>
        /// 命令行的Category属性值
        /// </summary>
        string CommandLineCategory
        {
            get;
        }
    }
}
