/*
 * Command that runs the MDB data import from PelvaLixClass and then writes an operation log entry
 * through AlsaRel.ManageModul. OnCreate captures the map control, the hook's active view and the
 * current user from Global. OnClick reads that user for the log's user name, so it must follow
 * OnCreate.
 */
using System;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.SystemUI;
using ZenroZo.Security;
using System.Windows.Forms;
using System.Net;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class MDBImport : ICommand
    {
        #region ICommand 成员
        private ESRI.ArcGIS.Carto.IActiveView m_ActiveView;
        private User CurUser;
        public void OnClick()
        {
            // The import runs before any logging, so the log entry is written only if this call
            // returns without throwing.
            PelvaLix.PelvaLixClass dataImp = new PelvaLix.PelvaLixClass();
            dataImp.NewMdbDataFielesSet();

            #region  日志记录
            AlsaRel.LogInfo log = new AlsaRel.LogInfo();

            String logId = System.Guid.NewGuid().ToString();//ID
            log.ID = logId;

            log.USERNAME = CurUser.UserName;//用户名

            log.TYPE = "SYS-OP";
            log.SUBSYSTEM = "管线数据库管理子系统";
            String ip;
            // With exactly four addresses for this host, the third one is logged; otherwise the
            // first is. Example: addresses A, B, C, D give C, and a single address A gives A. Each
            // branch resolves the host name again.
            if (System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList.Length > 1
                && System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList.Length == 4)//双网双IP
                ip = Dns.GetHostEntry(Dns.GetHostName()).AddressList[2].ToString();
            else
                ip = Dns.GetHostEntry(Dns.GetHostName()).AddressList[0].ToString();
            log.IP = ip;//日志记录的IP
            // Month and day carry no leading zero, and hours use the 24-hour clock.
            String date = System.DateTime.Now.ToString("yyyy/M/d HH:mm:ss");
            log.DATELOG = date;//日志系统当前时间
            log.EVENTLOG = "使用管线数据入库功能";
            String result = AlsaRel.ManageModul.WriteLog(log);
            #endregion

        }

        public string Message
        {
            get { return null; }
        }

        public int Bitmap
        {
            get { return 0; }
        }

        public void OnCreate(object hook)
        {
            IHookHelper hookHelper = new HookHelperClass();
            hookHelper.Hook = hook;
            if (hook is IMapControlDefault)
                m_pMapControl = hook as IMapControlDefault;
            m_ActiveView = hookHelper.ActiveView;
            CurUser = Global.CurUser;

        }

        public string Caption
        {
            get { return "检查是否捕捉"; }
        }

        public string Tooltip
        {
            get { return null; }
        }

        public int HelpContextID
        {
            get { return 0; }
        }
        public string Name
        {
            get { return "CheckSnap"; }
        }

        public bool Checked
        {
            get { return false; }
        }

        public bool Enabled
        {
            get
            {
                // Enabled depends only on a hooked map control, not on the active view or the
                // user.
                if (m_pMapControl == null)
                    return false;

                return true;
            }
        }

        public string HelpFile
        {
            get { return null; }
        }

        public string Category
        {
            get { return "BELNOREL"; }
        }
        #endregion

    }
}
