/*
 * Shows a horizontal clearance result as five lines of text, with a checkbox asking for a map
 * label. Each of the five string properties stores its value and then rebuilds the whole text
 * through ShowInfo, so they can be set in any order. The OK button closes a modal show with
 * DialogResult.OK, after which the caller reads ISLaber.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 水平净距分析结果：两条管线的水平净距、规范净距和结论；勾选“标注”则在地图上标注净距
    /// </summary>
    public class frmSPJJ : DevExpress.XtraEditors.XtraForm
    {
        private IMapControlDefault m_MapControl;
        private readonly Label m_Label = new Label();
        private readonly CheckBox m_CheckLaber = new CheckBox();
        private readonly Button m_OK = new Button();
        /// <summary>
        /// Every part starts empty, so ShowInfo shows a blank after its caption until that part is
        /// set.
        /// </summary>
        private string m_Pipe1Name = "", m_Pipe2Name = "", m_SPJJ = "", m_SPGJGF = "", m_Result = "";

        public frmSPJJ(IMapControlDefault mapControl)
        {
            m_MapControl = mapControl;
            this.Text = "水平净距分析";
            this.Size = new System.Drawing.Size(320, 220);
            this.StartPosition = FormStartPosition.CenterParent;
            m_Label.SetBounds(12, 12, 290, 110);
            m_CheckLaber.Text = "标注";
            m_CheckLaber.SetBounds(12, 130, 80, 24);
            m_OK.Text = "确定";
            m_OK.SetBounds(210, 130, 80, 26);
            m_OK.DialogResult = DialogResult.OK;
            this.AcceptButton = m_OK;
            this.Controls.AddRange(new Control[] { m_Label, m_CheckLaber, m_OK });
        }

        /// <summary>
        /// Each setter rewrites the full text, so setting all five properties calls ShowInfo five
        /// times.
        /// </summary>
        public string Pipe1Name { get { return m_Pipe1Name; } set { m_Pipe1Name = value; ShowInfo(); } }
        public string Pipe2Name { get { return m_Pipe2Name; } set { m_Pipe2Name = value; ShowInfo(); } }
        public string SPJJ { get { return m_SPJJ; } set { m_SPJJ = value; ShowInfo(); } }
        public string SPGJGF { get { return m_SPGJGF; } set { m_SPGJGF = value; ShowInfo(); } }
        public string Result { get { return m_Result; } set { m_Result = value; ShowInfo(); } }

        /// <summary>是否在地图上标注净距</summary>
        public bool ISLaber
        {
            // Read live from the checkbox, so it reflects the box at the moment of reading, for
            // example after ShowDialog returns.
            get { return m_CheckLaber.Checked; }
        }

        private void ShowInfo()
        {
            // Builds one item per line joined by \r\n. For example, with Pipe1Name "A", SPJJ "1.2"
            // and nothing else set, it shows 管线一：A, an empty 管线二 line, 水平净距：1.2, then empty 规范净距
            // and 结论 lines.
            m_Label.Text = "管线一：" + m_Pipe1Name + "\r\n管线二：" + m_Pipe2Name + "\r\n水平净距：" + m_SPJJ
                + "\r\n规范净距：" + m_SPGJGF + "\r\n结论：" + m_Result;
        }
    }
}
