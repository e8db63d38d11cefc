/*
 * Base user control for item editing forms: Save and Cancle carry ActionAttribute captions and
 * icons, and both close the hosting form, Save after a success message. Subclasses override them
 * and use BindLookUpEditDictionary to fill lookups from key/value dictionaries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Elredex.Framework.Utility.Collections;
using Elredex.Framework.Win.Util;

namespace Elredex.Framework.Win
{

    [ToolboxItem(false)]
    public class ItemEditTemplete1 : XtraUserControl
    {
        protected ItemOptState CurentOptState;

        private IContainer components = null;

        public ItemEditTemplete1()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        /// <summary>
        /// Closes the hosting form right after the success message, so anything an override does
        /// after calling this base method runs on a closed form.
        /// </summary>
        [ActionAttribute("保存", "BtnSave.png")]
        public virtual void Save(object sender, EventArgs e)
        {
            MessageBoxUtils.ShowMessageSaveSuccess();
            this.ParentForm.Close();
        }
        [ActionAttribute("取消", "BtnCancel.png")]
        public virtual void Cancle(object sender, EventArgs e)
        {
            this.ParentForm.Close();
        }


        private XtraUserControl m_ViewForm;

        public XtraUserControl ViewForm
        {
            get { return m_ViewForm; }
            set { m_ViewForm = value; }
        }

        /// <summary>
        /// Rebuilds the lookup with one 名称 column showing Value and storing Key; a null or empty
        /// dictionary leaves it untouched, and selVaule is applied only when non-empty, e.g.
        /// {"1":"A"} with "1" selects A.
        /// </summary>
        public void BindLookUpEditDictionary(LookUpEdit lookup, Dictionary<string, string> lst, string selVaule)
        {
            if (lst != null && lst.Count > 0)
            {
                IList<KVItem> lstKv = new List<KVItem>();
                foreach (var item in lst)
                {
                    lstKv.Add(new KVItem(item.Key, item.Value));
                }

                lookup.Properties.Columns.Clear();
                lookup.Properties.Columns.Add(new LookUpColumnInfo("Value", 200, "名称"));
                lookup.Properties.DisplayMember = "Value";
                lookup.Properties.ValueMember = "Key";

                lookup.Properties.DataSource = lstKv;
                lookup.Properties.NullText = null;

                if (!string.IsNullOrEmpty(selVaule))
                {
                    lookup.EditValue = selVaule;
                }
            }
        }    

    }
}
