/*
 * Saves the map's selected graphics to a .blb file the user chooses. Selected elements are
 * gathered into a PropertySet under keys "key0", "key1" and so on, in enumeration order. Group
 * members are pulled in from the whole graphics container. The set is then persisted through
 * IPersistStream into a memory blob stream, which is written to the file. Nothing is written when
 * no element is selected or the dialog is cancelled, and any exception is reported in an error
 * message box.
 */
using System;
using System.Linq;

using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using System.Windows.Forms;
using DevExpress.XtraEditors;


namespace ZenroZo.ElementTools
{
    public class SaveElementCommand : BaseCommand
    {

        private IMapControlDefault m_MapControl = null;

        public SaveElementCommand()
        {

        }

        public override void OnCreate(object hook)
        {
            if (hook != null)
                m_MapControl = hook as IMapControlDefault;

        }

        public override void OnClick()
        {

            FrameWork.Global.OutputMessage(this, @"将选中的标注，保存成blb文件");

            try
            {
                IGraphicsContainerSelect pGCS = m_MapControl.Map as IGraphicsContainerSelect;


                // An empty selection stops here with an information message.
                if (pGCS.ElementSelectionCount == 0)
                {
                    XtraMessageBox.Show("请先选择要保存的标注，再进行保存！", "注意", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                    return;
                }

                SaveFileDialog dlgSave = new SaveFileDialog();
                dlgSave.Filter = "(*.blb)|*.blb";
                dlgSave.Title = "保存标注";

                if (dlgSave.ShowDialog() == DialogResult.OK)
                {
                    IPropertySet pPS = new PropertySet();
                    IMemoryBlobStream pBStream = new MemoryBlobStream();

                    string strFilePath = dlgSave.FileName;

                    IGraphicsContainer pGC = m_MapControl.ActiveView.GraphicsContainer;
                    IEnumElement pEnumElement = pGCS.SelectedElements;
                    IElement pElement = pEnumElement.Next();


                    //组合变量定义
                    object pObject;

                    // i numbers the property keys and keeps counting across selected elements and
                    // group members, so each stored element gets its own key.
                    int i = 0;
                    while (pElement != null)
                    {
                        IElementProperties pElementProp = pElement as IElementProperties;


                        // Text elements whose selection tracker geometry is a polygon are skipped
                        // and not saved.
                        if (pElement is ITextElement && pElement.SelectionTracker.Geometry.GeometryType == esriGeometryType.esriGeometryPolygon)
                        {
                            
                        }
                        else
                        {
                            // A selected element whose name contains "Group" also pulls in every
                            // graphic whose name ends with that name, excluding the group element
                            // itself.
                            if (pElementProp.Name.Contains("Group")) // 如果是规划符号
                            {
                                // For example, if "RoadGroup" is the first selected element,
                                // "1RoadGroup" and "2RoadGroup" are stored as key0 and key1, and
                                // the group element itself is then stored as key2.
                                String sGroupKey = pElementProp.Name;

                                IElement pSubElement;
                                // Reset rewinds the container so the scan covers every graphic in
                                // it.
                                pGC.Reset();
                                pSubElement = pGC.Next();

                                while (pSubElement != null)
                                {
                                    pElementProp = pSubElement as IElementProperties;
                                    // Members are named by a prefix before the group key, so
                                    // another group whose key begins with this one is not collected.
                                    if (pElementProp.Name != sGroupKey && pElementProp.Name.EndsWith(sGroupKey))
                                    {
                                        pObject = pSubElement;
                                        // A member that is also selected is stored again under a
                                        // new key when the selection enumeration reaches it.
                                        pPS.SetProperty("key" + i.ToString(), pObject);
                                        i++;
                                    }

                                    pSubElement = pGC.Next();
                                }
                            }

                            pObject = pElement;
                            pPS.SetProperty("key" + i.ToString(), pObject);
                            i++;
                        }
                        
                        pElement = pEnumElement.Next();
                    }

                    IPersistStream ipsStream = pPS as IPersistStream;
                    // The whole property set is serialized once, after every element has been
                    // added.
                    ipsStream.Save((IStream)pBStream, 0);
                    pBStream.SaveToFile(strFilePath);
                    // Releases the blob stream after the file has been written.
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pBStream);


                    XtraMessageBox.Show("保存成功！");
                }
            }
            catch (Exception ex)
            {
                // Any failure after the empty-selection check shows the exception text instead of
                // the success message.
                XtraMessageBox.Show("保存失败：" + ex.Message, "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }


    }
}
