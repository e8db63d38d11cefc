/*
 * Keeps the state of one map editing session in static fields and turns the recorded edits into
 * database changes when the session is saved or stopped. StartEdit opens a session with a server
 * time stamp and fresh undo and redo stacks. AddFeature and DeleteFeature store each feature at
 * once and push an UndoRedoItem, grouped by a shared operation code. SaveEdit drains the undo
 * stack, deleting features marked for deletion and optionally archiving them to a history class
 * first, then deletes Add features left on the redo stack. StopEdit asks whether to save, ends the
 * session and clears both stacks, and two helpers find a feature class by name.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using System.Collections;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using ZenroZo.Utility;
using ZenroZo.FrameWork;
using AlsaRel;
using ComStructEnumLib;
using ESRI.ArcGIS.Carto;
using ZenroZo.Security;

namespace ZenroZo.CydeTix
{
    /// <summary>
    /// Kind of edit held in an UndoRedoItem: SaveEdit deletes RealDelete features outright, treats
    /// Delete features as ended records that may be archived first, and takes no action for Add
    /// items popped from the undo stack.
    /// </summary>
    public enum EditOperationType
    {
        Add,
        Delete,
        RealDelete
    };

    /// <summary>
    /// One recorded edit: the feature it touched, the kind of edit, and the group code that ties
    /// together features changed by one user action.
    /// </summary>
    public class UndoRedoItem
    {
        public IFeature Feature;
        public EditOperationType OperationType;
        public int OperationCode;    	//实现面的操作的撤销重做

        public UndoRedoItem()
        {
        }        
    }

    public partial class Common
    {
        /// <summary>
        /// Both stacks are created by StartEdit and stay null until it runs, so SaveEdit, StopEdit,
        /// AddFeature and DeleteFeature need a started session.
        /// </summary>
        private static Stack m_UndoStack = null;
        private static Stack m_RedoStack = null;
        private static IMapControlDefault m_pMapControl = null;       //编辑用的Map
        /// <summary>
        /// Shared by AddFeature and DeleteFeature: it grows by one only when a call passes delBol
        /// true, so later calls with false reuse the value and join that group. For example, a call
        /// with true takes code 3, and the next two calls with false also record 3.
        /// </summary>
        private static int m_UndoRedoCode = 0;  //实现面的操作的撤销重做
        private static bool m_IsStartEdit = false;
        /// <summary>
        /// Set from the server clock by StartEdit and again after each successful SaveEdit, cleared
        /// to null by StopEdit; StopEdit hands it to SelectEdition.
        /// </summary>
        private static string m_CurEditTimeStr;
        /// <summary>
        /// Chosen at StartEdit; decides whether DeleteFeature records RealDelete or Delete.
        /// </summary>
        private static bool m_RealDelete;
        private static bool m_LinkEdition;
        public static Stack UndoStack
        {
            get { return m_UndoStack; }
        }
        public static Stack RedoStack
        {
            get { return m_RedoStack; }
        }

        public static int UndoRedoCode //实现面的操作的撤销重做
        {
            get { return m_UndoRedoCode; }
        }

        public static bool IsStartEdit
        {
            get { return m_IsStartEdit; }
        }
        public static string CurEditTimeStr
        {
            get { return m_CurEditTimeStr; }
        }
        public static bool RealDelete
        {
            get { return m_RealDelete; }
        }
        public static bool LinkEdition
        {
            get { return m_LinkEdition; }
        }

        /// <summary>
        /// Public field behind DragPointes, so it can be read and written either way.
        /// </summary>
        public static ESRI.ArcGIS.Geometry.IPointCollection m_Pointes = null; 
        /// <summary>
        /// 在Dragsnappanel里面临时存的所选要素的坐标集,在从AttributeQuery此页跳到DragNSnapTool
        /// 页时,用来保存要移动的要素当前的pointes.
        /// </summary>
        public static ESRI.ArcGIS.Geometry.IPointCollection DragPointes
        {
            get { return m_Pointes; }
            set { m_Pointes = value; }
        }

        /// <summary>
        /// 开始编辑操作
        /// </summary>
        /// <param name="pMapControl"></param> 传入main.mapcontrol
        /// <param name="pWSW"></param>        传入feaeditwsp及featureworkspace到此函数中的目的是为了在编辑打开数据存入数
        /// 据时,方便传入参数
        /// <returns></returns>
        public static bool StartEdit(IMapControlDefault pMapControl, IFeatureWorkspace pWSW, bool RealDelete)
        {
            // If reading the server time throws, no session field changes; if the refresh event
            // throws, the fields are already set, so the session is open even though false is
            // returned.
            try
            {
                m_CurEditTimeStr = DbUtil.GetInstance.GetServerNowDateStr();
                // New stacks discard any items left from an earlier session.
                m_UndoStack = new Stack();
                m_RedoStack = new Stack();
                m_IsStartEdit = true;
                m_pMapControl = pMapControl;
                m_RealDelete = RealDelete;

                Global.FireCurMapVersionTimeStrNeedRefreshEvent();
                return true;
            }
            catch
            {
                XtraMessageBox.Show("开始编辑操作失败！");
                return false;                
            }
        }

        /// <summary>
        /// 保存修改结果
        /// </summary>
        //2011-02-28 创建历史数据
        public static bool SaveEdit()
        {

            try
            {
                //先执行删除，撤销重做功能简化了
                UndoRedoItem u;
                IFeature pFeature;
                IFeatureClass pFeatureClass;
                int isAsk = 0;
                bool isYes = false;
                string sjlx = "";

                // Items come off newest first; Add items need no action here because AddFeature
                // already stored them.
                while (m_UndoStack.Count > 0)
                {
                    u = m_UndoStack.Pop() as UndoRedoItem;
                    if (u.OperationType == EditOperationType.RealDelete)
                    {
                        pFeature = u.Feature;
                        pFeature.Delete();
                    }
                    if (u.OperationType == EditOperationType.Delete)
                    {
                        pFeature = u.Feature;
                        //2011-02-28 创建历史数据
                        if (pFeature[pFeature.Fields.FindField(ComClass.p_endtime)].ToString() == pFeature[pFeature.Fields.FindField(ComClass.p_starttime)].ToString())
                        {
                            pFeature.Delete();
                        }
                        else
                        {
                            if (pFeature != null)
                            {
                                // Only the first Delete item with differing times shows the
                                // dialog; its answer and SJLX value apply to every later item in
                                // this save.
                                if (isAsk == 0)
                                {
                                    YESORNOFrm yesornofrm = new YESORNOFrm();
                                    yesornofrm.ShowDialog();
                                    isYes = yesornofrm.YESORNO;
                                    sjlx = yesornofrm.SJLX;
                                    isAsk++;
                                }
                                //找历史数据层
                                pFeatureClass = pFeature.Class as IFeatureClass;
                                // The history class is opened by the name "H_" plus the alias of
                                // the feature's own class, only when the user chose archiving: a
                                // missing history class then makes the whole save fail. Features
                                // already deleted before that point stay deleted.
                                if (isYes)
                                {
                                    IFeatureClass pHisFeaClass = ((IFeatureWorkspace)(Global.SdeFeatureWorkspace)).OpenFeatureClass("H_" + pFeatureClass.AliasName);
                                    DeleteFeatureAndUpdateHisLayer(pHisFeaClass, ref pFeature, sjlx);
                                }
                                // The feature is deleted whether or not a history record was
                                // written.
                                pFeature.Delete();
                            }
                        }
                    }
                }

                //如果是重做操作，则删除矢量新建的新增部分
                while (m_RedoStack.Count > 0)
                {
                    u = m_RedoStack.Pop() as UndoRedoItem;
                    if (u.OperationType == EditOperationType.Add)
                    {
                        pFeature = u.Feature;
                        pFeature.Delete();
                    }
                }
                // The new time stamp marks the saved state; StopEdit passes it to SelectEdition
                // when LinkEdition is true.
                m_CurEditTimeStr = DbUtil.GetInstance.GetServerNowDateStr();                
                Manger.AddLogInfo("进行数据编辑操作");
                Global.FireCurMapVersionTimeStrNeedRefreshEvent();
                XtraMessageBox.Show("保存编辑操作成功！");
                return true;
            }
            catch
            {
                XtraMessageBox.Show("保存编辑操作失败！");
                return false;
            }
        }

        public static bool StopEdit(bool LinkEdition)
        {
            // Only pending undo items trigger the prompt; an empty undo stack skips it even when
            // the redo stack holds items.
            if (m_UndoStack.Count > 0)
            {
                DialogResult dr = XtraMessageBox.Show("数据经过编辑，是否保存修改？", "编辑提示",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (dr)
                {
                    // No hands off to NotSaveEdit; Cancel or closing the box falls to default and
                    // leaves the session open with both stacks untouched.
                    case DialogResult.No:
                        NotSaveEdit();
                        break;
                    case DialogResult.Yes:
                        // A failed save (reported by SaveEdit) returns false as Cancel does, and the session goes on.
                        if (!SaveEdit())
                            return false;
                        if (LinkEdition == true)
                        {
                            SelectEdition se = new SelectEdition(m_CurEditTimeStr);
                            se.ShowDialog();
                        }
                        break;
                    default:
                        return false;
                }
            }
            else
            {
                // With no pending edits, Add features left on the redo stack are deleted from
                // storage before the session ends.
                if (m_RedoStack.Count > 0)
                {
                    UndoRedoItem u;
                    while (m_RedoStack.Count > 0)
                    {
                        //如果是重做操作，则删除矢量新建的新增部分
                        u = m_RedoStack.Pop() as UndoRedoItem;
                        if (u.OperationType == EditOperationType.Add)
                        {
                            u.Feature.Delete();
                        }
                    }
                }
            }

            m_pMapControl.ActiveView.Refresh();
            // After No or a saved Yes, the session ends and both stacks are emptied.
            m_IsStartEdit = false;
            m_UndoStack.Clear();
            m_RedoStack.Clear();
            m_CurEditTimeStr = null;
            return true;
        }

        /// <summary>
        /// Stores a new feature only when Geometry_IsEmpty accepts its geometry, so a null, empty
        /// or tiny polygon is neither stored nor pushed, though the operation code still grows.
        /// delBol true marks the start of a new user operation: it bumps the code and refreshes the
        /// map once. Exceptions reach the caller.
        /// </summary>
        public static void AddFeature(IFeature pFeature, bool delBol)
        {
            try
            {
                //实现面的操作的撤销重做
                if (delBol == true)
                    m_UndoRedoCode++;

                // Geometry_IsEmpty returns true for usable geometry; a polygon of area 0.001 gives
                // false and the feature is skipped.
                if (Geometry_IsEmpty(pFeature.ShapeCopy))
                {
                    //设置变化信息
                    StartFeature(ref pFeature);
                    //保存该图形
                    pFeature.Store();

                    //加入撤销Stack
                    AddToUndoStack(pFeature, EditOperationType.Add, m_UndoRedoCode);  
                }

                if (delBol == true)
                    m_pMapControl.ActiveView.Refresh();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            
        }

        /// <summary>
        /// Marks the feature ended through EndFeature, stores it at once and records it;
        /// m_RealDelete from StartEdit decides whether SaveEdit later deletes it outright or treats
        /// it as history. Errors only show a message and are not passed on, so a failure after
        /// Store leaves the change saved but unrecorded.
        /// </summary>
        public static void DeleteFeature(IFeature pFeature, bool delBol)
        {
            try
            {
                //实现面的操作的撤销重做
                if (delBol == true)
                    m_UndoRedoCode++;
                //设置该图形为删除
                EndFeature(ref pFeature); 
                //保存该图形
                pFeature.Store();   

                //加入撤销Stack
                if (m_RealDelete)
                {
                    AddToUndoStack(pFeature, EditOperationType.RealDelete, m_UndoRedoCode);
                }
                else
                {
                    AddToUndoStack(pFeature, EditOperationType.Delete, m_UndoRedoCode); 
                }

                if (delBol == true)
                    m_pMapControl.ActiveView.Refresh();               
            }
            catch
            {
                XtraMessageBox.Show("删除实体失败！(DeleteFeature)");
            }
        }

        private static void AddToUndoStack(IFeature pFeature, EditOperationType operType, int operCode)
        {
            UndoRedoItem item = new UndoRedoItem();
            item.Feature = pFeature;
            item.OperationType = operType;
            item.OperationCode = operCode;
            m_UndoStack.Push(item);
        }

        private static void AddToRedoStack(IFeature pFeature, EditOperationType operType, int operCode)
        {
            UndoRedoItem item = new UndoRedoItem();
            item.Feature = pFeature;
            item.OperationType = operType;
            item.OperationCode = operCode;
            m_RedoStack.Push(item);
        }


        /// <summary>
        /// Returns true when the geometry is worth storing: not null, not empty, and, for polygons,
        /// an area of at least 0.0025 in the map's units. An area of 0.0025 gives true and 0.0024
        /// gives false; lines and points pass on non-emptiness alone.
        /// </summary>
        private static bool Geometry_IsEmpty(IGeometry pGeometry)
        {
            if (pGeometry == null || pGeometry.IsEmpty)
            {
                return false;
            }
            //把面积小于0.0025的面去掉
            else if (pGeometry.GeometryType == esriGeometryType.esriGeometryPolygon)
            {
                IArea pArea = pGeometry as IArea;
                if (pArea.Area < 0.0025)
                {
                    return false;
                }
            }
            return true;
        }

        //由featureclass name获取featureclass
        public static IFeatureClass GetFeatureClassFromWorkSpace(string feaClsName, IWorkspace wsp)
        {
            IFeatureClass resultFeaCls = null;

            try
            {
                IEnumDataset pEnumDatasetClass = wsp.get_Datasets(esriDatasetType.esriDTFeatureClass) as IEnumDataset;
                IDataset pDataset = pEnumDatasetClass.Next();//esriDTFeatureClass必须放在first、next前面
                while (pDataset != null)
                {
                    if (pDataset.Name.ToUpper() == feaClsName.ToUpper() || pDataset.BrowseName.ToUpper() == feaClsName.ToUpper())
                    {
                        resultFeaCls = pDataset as IFeatureClass;
                        break;
                    }

                    pDataset = pEnumDatasetClass.Next();
                }

                if (resultFeaCls == null)
                {
                    // Only reached when no top-level class matched.
                    IEnumDataset pEnumDatasetFeaDataset = wsp.get_Datasets(esriDatasetType.esriDTFeatureDataset) as IEnumDataset;
                    IFeatureDataset pFeaDataset = pEnumDatasetFeaDataset.Next() as IFeatureDataset;
                    while (pFeaDataset != null)
                    {
                        resultFeaCls = GetFeatureClassFromFeatureDataSet(feaClsName, pFeaDataset);
                        if (resultFeaCls != null)
                            break;

                        pFeaDataset = pEnumDatasetFeaDataset.Next() as IFeatureDataset;
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            
            return resultFeaCls;
        }

        //在featuredataset中查找featureclass
        public static IFeatureClass GetFeatureClassFromFeatureDataSet(string feaClsName, IFeatureDataset pFeatureDataset)
        {
            if (pFeatureDataset != null)
            {
                IFeatureClassContainer pFeatureClassContainer = pFeatureDataset as IFeatureClassContainer;
                IEnumFeatureClass pEnumFeaCls = pFeatureClassContainer.Classes;

                IFeatureClass pFeaCls = pEnumFeaCls.Next();
                while (pFeaCls != null)
                {
                    if (pFeaCls.AliasName.ToUpper() == feaClsName.ToUpper() || (pFeaCls as IDataset).Name.ToUpper() == feaClsName.ToUpper())
                    {
                        return pFeaCls;
                    }
                    pFeaCls = pEnumFeaCls.Next();
                }
            }

            return null;
        }
        
        
    }
}
