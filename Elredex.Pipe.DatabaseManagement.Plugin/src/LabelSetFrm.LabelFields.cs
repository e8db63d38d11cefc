/*
 * Adds the label-field editor to LabelSetFrm; OnLoad builds the controls and selects 点, which
 * starts the loading. Changing the type reloads m_KindLayers from layerlist and m_KindFields from
 * pipe_pllaberset. Changing the kind fills the field list from the first of its layers found in
 * the map, and each check rewrites that kind's entry in m_KindFields. 保存 replaces the user's rows
 * of the shown type. Edits live only in m_KindFields, so switching type before 保存 drops them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using Elredex.GIS.Desktop.Utility;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// The other half of 标注设置: per label type (点 for 标注管点, 线 for 标注管线) and pipe kind
    /// (ParentCode of the pipe layers in layerlist, as GDBZ/GXBZ find them) the fields a label
    /// shows, chosen from the kind's layer's fields. It starts from the rows GDBZ/GXBZ use (the
    /// user's own in pipe_pllaberset, else those of '原始'); 保存 writes them as the current
    /// user's rows of that type, FIELD the chosen fields joined by ';'.
    /// </summary>
    public partial class LabelSetFrm
    {
        private ComboBoxEdit comboBoxType;
        private ListBoxControl listBoxKind;
        private CheckedListBoxControl checkedListField;
        private SimpleButton simpleButtonSave;
        private SimpleButton simpleButtonClose;
        /// <summary>ParentCode → its layers' full names, of the type shown.</summary>
        private Dictionary<string, List<string>> m_KindLayers = new Dictionary<string, List<string>>();
        /// <summary>ParentCode → the label fields ("A;B"), of the type shown, as edited.</summary>
        private Dictionary<string, string> m_KindFields = new Dictionary<string, string>();
        /// <summary>
        /// True while the field list is refilled, so any ItemCheck raised during the refill does
        /// not rewrite m_KindFields.
        /// </summary>
        private bool m_Filling;

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load first, so Load handlers run before these controls exist.
            base.OnLoad(e);
            LabelControl label1 = new LabelControl();
            label1.Text = "标注类型";
            label1.SetBounds(12, 15, 60, 20);
            comboBoxType = new ComboBoxEdit();
            comboBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxType.Items.AddRange(new object[] { "点", "线" });
            comboBoxType.SetBounds(78, 12, 120, 22);
            LabelControl label2 = new LabelControl();
            label2.Text = "管线种类";
            label2.SetBounds(12, 45, 120, 20);
            listBoxKind = new ListBoxControl();
            listBoxKind.SetBounds(12, 66, 186, 256);
            LabelControl label3 = new LabelControl();
            label3.Text = "标注字段";
            label3.SetBounds(210, 45, 120, 20);
            checkedListField = new CheckedListBoxControl();
            checkedListField.CheckOnClick = true;
            checkedListField.SetBounds(210, 66, 272, 256);
            simpleButtonSave = new SimpleButton();
            simpleButtonSave.Text = "保存";
            simpleButtonSave.SetBounds(316, 334, 80, 26);
            simpleButtonClose = new SimpleButton();
            simpleButtonClose.Text = "关闭";
            simpleButtonClose.SetBounds(402, 334, 80, 26);
            this.Controls.AddRange(new Control[] { label1, comboBoxType, label2, listBoxKind, label3, checkedListField, simpleButtonSave, simpleButtonClose });
            comboBoxType.SelectedIndexChanged += new EventHandler(comboBoxType_SelectedIndexChanged);
            listBoxKind.SelectedIndexChanged += new EventHandler(listBoxKind_SelectedIndexChanged);
            checkedListField.ItemCheck += new ItemCheckEventHandler(checkedListField_ItemCheck);
            simpleButtonSave.Click += new EventHandler(simpleButtonSave_Click);
            simpleButtonClose.Click += delegate { this.Close(); };
            // Setting the index after the handlers are attached raises SelectedIndexChanged and
            // fills the form for 点.
            comboBoxType.SelectedIndex = 0;
        }

        private static DataTable Query(string sql, params object[] values)
        {
            // The i-th value becomes parameter p{i}, so values must follow the placeholder
            // numbering. For example, (":p0 ... Type=:p1", user, "点") gives p0 = user and p1 = 点.
            OracleCommand cmd = new OracleCommand(sql, DbUtil.GetInstance.Connection);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, values[i]);
            DataTable dt = new DataTable();
            // Save also runs delete and insert statements through Fill; these return no rows, and
            // their table stays empty.
            new OracleDataAdapter(cmd).Fill(dt);
            return dt;
        }

        private string LabelType
        {
            // The combo's text, 点 or 线, is both the value stored in pipe_pllaberset.Type and the
            // switch between layerlist types P and L.
            get { return comboBoxType.Text; }
        }

        /// <summary>The pipe kinds of the type and their label fields.</summary>
        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both maps are cleared first, so unsaved edits of the other type are discarded.
            m_KindLayers.Clear();
            m_KindFields.Clear();
            DataTable layers = Query("select layerfullname from layerlist where ismeet='TRUE' and type=:p0 and databaseid=:p1",
                LabelType == "点" ? "P" : "L", Global.PipeDataBaseId);
            foreach (DataRow row in layers.Rows)
            {
                string name = row[0].ToString();
                // Layers with no ParentCode are skipped. Layers sharing a code collect in one
                // list, for example two layer names of one kind under a single key.
                string code = Chi2EngConversion.GetInstance.GetPipeParentCode(name);
                if (string.IsNullOrEmpty(code))
                    continue;
                if (!m_KindLayers.ContainsKey(code))
                    m_KindLayers.Add(code, new List<string>());
                m_KindLayers[code].Add(name);
            }
            DataTable rows = Query("select * from pipe_pllaberset where sysuser=:p0 and Type=:p1", Global.CurUser.UserName, LabelType);
            // If the user has no rows of this type, the '原始' rows are the starting point, and 保存
            // then stores them as the user's own.
            if (rows.Rows.Count == 0)
                rows = Query("select * from pipe_pllaberset where sysuser='原始' and Type=:p0", LabelType);
            foreach (DataRow row in rows.Rows)
                m_KindFields[row["ParentCode"].ToString()] = row["FIELD"].ToString();
            listBoxKind.Items.Clear();
            // Only kinds that have layers are listed. m_KindFields entries for other codes remain
            // and are written again by 保存.
            foreach (string code in m_KindLayers.Keys)
                listBoxKind.Items.Add(code);
            // The field list is cleared here for the case where no kind is listed; otherwise
            // selecting index 0 refills it.
            checkedListField.Items.Clear();
            if (listBoxKind.Items.Count > 0)
                listBoxKind.SelectedIndex = 0;
        }

        /// <summary>The fields of the kind's first layer in the map, its label fields checked.</summary>
        private void listBoxKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_Filling = true;
            checkedListField.Items.Clear();
            string code = listBoxKind.SelectedItem as string;
            if (code != null)
            {
                List<string> chosen = new List<string>();
                if (m_KindFields.ContainsKey(code))
                    chosen.AddRange(m_KindFields[code].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
                IFeatureLayer pLayer = null;
                // Every listed kind is a key of m_KindLayers. The first layer found in the map
                // wins; if the first name is missing from the map, the second is tried.
                foreach (string name in m_KindLayers[code])
                    if ((pLayer = LayerHelper.GetFeatureLayerFromMap(name, pMapControl.Map)) != null)
                        break;
                if (pLayer != null)
                {
                    IFields fields = pLayer.FeatureClass.Fields;
                    for (int i = 0; i < fields.FieldCount; i++)
                    {
                        IField field = fields.get_Field(i);
                        // OID and shape fields are never offered.
                        if (field.Type == esriFieldType.esriFieldTypeOID || field.Type == esriFieldType.esriFieldTypeGeometry)
                            continue;
                        checkedListField.Items.Add(field.Name, chosen.Contains(field.Name));
                    }
                }
                // label fields of the settings that the layer lacks stay listed, checked
                foreach (string name in chosen)
                    if (!checkedListField.Items.Contains(name))
                        checkedListField.Items.Add(name, true);
            }
            m_Filling = false;
        }

        private void checkedListField_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            string code = listBoxKind.SelectedItem as string;
            if (m_Filling || code == null)
                return;
            List<string> chosen = new List<string>();
            for (int i = 0; i < checkedListField.Items.Count; i++)
            {
                // The clicked item's state is taken from e.NewValue and the others from the list.
                // For example, checking B while A is checked gives "A;B", in list order rather
                // than click order.
                bool check = i == e.Index ? e.NewValue == CheckState.Checked : checkedListField.GetItemChecked(i);
                if (check)
                    chosen.Add(checkedListField.Items[i].ToString());
            }
            m_KindFields[code] = string.Join(";", chosen.ToArray());
        }

        /// <summary>Replaces the user's rows of the type with the label fields of every kind.</summary>
        private void simpleButtonSave_Click(object sender, EventArgs e)
        {
            // The user's rows of this type are deleted before the inserts, so afterwards the rows
            // are exactly the non-empty entries of m_KindFields.
            Query("delete from pipe_pllaberset where sysuser=:p0 and Type=:p1", Global.CurUser.UserName, LabelType);
            foreach (KeyValuePair<string, string> kind in m_KindFields)
            {
                // A kind with nothing checked gets no row. If every kind is empty, the user has no
                // rows left, and the next load starts again from the '原始' rows.
                if (kind.Value == "")
                    continue;
                Query("insert into pipe_pllaberset (sysuser, Type, ParentCode, FIELD) values (:p0, :p1, :p2, :p3)",
                    Global.CurUser.UserName, LabelType, kind.Key, kind.Value);
            }
            XtraMessageBox.Show("保存成功！", "消息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
