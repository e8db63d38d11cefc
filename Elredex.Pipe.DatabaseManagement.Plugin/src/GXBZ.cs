/*
 * Toggles labels on the pipe line layers of the map. Each click flips istrue, which Checked
 * reports, and then either builds a label expression for each layer or hides the labels. The
 * layers come from the layerlist table (ismeet TRUE, type L, current database). The label fields
 * come from the pipe_pllaberset rows for the current user, or for the 原始 default when the user has
 * none, keyed by pipe parent code. Layers are matched by browse name and parent code, the first
 * annotation class gets the expression, and the map's graphics are redrawn; errors are shown in a
 * message box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Output;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using ZenroZo.FrameWork;


namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class GXBZ : ICommand
    {
        private IActiveView m_ActiveView;
        /// <summary>
        /// On/off state of the labels; OnCreate resets it to off, and Checked exposes it.
        /// </summary>
        private bool istrue = false;

        public GXBZ()
        {
        }
        #region Overriden Class Methods

        /// <summary>
        /// Occurs when this command is clicked
        /// </summary>
        public void OnClick()
        {
            // The flag flips before the work inside try, so Checked below already holds the new
            // state, and it stays flipped even if that work then fails.
            if (!istrue)//标记管线 启动
            {
                istrue = true;
            }
            else//标记管线 关闭
            {

                istrue = false;
            }
            try
            {
                // Single quotes are doubled because the id is pasted into the SQL text.
                string pDataBaseId = ZenroZo.FrameWork.Global.PipeDataBaseId.ToString().Replace("'", "''");
                ArrayList pPStrs = ZenroZo.Utility.DbUtil.GetInstance.GetFieldValue("layerfullname", "select layerfullname from layerlist where ismeet='TRUE' and type='L' and databaseid='" + pDataBaseId + "'");

                UID pUID = new ESRI.ArcGIS.esriSystem.UIDClass();
                pUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
                string Str = "";
                IGeoFeatureLayer paGeoFeatureLayer;
                IFeatureLayer pFeatureLayer;
                IDataset pIDataset;
                // The true argument makes the enumeration recurse into group layers; each item is
                // then cast to IFeatureLayer.
                IEnumLayer pIEnumlayer = this.m_pMapControl.Map.get_Layers(pUID, true);
                pIEnumlayer.Reset();
                if (Checked)
                {
                    Dictionary<string, string> pPRelation = new Dictionary<string, string>();
                    string pUserName = (ZenroZo.FrameWork.Global.CurUser.UserName ?? "").Replace("'", "''");
                    string Sql = "select * from pipe_pllaberset where (sysuser='原始' or sysuser='" + pUserName + "') and Type='线'";

                    System.Data.DataTable pTable = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable(Sql);
                    // The loaded rows are split in memory into the default set and the user's own
                    // set.
                    System.Data.DataRow[] pRows = pTable.Select("sysuser='原始'");
                    System.Data.DataRow[] pRows0 = pTable.Select("sysuser='" + pUserName + "'");
                    //判断用户是否配置了标注字段
                    if (pRows0.Length == 0)
                    {
                        // A user with no rows of their own gets the default fields; a user with
                        // any rows gets only those, and the two sets are not merged.
                        pRows0 = pRows;
                    }

                    foreach (System.Data.DataRow pDR in pRows0)
                    {
                        // ParentCode must be unique among the chosen rows; a repeat makes Add
                        // throw, and the catch below reports it.
                        pPRelation.Add(pDR["ParentCode"].ToString(), pDR["FIELD"].ToString());
                    }

                    string Laber = "";
                    string ParentkeyCode = "";
                    pFeatureLayer = (IFeatureLayer)pIEnumlayer.Next();
                    while (pFeatureLayer != null)
                    {
                        pIDataset = pFeatureLayer as IDataset;
                        // Names are compared in upper case with ComClass.SdeSeverPre removed;
                        // since ArrayList.Contains compares exactly, only upper-case entries in
                        // layerlist can match.
                        Str = pIDataset.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
                        if (pPStrs.Contains(Str))
                        {
                            Laber = "";
                            ParentkeyCode = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetPipeParentCode(Str);
                            if (pPRelation.ContainsKey(ParentkeyCode))
                            {

                                string[] LaberFields = pPRelation[ParentkeyCode].Split(";".ToCharArray());
                                if (LaberFields.Length != 0)
                                {
                                    for (int i = 0; i < LaberFields.Length; i++)
                                    {
                                        // Builds the expression: "A;B" becomes "[A]&\" \"&[B]&\"
                                        // \"&", joining the fields with a space.
                                        Laber = Laber + "[" + LaberFields[i] + "]" + "&\" \"&";
                                    }
                                    // TrimEnd drops any trailing run of the characters &, quote
                                    // and space, so the example ends as "[A]&\" \"&[B]"; trimming
                                    // stops at the closing bracket.
                                    Laber = Laber.TrimEnd("&\" \"&".ToCharArray());

                                    paGeoFeatureLayer = pFeatureLayer as IGeoFeatureLayer;
                                    IAnnotateLayerPropertiesCollection pPropertiesCollection = paGeoFeatureLayer.AnnotationProperties;
                                    IAnnotateLayerProperties pAnnotateLayerProperties;
                                    IElementCollection pPlacedLabels;
                                    // Only the first annotation class of the layer is changed; the
                                    // placed-element outputs are not used.
                                    pPropertiesCollection.QueryItem(0, out pAnnotateLayerProperties, out pPlacedLabels, out pPlacedLabels);

                                    ILabelEngineLayerProperties pLabel = pAnnotateLayerProperties as ILabelEngineLayerProperties;
                                    pLabel.Expression = Laber;
                                    // Label text size is fixed at 9.
                                    pLabel.Symbol.Size = 9;
                                    paGeoFeatureLayer.DisplayAnnotation = true;
                                }
                            }
                        }
                        pFeatureLayer = (IFeatureLayer)pIEnumlayer.Next();
                    }
                }
                else  //标记管线 关闭
                {
                    pFeatureLayer = (IFeatureLayer)pIEnumlayer.Next();
                    while (pFeatureLayer != null)
                    {
                        pIDataset = pFeatureLayer as IDataset;
                        Str = pIDataset.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
                        if (pPStrs.Contains(Str))
                        {
                            paGeoFeatureLayer = pFeatureLayer as IGeoFeatureLayer;
                            // Hiding only turns DisplayAnnotation off, so the expression set
                            // earlier stays on the layer.
                            paGeoFeatureLayer.DisplayAnnotation = false;
                        }
                        pFeatureLayer = (IFeatureLayer)pIEnumlayer.Next();
                    }
                }
                // Redraws only the graphics phase over the current extent so that the label change
                // shows.
                this.m_pMapControl.Refresh(esriViewDrawPhase.esriViewGraphics, null, this.m_pMapControl.Extent);
            }
            catch (Exception Ex)
            {
                XtraMessageBox.Show(Ex.Message);
            }
        }

        public string Message
        {
            get { return null; }
        }
        public int Bitmap
        {
            get { return 0; }
        }

        /// <summary>
        /// Occurs when this command is created
        /// </summary>
        /// <param name="hook">Instance of the application</param>
        public void OnCreate(object hook)
        {
            IHookHelper pHookHelper = new HookHelperClass();
            pHookHelper.Hook = hook;

            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
            m_ActiveView = pHookHelper.ActiveView;

            // Each new hook starts with labels counted as off.
            istrue = false;
        }

        public string Caption
        {
            get { return "标注管线"; }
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
            get { return "BZGX"; }
        }

        public bool Checked
        {
            get { return istrue; }
        }
        public bool Enabled
        {
            get { return (this.m_pMapControl != null); }

        }
        public string HelpFile
        {
            get { return null; }
        }


        public string Category
        {
            get
            {
                return "BELNOREL";
            }
        }


        #endregion
    }
}
