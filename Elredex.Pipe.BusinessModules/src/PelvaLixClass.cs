/*
 * Runs a user-chosen data inspection job. Each entry point builds an inspector, hooks its
 * completion event and shows a settings dialog. On OK it keeps that inspector, opens a progress
 * window owned by the main form, calls DoInspect and raises the map-version refresh event. On
 * completion the error table is stored and the progress window's button is revealed. The progress
 * window's two events then either import CAD files through the inspector or open an error view
 * bound to the stored table.
 */
using System;
using System.Data;
using PelvaLix;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.BusinessModules
{
    public class PelvaLixClass
    {
        PelvaLix.DataInspectI m_DataImp = null;
        /// <summary>
        /// Stays null until the first completion event arrives; the error view handles null by
        /// showing a zero count.
        /// </summary>
        DataTable m_ErrorDT;
        ProgressBar m_probar;

        public PelvaLixClass()
        {
        }

        /// <summary>
        /// Reads m_probar when the event fires, so the button appears on the progress window of the
        /// most recently confirmed job.
        /// </summary>
        private void m_DataImp_CompleteDataInspect(DataTable ErrResult)
        {
            m_ErrorDT = ErrResult;
            m_probar.ShowButton();
        }

        public void NewMdbDataFielesSet()
        {
            // Each confirmed entry point replaces m_DataImp and m_probar; the CAD import and error view act
            // on whichever job was started last.
            PelvaLix.DataInspectI dataImp = new NewDataInspectGX();
            dataImp.SetMapCtl(Global.axMapControl);
            // Hooked before the dialog is shown; if the dialog is cancelled, the inspector is
            // never stored and DoInspect is never called on it.
            dataImp.CompleteDataInspect += new CompleteDataInspectEventHandler(m_DataImp_CompleteDataInspect);
            GXDataSet dataset = new GXDataSet(dataImp, "管线");
            if (dataset.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                m_DataImp = dataImp;
                m_probar = new ProgressBar(m_DataImp);
                m_probar.GotoViewErrorEvent += new ProgressBar.GotoViewErrorEventHandler(m_probar_GotoViewErrorEvent);
                m_probar.CadFileImpEvent += new ProgressBar.CadFileImpEventHandler(m_probar_CadFileImpEvent);
                m_probar.Owner = Global.SysMainFrm;
                m_probar.Show();
                // Lets the newly shown progress window process pending messages before DoInspect
                // is called.
                System.Windows.Forms.Application.DoEvents();
                m_DataImp.DoInspect();
                Global.FireCurMapVersionTimeStrNeedRefreshEvent();

            }

        }
        /// <summary>
        /// Same flow as NewMdbDataFielesSet, but it builds a DataInspectGX inspector.
        /// </summary>
        public void MdbDataFielesSet()
        {
            PelvaLix.DataInspectI dataImp = new DataInspectGX();
            dataImp.SetMapCtl(Global.axMapControl);
            dataImp.CompleteDataInspect += new CompleteDataInspectEventHandler(m_DataImp_CompleteDataInspect);

            GXDataSet dataset = new GXDataSet(dataImp, "管线");
            if (dataset.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                m_DataImp = dataImp;
                m_probar = new ProgressBar(m_DataImp);
                m_probar.GotoViewErrorEvent += new ProgressBar.GotoViewErrorEventHandler(m_probar_GotoViewErrorEvent);
                m_probar.CadFileImpEvent += new ProgressBar.CadFileImpEventHandler(m_probar_CadFileImpEvent);
                m_probar.Owner = Global.SysMainFrm;
                m_probar.Show();
                System.Windows.Forms.Application.DoEvents();
                m_DataImp.DoInspect();
                Global.FireCurMapVersionTimeStrNeedRefreshEvent();

            }

        }

        public void DXDataFielesSet()
        {
            // Differs from the two methods above only in the inspector type, the dialog class and
            // the label passed to it.
            PelvaLix.DataInspectI dataImp = new DataInspectDX();
            dataImp.SetMapCtl(Global.axMapControl);
            dataImp.CompleteDataInspect += new CompleteDataInspectEventHandler(m_DataImp_CompleteDataInspect);

            DXDataSet dataset = new DXDataSet(dataImp, "地形");
            if (dataset.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                m_DataImp = dataImp;
                m_probar = new ProgressBar(m_DataImp);
                m_probar.GotoViewErrorEvent += new ProgressBar.GotoViewErrorEventHandler(m_probar_GotoViewErrorEvent);
                m_probar.CadFileImpEvent += new ProgressBar.CadFileImpEventHandler(m_probar_CadFileImpEvent);
                m_probar.Owner = Global.SysMainFrm;
                m_probar.Show();
                System.Windows.Forms.Application.DoEvents();
                m_DataImp.DoInspect();
                Global.FireCurMapVersionTimeStrNeedRefreshEvent();

            }
        }

        void m_probar_CadFileImpEvent()
        {
            // Runs on m_DataImp, the inspector of the last confirmed job, not necessarily the job
            // whose window raised the event.
            m_DataImp.ImpCadFile2DB();
        }

        void m_probar_GotoViewErrorEvent()
        {
            ErrorShowView view = new ErrorShowView(m_DataImp);
            view.dataGridView1.DataSource = m_ErrorDT;
            view.Show();
            // The title is set after Show. With a 5-row table the count reads 5; with no table yet
            // it keeps 0.
            view.Text = "监理结果错误记录数为: 0";
            if (m_ErrorDT != null)
                view.Text = "监理结果错误记录数为: " + (m_ErrorDT.Rows.Count).ToString();
        }

    }
}
