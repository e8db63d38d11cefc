/*
 * Starts the desktop app: it installs global exception handlers, reads the toolbar style from the
 * config file, and then runs an empty ApplicationContext. The main window is built only on the
 * first idle event. With no command-line arguments the window opens directly. With arguments, it
 * needs at least three (data source, user ID, password) and a successful login check, or the
 * process exits. Every unhandled error is written to the error log, and the user is asked whether
 * to open it.
 */
using System;
using Elredex.Pipe.BaseBusiness;
using System.Windows.Forms;
using Elredex.Framework;
using Elredex.GIS.Desktop.Framework;
using System.Configuration;
using DevExpress.XtraEditors;
using System.Data.Common;
using System.Data.OracleClient;

namespace Elredex.Pipe.PipeCheck
{
    internal static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Must come before any control is created; it sends UI-thread exceptions to the
            // ThreadException handler instead of the default dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);


            //全局异常捕获
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            // Catches exceptions from non-UI threads, which the ThreadException event does not
            // see.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            string toolbaStyleValue = ConfigurationManager.AppSettings["ToolbarStyle"];
            // The ToolbarStyle app setting is turned into the enum and kept in the static
            // toolbarStyle field for other code to read.
            toolbarStyle = (ToolbarStyle)EnumHelper.GetValueByName(typeof(ToolbarStyle), toolbaStyleValue);
            IToolbarFactory toolbarFactory = ToolbarFactories.CreateFactory(toolbarStyle);

            context = new ApplicationContext();
            // The arguments are kept on the context so OnAppIdle can read them once the message
            // loop is running.
            context.Tag = args;
            // Building the window is put off until the message loop first goes idle;
            // Application.Run below starts that loop.
            Application.Idle += new EventHandler(OnAppIdle);
            Application.DoEvents();
            //启动主窗体
            Application.Run(context);

        }

        public static ApplicationContext context;
        public static ToolbarStyle toolbarStyle;

        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            Exception ex = e.Exception;
            ErrorLog.WriteErrorLog(@"null", ex, "出现应用程序未处理的异常！");
            // An empty exception message falls back to a generic prompt; answering Yes opens the
            // log file.
            if (MessageBoxUtils.ShowInfoMessageYesNo(string.IsNullOrEmpty(ex.Message) ? "当前命令执行错误！是否查看错误日志？" : ex.Message + "\r\n是否查看错误日志？"))
            {
                ErrorLog.OpenErrorLog();
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = e.ExceptionObject as Exception;
            ErrorLog.WriteErrorLog(@"null", ex, "出现应用程序未处理的异常！");

            if (MessageBoxUtils.ShowInfoMessageYesNo(string.IsNullOrEmpty(ex.Message) ? "当前命令执行错误！是否查看错误日志？" : ex.Message + "\r\n是否查看错误日志？"))
            {
                ErrorLog.OpenErrorLog();
            }
        }

        private static void OnAppIdle(object sender, EventArgs e)
        {
            // Runs only while no main form is assigned.
            if (context.MainForm == null)
            {
                try
                {
                    // The handler is removed before the form is built, so it runs once even though
                    // Idle fires often.
                    Application.DoEvents();
                    //取消事件响应
                    Application.Idle -= new EventHandler(OnAppIdle);
                    MainForm form = new MainForm();
                    context.MainForm = form;

                    // Any arguments at all mean login mode; zero arguments skip validation
                    // entirely.
                    if ((context.Tag as string[]).Length > 0)
                    {
                        //登录需要帐号、密码和系统编号三个参数，参数不全按登录失败处理，程序结束
                        if ((context.Tag as string[]).Length < 3)
                        {
                            MessageBoxUtils.ShowInfoMessageOK("用户名或密码输入错误！");
                            Environment.Exit(0);
                            return;
                        }
                        //写入数据库连接文件
                        EnterpriseLibHandler.WriteDatabaseConfig();
                        //取得业务数据库连接信息                                                
                        string dataSource = (context.Tag as string[])[0].ToString();
                        // Arguments 0, 1 and 2 are data source, user ID and password; any further
                        // arguments are ignored.
                        string userID = (context.Tag as string[])[1].ToString();
                        string userPassword = (context.Tag as string[])[2].ToString();
                        //登录验证
                        if (!GlobalBusinessHandler.Instance.LoginInfoValidation(dataSource, userID, userPassword))
                        {
                            //登录失败（提示已由验证给出），不打开主界面，程序结束（尚无窗体，消息循环不会再醒来）
                            Environment.Exit(0);
                            return;
                        }
                        //界面预处理
                        form.PreLoad();
                        // The form is shown rather than run, because the context's loop is already
                        // running; closing the context's MainForm ends that loop.
                        context.MainForm.Show();
                    }
                    else
                    {
                        //界面预处理
                        form.PreLoad();
                        context.MainForm.Show();
                    }


                }
                catch (Exception exp)
                {
                    // 界面显示错误信息
                    ShowErrorLog(exp);
                }
            }
        }

        /// <summary>
        /// 错误信息显示
        /// </summary>
        /// <param name="exp"></param>
        private static void ShowErrorLog(Exception exp)
        {
            ErrorLog.WriteErrorLog(@"null", exp, "出现应用程序未处理的异常！");
            // Same prompt as the global handlers, shown through XtraMessageBox with an error icon.
            if (XtraMessageBox.Show(string.IsNullOrEmpty(exp.Message) ? "当前命令执行错误！是否查看错误日志？" : exp.Message + "\r\n是否查看错误日志？", "错误", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == System.Windows.Forms.DialogResult.Yes)
            {
                ErrorLog.OpenErrorLog();
            }
        }
    }
}
