/*
 * Exports geodatabase point features into an AutoCAD drawing through COM automation and attaches
 * attribute values to the new entities as extended data. OpenCAD must run first. It copies a
 * template drawing to the target path, starts AutoCAD only for the first drawing, and opens the
 * copy into m_tAcadDoc, which the other methods then write into. Do_P draws each point feature as
 * an inserted block or as a plain point, then calls GetXdata to turn the configured field list
 * into alternating application-name and value pairs. Empty pair slots are dropped before SetXData
 * is called; Remove returns a copy of a string array without one element.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Display;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DCIWindows;
using System.Runtime;
using Elredex.GIS.Desktop.Utility;
namespace ZenroZo.DataExp
{
    //Dwg Document
    partial class Exp2DwgClass1 : ExpFather
    {
        /// <summary>
        /// 调用CAD
        /// </summary>
        /// <returns></returns>
        bool OpenCAD(string CADfilePath)
        {
           
            // The template drawing is copied for every export, so each output drawing starts from
            // the template's contents; if the template is missing, File.Copy throws out of this
            // method.
            string pathToCopy = Application.StartupPath + "\\todwg\\dci\\templet.dwg";

            // An empty path is replaced by a name built from the current UTC file time, which
            // gives a distinct file in the todwg folder for each call.
            if (CADfilePath == "")
                CADfilePath = Application.StartupPath + @"\todwg\" + DateTime.Now.ToFileTimeUtc() + ".dwg";
            // File.Copy without the overwrite flag throws when the target already exists, so any
            // earlier file at that path is deleted first.
            if (File.Exists(CADfilePath))
            {
                File.Delete(CADfilePath);
            }
            File.Copy(pathToCopy, CADfilePath);
            // Only the first drawing of a run creates the AutoCAD application; later DwgType
            // values reuse m_clAcadApp, so a FirstDwg call must come before them.
            if (m_DwgType == DwgType.FirstDwg)
            {

                DevExpress.Utils.WaitDialogForm dlg = new DevExpress.Utils.WaitDialogForm("正在调取CAD进程.....", "请等待");
                // If the first attempt to create the COM application throws, the construction is
                // tried once more.
                try
                {
                    m_clAcadApp = new AcadApplication();

                }
                catch
                {
                    m_clAcadApp = new AcadApplication();
                }

                dlg.Close();
            }
         
            
            // The second argument is ReadOnly = false, so the copy opens for writing; every later
            // ModelSpace and RegisteredApplications call goes through m_tAcadDoc, and the method
            // returns true whenever no exception is thrown.
            m_tAcadDoc = m_clAcadApp.Documents.Open(CADfilePath, false, null);
            
            return true;
        }

        /// <summary>
        /// 删除元素
        /// </summary>
        /// <param name="old"></param>
        /// <param name="index"></param>
        /// <returns></returns>
       private string[] Remove(string[] old, int index)
        {
            
            // When index is negative or at least Length - 1, the guard returns the original array
            // object itself rather than a copy.
            if (index < 0 || index >=old.Length - 1)
                return old;
            string[] newNode=new string[old.Length-1];
            
            // Elements before index keep their position and later ones shift down by one; for
            // example, {a,b,c} with index 1 gives {a,c}.
            for (int i = 0; i < old.Length - 1; i++)
            {
                if(i<index)
                    newNode[i]=old[i];
                else
                    newNode[i] = old[i+1];
            }
            return newNode;

        }

        /// <summary>
        /// Fills XdataType and XdataValue with one pair of slots per fields entry, at 2i and 2i+1.
        /// An entry that is skipped leaves type 0 and a null value in its slots, which callers
        /// filter out later.
        /// </summary>
        private void GetXdata1(IFeature pFeature, string[] fields, ref  short[] XdataType, ref  object[] XdataValue)
        {
            try
            {
                // A name written under group code 1001 has to be registered in the drawing for
                // SetXData to use it, which is why apps.Add runs for every field that is kept.
                AcadRegisteredApplications apps = m_tAcadDoc.RegisteredApplications;
                string strTemp = "";
                XdataType = new short[fields.Length * 2];//属性和属性值
                XdataValue = new object[fields.Length * 2];

                for (int i = 0; i < fields.Length; i++)
                {
                    // Each fields entry is comma-separated, and only its first part is used as the
                    // field name.
                    string[] strTemped = fields[i].Split(",".ToCharArray());
                    if (strTemped[0] == "" || strTemped[0].ToUpper() == "DDESCRFIELD")//如果XData字段为空或者为描述字段，则不加入XData
                        continue;
                    if (strTemped.Length > 0 && strTemped[0].Trim() != "")
                    {
                        int FieldIndex = pFeature.Fields.FindField(strTemped[0]);
                        if (FieldIndex > -1)
                        {
                            // Group code 1001 holds the registered application name and 1000 holds
                            // a string value, so each field becomes a name/value pair.
                            XdataType[i * 2] = 1001;
                            XdataType[i * 2 + 1] = 1000;//用来装值
                            
                            //AcadRegisteredApplication 将用这中方式添加到CAD中去，然后XdataValue[i * 2] = strTemped[0];
                            if (ExpChiField)
                            {
                                // With ExpChiField set, the name returned by Chi2EngConversion for
                                // this layer is both registered and written, so the registered
                                // name and the pair label match.
                                strTemp = Utility.Chi2EngConversion.GetInstance.GetChiFieldName(strTemped[0], LayerFullName);
                                AcadRegisteredApplication app = apps.Add(strTemp);
                                XdataValue[i * 2] = strTemp;
                            }
                            else
                            {
                                AcadRegisteredApplication app = apps.Add(strTemped[0]);
                                XdataValue[i * 2] = strTemped[0];
                            }
                            // A null attribute comes back as DBNull, whose ToString is empty, so
                            // it is written as an empty string rather than as a DBNull object.
                            if (pFeature.get_Value(FieldIndex).ToString() == "")
                                XdataValue[i * 2 + 1] = "";
                            else
                                XdataValue[i * 2 + 1] = pFeature.get_Value(FieldIndex);
                        }
                        else
                        {
                            // A configured name that the feature class lacks still gets a pair
                            // with an empty value, so the name appears on the entity.
                            XdataType[i * 2] = 1001;
                            XdataType[i * 2 + 1] = 1000;//用来装值
                           
                            //AcadRegisteredApplication 将用这中方式添加到CAD中去，然后XdataValue[i * 2] = strTemped[0];
                            if (ExpChiField)
                            {
                                strTemp = Utility.Chi2EngConversion.GetInstance.GetChiFieldName(strTemped[0], LayerFullName);
                                AcadRegisteredApplication app = apps.Add(strTemp);
                                XdataValue[i * 2] = strTemp;
                            }
                            else
                            {
                                AcadRegisteredApplication app = apps.Add(strTemped[0]);
                                XdataValue[i * 2] = strTemped[0];
                            }
                            XdataValue[i * 2 + 1] = "";
                        }

                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception is shown in a message box and the method returns normally, leaving
                // the arrays as filled up to the failing entry.
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Fills the pairs in the same way as GetXdata1; the two methods differ only in how large
        /// the arrays are made.
        /// </summary>
        private void GetXdata(IFeature pFeature, string[] fields, ref  short[] XdataType, ref  object[] XdataValue)
        {
            try
            {
                AcadRegisteredApplications apps = m_tAcadDoc.RegisteredApplications;
                string strTemp = "";

                // Both branches under ExpUpdateGX allocate two slots per fields entry, so
                // comparing the layer name with m_UpdateAreaName does not change the size.
                if(ExpUpdateGX)
                {
                    if (LayerFullName.ToUpper() == m_UpdateAreaName)
                    {
                        XdataType = new short[fields.Length * 2];//属性和属性值
                        XdataValue = new object[fields.Length * 2];
                    }
                    else
                    {
                        XdataType = new short[fields.Length * 2];//属性和属性值
                        XdataValue = new object[fields.Length * 2];
                    }
                }
                else
                {
                    // Without ExpUpdateGX the arrays hold one pair fewer than fields has entries,
                    // for example 4 slots for 3 entries.
                    XdataType = new short[fields.Length * 2-2];//属性和属性值
                    XdataValue = new object[fields.Length * 2 - 2];
                }
             

                // The pair for entry i always goes to slots 2i and 2i+1, whatever happened to
                // earlier entries.
                for (int i = 0; i < fields.Length; i++)
                {
                    string[] strTemped = fields[i].Split(",".ToCharArray());
                    if (strTemped[0] == "" || strTemped[0].ToUpper() == "DDESCRFIELD")//如果XData字段为空或者为描述字段，则不加入XData
                        continue;
                    if (strTemped.Length > 0 && strTemped[0].Trim() != "")
                    {
                        int FieldIndex = pFeature.Fields.FindField(strTemped[0]);
                        if (FieldIndex > -1)
                        {
                            XdataType[i * 2] = 1001;
                            XdataType[i * 2 + 1] = 1000;//用来装值
                            
                            //AcadRegisteredApplication 将用这中方式添加到CAD中去，然后XdataValue[i * 2] = strTemped[0];
                            if (ExpChiField)
                            {
                                strTemp = Utility.Chi2EngConversion.GetInstance.GetChiFieldName(strTemped[0], LayerFullName);
                                AcadRegisteredApplication app = apps.Add(strTemp);
                                XdataValue[i * 2] = strTemp;
                            }
                            else
                            {
                                AcadRegisteredApplication app = apps.Add(strTemped[0]);
                                XdataValue[i * 2] = strTemped[0];
                            }
                            if (pFeature.get_Value(FieldIndex).ToString() == "")
                                XdataValue[i * 2 + 1] = "";
                            else
                                XdataValue[i * 2 + 1] = pFeature.get_Value(FieldIndex);
                        }
                        else
                        {
                            XdataType[i * 2] = 1001;
                            XdataType[i * 2 + 1] = 1000;//用来装值
                          
                            //AcadRegisteredApplication 将用这中方式添加到CAD中去，然后XdataValue[i * 2] = strTemped[0];
                            if (ExpChiField)
                            {
                                strTemp = Utility.Chi2EngConversion.GetInstance.GetChiFieldName(strTemped[0], LayerFullName);
                                AcadRegisteredApplication app = apps.Add(strTemp);
                                XdataValue[i * 2] = strTemp;
                            }
                            else
                            {
                                AcadRegisteredApplication app = apps.Add(strTemped[0]);
                                XdataValue[i * 2] = strTemped[0];
                            }
                            XdataValue[i * 2 + 1] = "";
                        }

                    }
                }

            }
            catch (System.Exception ex)
            {
                // Exceptions are reported to the user and not rethrown, so Do_P continues with the
                // arrays in whatever state they reached.
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
            }
        }
      /// <summary>
      /// 执行点对象
      /// </summary>
      /// <param name="pFeature"></param>
      /// <param name="entityname"></param>
      /// <param name="fields"></param>
        private void Do_P(IFeature pFeature, string entityname, string[] fields, bool NeedExpXdata)
        {
            // Draws one point feature and, depending on NeedExpXdata, attaches its attributes as
            // xdata; dec[2] stays 0, so every entity is placed at Z = 0.
            IPoint p = pFeature.Shape as IPoint;
            double[] dec = new double[3];//块中点的坐标
            double rat = 0;
            short[] XdataType = null;//扩展数据和字段
            object[] XdataValue = null;
            string strBlockPath = Application.StartupPath + "\\todwg\\BLOCKS\\";
            dec[0] = p.X;
            dec[1] = p.Y;
            // The entity name POINT, in any case, is drawn as a block reference loaded from
            // BLOCKS\<entityname>.dwg; every other name becomes an AutoCAD point entity.
            if (entityname.ToUpper() == "POINT")//将点对象以块的形式存储
            {
                string strBlockName = entityname + ".dwg";
          
                // When the block file is missing, the layer name and OID are added to m_BugList
                // and nothing is drawn for this feature.
                if (!File.Exists(@strBlockPath + strBlockName))
                {

                    m_BugList.Add("图层为" + m_LayerChiName + ",OBJECTID为：" + pFeature.OID + "的实体;点实体没有转换，图块文件：" + strBlockName + "不存在，请查找！");
                    return;
                }
                //添加成块儿
                int i = pFeature.Fields.FindField("旋转角度");
                if (i >= 0 && pFeature.get_Value(i).ToString() != "")
                    rat = System.Convert.ToDouble(pFeature.get_Value(i).ToString());

                // The block is inserted at the feature's coordinates with m_DwgScale as the scale
                // on all three axes.
                AcadBlockReference bref = m_tAcadDoc.ModelSpace.InsertBlock(dec, strBlockPath + strBlockName, m_DwgScale, m_DwgScale, m_DwgScale, rat, null);
         
                // In this branch GetXdata runs, and registers application names, even when
                // NeedExpXdata is false; only the SetXData call checks the flag.
                GetXdata(pFeature, fields, ref XdataType, ref XdataValue);

                //将XData中为Null的字段去除
                short[] temShortTyp = null;//临时字段
                object[] temOb = null;
                int NullCount = 0;
                // The first pass counts the slots that have both a type and a value, and the
                // second copies them in order. For example, fields {A, "", B} gives 6 slots with
                // slots 2 and 3 empty, and the result is types {1001,1000,1001,1000}.
                for (int i2 = 0; i2 < XdataType.GetLength(0); i2++)
                {
                    if (XdataType[i2] != 0 && XdataValue[i2] != null)
                        NullCount++;
                }

                temShortTyp = new short[NullCount];
                temOb = new object[NullCount];
                NullCount = 0;
                for (int i2 = 0; i2 < XdataType.GetLength(0); i2++)
                {
                    if (XdataType[i2] != 0 && XdataValue[i2] != null)
                    {
                        temShortTyp[NullCount] = XdataType[i2];
                        temOb[NullCount] = XdataValue[i2];
                        NullCount++;
                    }
                }

                // With no pairs left the method returns before SetXData, but the block that was
                // already inserted stays in the drawing.
                if (temShortTyp.GetLength(0) == 0)//如果没要素字段则结束
                    return;
                //如果要求添加XData
                if (NeedExpXdata)
                    bref.SetXData(temShortTyp, temOb);
            }
            else//如果是属性点对象
            {
                // The point entity is created before the flag is checked, so it is drawn even when
                // no xdata is attached.
                AcadPoint pAcadPoint = m_tAcadDoc.ModelSpace.AddPoint(dec);

                if (NeedExpXdata)
                {
                    GetXdata(pFeature, fields, ref XdataType, ref XdataValue);

                    //将XData中为Null的字段去除
                    short[] temShortTyp = null;//临时字段
                    object[] temOb = null;
                    int NullCount = 0;
                    // The same two-pass compaction as in the block branch, so SetXData never
                    // receives a type of 0 or a null value.
                    for (int i2 = 0; i2 < XdataType.GetLength(0); i2++)
                    {
                        if (XdataType[i2] != 0 && XdataValue[i2] != null)
                            NullCount++;
                    }

                    temShortTyp = new short[NullCount];
                    temOb = new object[NullCount];
                    NullCount = 0;
                    for (int i2 = 0; i2 < XdataType.GetLength(0); i2++)
                    {
                        if (XdataType[i2] != 0 && XdataValue[i2] != null)
                        {
                            temShortTyp[NullCount] = XdataType[i2];
                            temOb[NullCount] = XdataValue[i2];
                            NullCount++;
                        }
                    }


                    // An empty result leaves the point without xdata and returns early.
                    if (temShortTyp.GetLength(0) == 0)//如果没要素字段则结束
                        return;


                    #region 向现有数据中添加扩展数据，并持久化
                    // Names registered by GetXdata are what allow SetXData to accept the 1001
                    // entries in temShortTyp.
                    pAcadPoint.SetXData(temShortTyp, temOb);
                    #endregion
                }

            }
            XdataType = null;
            XdataValue = null;
        }
    }
}
