/*
 * Runs one of three data inspections: two pipeline inspectors and a terrain one, chosen by which
 * public method is called. Each method builds an inspector and lets the user configure it in a
 * settings dialog. On OK it shows a progress window and starts the inspection; on cancel the
 * previous inspector is put back. The inspector's completion event stores the error table and
 * shows the progress window's button. The progress window's events call back here to import the
 * CAD file or open the error list for the current inspector.
 */
using System.Windows.Forms;
using System.Data;
using ZenroZo.FrameWork;

namespace PelvaLix
{
    /// <summary>
    /// 管线与地形监理功能封装
    /// </summary>
    public class PelvaLixClass
    {
        /// <summary>
        /// Error rows from the latest completed inspection. It stays null until a completion event
        /// fires, and the error view treats null as zero records.
        /// </summary>
        private DataTable m_ErrorDT;
        private ProgressBar m_probar;

        /// <summary>
        /// 管线与地形监理功能对象
        /// </summary>
        private DataInspectI m_DataImp = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        public PelvaLixClass()
        {
        }
        /// <summary>
        /// m_probar is assigned before DoInspect is called, so the button shown belongs to the
        /// window opened for this run unless a newer run has replaced the field.
        /// </summary>
        private void m_DataImp_CompleteDataInspect(DataTable ErrResult)
        {
            m_ErrorDT = ErrResult;
            m_probar.ShowButton();
        }
        /// <summary>
        /// 检视成果管线赋值
        /// </summary>
        public void NewMdbDataFielesSet()
        {
            // Kept so that cancelling the dialog leaves the earlier inspector unchanged, along
            // with the error view and CAD import that act on it.
            DataInspectI lastImp = m_DataImp;
            m_DataImp = new NewDataInspectGX();
            m_DataImp.SetMapCtl(Global.axMapControl);
            m_DataImp.CompleteDataInspect += new CompleteDataInspectEventHandler(m_DataImp_CompleteDataInspect);

            GXDataSet dataset = new GXDataSet((DataInspectSetI)m_DataImp, "管线");
            if (dataset.ShowDialog() == DialogResult.OK)
            {
                m_probar = new ProgressBar(m_DataImp);
                m_probar.GotoViewErrorEvent += new ProgressBar.GotoViewErrorEventHandler(m_probar_GotoViewErrorEvent);
                m_probar.CadFileImpEvent += new ProgressBar.CadFileImpEventHandler(m_probar_CadFileImpEvent);
                m_probar.Owner = Global.SysMainFrm;
                m_probar.Show();
                // Processes pending messages so the new progress window can paint before DoInspect
                // is called on the UI thread.
                Application.DoEvents();
                m_DataImp.DoInspect();
                Global.FireCurMapVersionTimeStrNeedRefreshEvent();
            }
            else
            {
                m_DataImp = lastImp;
            }
        }
        /// <summary>
        /// 野外成果管线赋值
        /// </summary>
        public void MdbDataFielesSet()
        {
            DataInspectI lastImp = m_DataImp;
            // Same flow as NewMdbDataFielesSet; only the inspector type created differs.
            m_DataImp = new DataInspectGX();
            m_DataImp.SetMapCtl(Global.axMapControl);
            m_DataImp.CompleteDataInspect += new CompleteDataInspectEventHandler(m_DataImp_CompleteDataInspect);

            GXDataSet dataset = new GXDataSet((DataInspectSetI)m_DataImp, "管线");
            if (dataset.ShowDialog() == DialogResult.OK)
            {
                m_probar = new ProgressBar(m_DataImp);
                m_probar.GotoViewErrorEvent += new ProgressBar.GotoViewErrorEventHandler(m_probar_GotoViewErrorEvent);
                m_probar.CadFileImpEvent += new ProgressBar.CadFileImpEventHandler(m_probar_CadFileImpEvent);
                m_probar.Owner = Global.SysMainFrm;
                m_probar.Show();
                Application.DoEvents();
                m_DataImp.DoInspect();
                Global.FireCurMapVersionTimeStrNeedRefreshEvent();
            }
            else
            {
                m_DataImp = lastImp;
            }
        }
        /// <summary>
        /// Arcgis地形赋值
        /// </summary>
        public void DXDataFielesSet()
        {
            DataInspectI lastImp = m_DataImp;
            m_DataImp = new DataInspectDX();
            m_DataImp.SetMapCtl(Global.axMapControl);
            m_DataImp.CompleteDataInspect += new CompleteDataInspectEventHandler(m_DataImp_CompleteDataInspect);

            // Terrain uses its own settings dialog type, and the rest of the flow matches the
            // pipeline methods.
            DXDataSet dataset = new DXDataSet((DataInspectSetI)m_DataImp, "地形");
            if (dataset.ShowDialog() == DialogResult.OK)
            {
                m_probar = new ProgressBar(m_DataImp);
                m_probar.GotoViewErrorEvent += new ProgressBar.GotoViewErrorEventHandler(m_probar_GotoViewErrorEvent);
                m_probar.CadFileImpEvent += new ProgressBar.CadFileImpEventHandler(m_probar_CadFileImpEvent);
                m_probar.Owner =Global.SysMainFrm;
                m_probar.Show();
                Application.DoEvents();
                m_DataImp.DoInspect();
                Global.FireCurMapVersionTimeStrNeedRefreshEvent();
            }
            else
            {
                m_DataImp = lastImp;
            }
        }

        private void m_probar_CadFileImpEvent()
        {
            // Uses m_DataImp as it is at the time of the event, not the inspector instance the
            // progress window was constructed with.
            m_DataImp.ImpCadFile2DB();
        }
        #region DataInspect方法
        private void m_probar_GotoViewErrorEvent()
        {
            ErrorShowView frm = new ErrorShowView(m_DataImp);
            frm.dataGridView1.DataSource = m_ErrorDT;
            frm.Show();
            // The title defaults to zero records and is replaced with the row count only once an
            // error table has arrived.
            frm.Text = "监理结果错误记录数为: 0";
            if (m_ErrorDT != null)
            {
                frm.Text = "监理结果错误记录数为: " + m_ErrorDT.Rows.Count.ToString();
            }
        }
        #endregion
    }
}
