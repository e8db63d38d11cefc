/*
 * Toggles labels on and off for the pipe layers listed for the current pipe database. Each click
 * flips the Checked state, loads the list of layer names from the database, and walks every
 * feature layer of the map. When switched on, it looks up per-layer label fields, preferring the
 * current user's settings over the shared '原始' ones. It then writes a multi-line label expression
 * into each matching layer and turns labels on; when switched off, it only turns them off. The
 * map's graphics are then redrawn, and any exception is shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.esriSystem;
using ZenroZo.Utility;
using ZenroZo.FrameWork;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Geometry;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class GDBZ : ESRI.ArcGIS.SystemUI.ICommand
    {
        private IActiveView m_ActiveView;
        /// <summary>
        /// Backs Checked; starts false in OnCreate and flips on every click.
        /// </summary>
        private bool istrue;
        public GDBZ()
        {

        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. a'b becomes
        /// a''b; a null value yields an empty string.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        #region ICommand member
        public void OnClick()
        {
            // The flip happens before the try, so Checked keeps the new state even if a later step
            // throws.
            if (this.istrue == false)
            {
                istrue = true;
            }
            else
            {
                istrue = false;
            }
            try
            {
                // Names of the layers that take part: rows with ismeet TRUE, type P and this pipe
                // database's id.
                System.Collections.ArrayList Ilayerclass = ZenroZo.Utility.DbUtil.GetInstance.GetFieldValue("layerfullname", "select layerfullname from layerlist where ismeet='TRUE' and type='P' and databaseid='" + EscapeSql(ZenroZo.FrameWork.Global.PipeDataBaseId) + "'");
                string StrLayerName = "";
                UID pUID = new UIDClass();
                pUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
                // The UID limits the enumeration to one layer interface, and true makes it recurse
                // into group layers.
                IEnumLayer layers = this.m_pMapControl.Map.get_Layers(pUID, true);
                layers.Reset();
                if (this.Checked)
                {
                    Dictionary<string, string> dicbzpllaber = new Dictionary<string, string>();
                    //现将必要的表里的数据缓存到内存中
                    string sql = "select * from pipe_pllaberset where (sysuser='原始' or sysuser='" + EscapeSql(Global.CurUser.UserName) + "') and Type='点'";
                    System.Data.DataTable dt = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable(sql);
                    // If the user has no rows of their own, the shared '原始' rows are used instead,
                    // never a mix of both.
                    System.Data.DataRow[] sysdr = dt.Select("sysuser='" + "原始" + "'");
                    System.Data.DataRow[] userdr = dt.Select("sysuser='" + EscapeSql(Global.CurUser.UserName) + "'");
                    if (userdr.Length == 0)
                    {
                        userdr = sysdr;
                    }
                    foreach (System.Data.DataRow dr in userdr)
                    {
                        // Maps parent code to a semicolon-separated field list; a duplicate
                        // ParentCode makes Add throw, which ends the whole click in the catch
                        // below.
                        dicbzpllaber.Add(dr["ParentCode"].ToString(), dr["FIELD"].ToString());
                    }
                    string field = "";
                    string strboxcode1 = "";
                    IFeatureLayer pFeatureLayer = layers.Next() as IFeatureLayer;
                    while (pFeatureLayer != null)
                    {
                        IDataset pdataset = pFeatureLayer as IDataset;
                        // The browse name is upper-cased and the server prefix removed so it can
                        // be compared with the names from layerlist; Contains is case-sensitive.
                        StrLayerName = pdataset.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");

                        if (Ilayerclass.Contains(StrLayerName))
                        {
                            // The parent code is the key into the label settings; layers without
                            // an entry keep their current labels.
                            strboxcode1 = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetPipeParentCode(StrLayerName);

                            if (dicbzpllaber.ContainsKey(strboxcode1) == true)
                            {
                                field = "";
                                string strArr = dicbzpllaber[strboxcode1];
                                string[] item = strArr.Split(";".ToCharArray());
                                if (item.Length != 0)
                                {
                                    for (int i = 0; i < item.Length; i++)
                                    {
                                        // Builds one [field] per name, each followed by &chr(13)&.
                                        // For example, A;B gives [A]&chr(13)&[B]&chr(13)&, and the
                                        // TrimEnd below strips the trailing &chr(13)&. That leaves
                                        // [A]&chr(13)&[B], so each field prints on its own line.
                                        field = field + "[" + item[i] + "]&chr(13)&";
                                    }
                                    field = field.TrimEnd("&chr(13)&".ToCharArray());
                                    IGeoFeatureLayer geoFeatureLayer = pFeatureLayer as IGeoFeatureLayer;
                                    IAnnotateLayerPropertiesCollection annotation = geoFeatureLayer.AnnotationProperties;
                                    IAnnotateLayerProperties propSet;
                                    IElementCollection placedElement;
                                    IElementCollection unplacedElement;
                                    // Only the first annotation class of the layer receives the
                                    // expression and the 9-point size.
                                    annotation.QueryItem(0, out propSet, out placedElement, out unplacedElement);
                                    ILabelEngineLayerProperties pLabelEngine = propSet as ILabelEngineLayerProperties;
                                    pLabelEngine.Expression = field;
                                    pLabelEngine.Symbol.Size = 9;
                                    geoFeatureLayer.DisplayAnnotation = true;
                                }
                            }
                        }
                        pFeatureLayer = layers.Next() as IFeatureLayer;
                    }
                }
                else
                {
                    IFeatureLayer pFeatureLayer = layers.Next() as IFeatureLayer;
                    while (pFeatureLayer != null)
                    {
                        IDataset pdataset = pFeatureLayer as IDataset;
                        StrLayerName = pdataset.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
                        if (Ilayerclass.Contains(StrLayerName))
                        {
                            IGeoFeatureLayer geoFeatureLayer = pFeatureLayer as IGeoFeatureLayer;
                            // Switching off touches only DisplayAnnotation, so the expressions set
                            // earlier stay on the layers.
                            geoFeatureLayer.DisplayAnnotation = false;
                        }
                        pFeatureLayer = layers.Next() as IFeatureLayer;

                    }
                }
                // Redraws only the graphics phase over the current extent.
                this.m_pMapControl.Refresh(esriViewDrawPhase.esriViewGraphics, null, this.m_pMapControl.Extent);
            }
            catch (Exception er)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(er.Message);
            }

        }
        public string Message
        {
            get
            { return null; }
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
            {
                m_pMapControl = hook as IMapControlDefault;
            }
            this.m_ActiveView = hookHelper.ActiveView;
            istrue = false;
        }
        public string Caption
        {
            get
            { return "标注管点"; }
        }
        public string Tooltip
        {
            get { return null; }
        }
        public int HelpContextID
        { get { return 0; } }
        public string Name
        {
            get { return "BZGD"; }
        }
        public bool Checked
        {
            get { return  istrue; }
        }
        public bool Enabled
        {
            get
            { return this.m_pMapControl != null; }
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
