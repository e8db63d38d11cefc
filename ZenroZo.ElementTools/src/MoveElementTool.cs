/*
 * A selection tool over the map's graphics, built on the stock select tool, that keeps companion
 * elements in step with moved, deleted or double-clicked ones. An anchor element has "Group" in
 * its name, and its leader line is named "TowLine" followed by the anchor's name. OnMouseDown
 * records each selected anchor's upper-left corner in m_Dic after the base press. OnMouseUp then
 * shifts the end point of each matching leader by how far the anchor moved. The Delete key removes
 * a selected anchor's companion elements, double-click opens an editor for a text or line element,
 * and Checked follows Global.CheckButtonName.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ZenroZo.FrameWork;
namespace ZenroZo.ElementTools
{
    public class MoveElementTool:ControlsSelectToolClass
    {
        /// <summary>
        /// Set in OnCreate; every handler reaches the map and its graphics through it.
        /// </summary>
        private IMapControlDefault m_pMapControl = null;
        /// <summary>
        /// One corner of an anchor's envelope, in map units.
        /// </summary>
        private struct XY
        {
            public double X;
            public double Y;
        }
        /// <summary>
        /// Created on the first line double-click and then reused, so the style file is added once
        /// per tool instance.
        /// </summary>
        IStyleGallery pStyleGallery;
        IStyleGalleryStorage pStyleGalleryStorage;
        /// <summary>
        /// Replaced by a new selector on each OnClick; OnDblClick creates one if it is still null.
        /// </summary>
        SymbolSelector Symbol;
        /// <summary>
        /// 构造函数
        /// </summary>
        public MoveElementTool()
            : base()
        { }

        public override void OnCreate(object hook)
        {
            base.OnCreate(hook);
            if (hook != null)
                m_pMapControl = hook as IMapControlDefault;
        }

        /// <summary>
        /// m_Dic存储编辑锚点的左上角坐标
        /// </summary>
        Dictionary<string, XY> m_Dic;
        /// <summary>
        /// 鼠标按下事件。得到选中对象的前一次坐标，并存储到m_Dic
        /// </summary>
        /// <param name="button"></param>
        /// <param name="shift"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            // The base class handles the press before the selection is read below.
            base.OnMouseDown(button, shift, x, y);
            // A new map for each press, so only the anchors selected at this press are tracked;
            // OnMouseUp sets it back to null.
            m_Dic = new Dictionary<string, XY>(); 
            IGraphicsContainerSelect pGraphicsCon =
            m_pMapControl.Map as IGraphicsContainerSelect;
            //得到鼠标下选中图形
            IEnumElement pEnumEle = pGraphicsCon.SelectedElements;
             IElement pEle = pEnumEle.Next();
            while (pEle != null)
            {
                IElementProperties pEleP = pEle as IElementProperties;
                //判断该图形是不是锚点
                if (pEleP.Name.Contains("Group") )
                {
                   
                    XY xy = new XY();
                    // XMin with YMax is the envelope's upper-left corner, the reference point that
                    // OnMouseUp compares against.
                    xy.X = pEle.Geometry.Envelope.XMin;
                    xy.Y = pEle.Geometry.Envelope.YMax;
                    // Anchor names are the keys, so if two selected anchors share a name only the
                    // first one's corner is kept.
                    if (!m_Dic.ContainsKey(pEleP.Name))
                        m_Dic.Add(pEleP.Name, xy);
                }
                pEle = pEnumEle.Next();
            }
        }
        /// <summary>
        /// 鼠标释放事件。移动选中对象的位置
        /// </summary>
        /// <param name="button"></param>
        /// <param name="shift"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public override void OnMouseUp(int button, int shift, int x, int y)
        {
            // The envelopes below are read after the base call, so they reflect any move the base
            // class made.
            base.OnMouseUp(button, shift, x, y);
            try
            {
                // Nothing happens unless the preceding press recorded at least one anchor.
                if (m_Dic != null && m_Dic.Count > 0)
                {
                    string LabStr = "";
                    IGraphicsContainer pGraphicsCon = m_pMapControl.ActiveView.GraphicsContainer;
                    IGraphicsContainerSelect pGraphicsCon1 = m_pMapControl.Map as IGraphicsContainerSelect;
                    //得到鼠标下选中图形
                    IEnumElement pEnumEle = pGraphicsCon1.SelectedElements;
                    IElement pEle = pEnumEle.Next();
                    while (pEle != null)
                    {
                        //判断得到的是 锚点
                        IElementProperties pEleP1 = pEle as IElementProperties;
                        if (pEleP1.Name.Contains("Group")&&m_Dic.ContainsKey(pEleP1.Name))
                        {
                            string MarkKeyValue=pEleP1.Name;
                            // Leaders are matched by exact name: an anchor named Group1 owns the
                            // element named TowLineGroup1.
                            LabStr="TowLine" + MarkKeyValue ;
                            // Reset restarts the container walk for each anchor, because the inner
                            // loop runs it to the end.
                            pGraphicsCon.Reset();
                            IElement pEle1 = pGraphicsCon.Next();
                            while (pEle1 != null)
                            {

                                
                                IElementProperties pEleP = pEle1 as IElementProperties;
                                //保留与选择的锚点具有相同特征值的图形组件
                                if (pEleP.Name == LabStr)
                                {
                                    //弹起和按下的坐标差  锚点的偏移量
                                    double dx = pEle.Geometry.Envelope.XMin - m_Dic[MarkKeyValue].X;
                                    // Example: an anchor corner at (100, 200) on press and (110,
                                    // 195) on release gives dx = 10 and dy = -5.
                                    double dy = pEle.Geometry.Envelope.YMax - m_Dic[MarkKeyValue].Y;
                                    //修改图形的坐标
                                    IPolyline pPolyline = pEle1.Geometry as IPolyline;
                                    // Only ToPoint is shifted and FromPoint stays where it was; in
                                    // the example, a ToPoint of (120, 210) becomes (130, 205).
                                    IPoint pTemppPoint = new PointClass();
                                    pTemppPoint.Y = pPolyline.ToPoint.Y + dy;
                                    pTemppPoint.X = pPolyline.ToPoint.X + dx;

                                    pPolyline.ToPoint = pTemppPoint;
                                    pEle1.Geometry = pPolyline as IGeometry;
                                    // UpdateElement tells the container that the element's
                                    // geometry has changed.
                                    pGraphicsCon.UpdateElement(pEle1);
                                }
                                pEle1 = pGraphicsCon.Next();
                            }
                        }
                        pEle = pEnumEle.Next();
                    }
                    // Cleared so that a later release without a new press changes nothing.
                    m_Dic = null;
                    //刷新
                    m_pMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, m_pMapControl.Extent);
                }


            }
            catch
            {
            }
        }
        /// <summary>
        /// 使用键盘上的Delect键，删除图形
        /// </summary>
        /// <param name="keyCode"></param>
        /// <param name="shift"></param>
        public override void OnKeyDown(int keyCode, int shift)
        {
            // 46 is the Windows virtual-key code for Delete; any other key goes straight to the
            // refreshes and the base call.
            if (keyCode == 46)
            {
                IGraphicsContainer pGraphicsCon = m_pMapControl.ActiveView.GraphicsContainer;
                IGraphicsContainerSelect pGraphicsCon1 = m_pMapControl.Map as IGraphicsContainerSelect;
                //得到鼠标下选中图形
                IEnumElement pEnumEle = pGraphicsCon1.SelectedElements;
                IElement pEle = pEnumEle.Next();
                while (pEle != null)
                {
                    //判断得到的是 锚点
                    IElementProperties pEleP1 = pEle as IElementProperties;
                    if (pEleP1.Name.Contains("Ref"))
                    {
                        // Each selected element whose name contains "Ref" lowers the shared count
                        // by one, never below zero.
                        if (Global.ScaleElementCount >0)
                            Global.ScaleElementCount -= 1;
                    }
                    if (pEleP1.Name.Contains("Group"))
                    {
                        string MarkKeyValue = pEleP1.Name;
                        pGraphicsCon.Reset();
                        IElement pEle1 = pGraphicsCon.Next();
                        // Matches are collected first and deleted after the walk ends, so the
                        // container is not changed while it is being enumerated.
                        List<IElement> pDelElements = new List<IElement>();
                        while (pEle1 != null)
                        {
                            IElementProperties pEleP = pEle1 as IElementProperties;
                            // Deletes every element whose name ends with the anchor name, such as
                            // its leader line, but not the anchor itself.
                            if (pEleP.Name != MarkKeyValue && pEleP.Name.EndsWith(MarkKeyValue))
                            {
                                pDelElements.Add(pEle1);
                            }
                            pEle1 = pGraphicsCon.Next();
                        }
                        foreach (IElement pDelElement in pDelElements)
                            pGraphicsCon.DeleteElement(pDelElement);
                    }
                    pEle = pEnumEle.Next();
                }
            }
            //刷新
            m_pMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, m_pMapControl.FullExtent);
            m_pMapControl.Refresh(esriViewDrawPhase.esriViewGraphics, null, m_pMapControl.Extent);
            base.OnKeyDown(keyCode, shift);
        }
        /// <summary>
        /// 双击事件
        /// </summary>
        public override void OnDblClick()
        {
            IGraphicsContainer pGraphicsCon = m_pMapControl.ActiveView.GraphicsContainer;
            IGraphicsContainerSelect pGraphicsCon1 = m_pMapControl.Map as IGraphicsContainerSelect;
            //得到鼠标下选中图形
            IEnumElement pEnumEle = pGraphicsCon1.SelectedElements;
            // Only the first selected element is edited; with nothing selected neither branch runs
            // and only the refresh happens.
            IElement pEle = pEnumEle.Next();
            IElement pEle1 = null;
            if (pEle is ITextElement)
            {
                FormTextElement frmTextElement = new FormTextElement();
                frmTextElement.pElement = pEle;
                frmTextElement.ShowDialog();
                // The element is removed and the editor's pElement is added whatever the dialog
                // result, so the container ends up holding whatever object the form left there.
                pGraphicsCon.DeleteElement(pEle);
                pEle1 = frmTextElement.pElement;
                pGraphicsCon.AddElement(pEle1, 0);
            }
            else if (pEle is ILineElement)
            {
                ILineElement pLineElement = pEle as ILineElement;
                // Symbol is created in OnClick; the host makes the tool current without clicking it.
                if (Symbol == null)
                    Symbol = new SymbolSelector();
                Symbol.pLineElement = pLineElement;
                if (pStyleGallery == null)
                {
                    pStyleGallery = new ServerStyleGalleryClass();
                    pStyleGalleryStorage = pStyleGallery as IStyleGalleryStorage;
                    // The style file path is built from the application's startup folder, so that
                    // file must exist under its Styles subfolder.
                    pStyleGalleryStorage.AddFile(Application.StartupPath + "\\Styles\\地形.ServerStyle");
                }
                Symbol.file = Application.StartupPath + "\\Styles\\地形.ServerStyle";
                Symbol.pStyleGallery = pStyleGallery;
                // Cancelling leaves the line element as it was.
                if (Symbol.ShowDialog() == DialogResult.OK)
                {
                    // The chosen gallery item supplies the line symbol, and its colour and width
                    // are overwritten with the selector's own settings.
                    ILineSymbol pLineSymbol = Symbol.pSelectStyleGalleryItem.Item as ILineSymbol;
                    pLineSymbol.Color = Symbol.pColor;
                    pLineSymbol.Width = Symbol.Size;
                    pLineElement.Symbol = pLineSymbol;
                    pEle1 = pLineElement as IElement;
                    pGraphicsCon.DeleteElement(pEle);
                    // Deleting and re-adding puts the same element object back with its new
                    // symbol.
                    pGraphicsCon.AddElement(pEle1, 0);
                }
            }
            m_pMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, m_pMapControl.Extent);
            m_pMapControl.Refresh(esriViewDrawPhase.esriViewGeography, null, m_pMapControl.Extent);
            base.OnDblClick();
        }
        /// <summary>
        /// 单击事件
        /// </summary>
        public override void OnClick()
        {
            Global.OutputMessage(this, "选择标注：左键选择(单选/框选/移动标注/设置标注的大小/双击标注，可编辑标注内容)");
            Symbol = new SymbolSelector();
            // Checked reports true while this name stays in the shared field.
            Global.CheckButtonName = "MoveElementTool";
            base.OnClick();
        }
        public override bool Checked
        {
            get
            {
                if (Global.CheckButtonName == "MoveElementTool")
                    return true;
                else
                    return false;
            }
        }
        public override void OnMouseMove(int button, int shift, int x, int y)
        {
            base.OnMouseMove(button, shift, x, y);
        }

        #region override

        /// <summary>
        /// These overrides only forward to the base class and add no behaviour.
        /// </summary>
        public override int Bitmap
        {
            get { return base.Bitmap; }
        }

        public override string Caption
        {
            get { return base.Caption; }
        }

        public override string Category
        {
            get { return base.Category; }
        }

        public override int Cursor
        {
            get { return base.Cursor; }
        }

        public override bool Deactivate()
        {
            return base.Deactivate();
        }

        public override bool Enabled
        {
            get { return base.Enabled; }
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override int HelpContextID
        {
            get { return base.HelpContextID; }
        }

        public override string HelpFile
        {
            get { return base.HelpFile; }
        }

        public override string Message
        {
            get { return base.Message; }
        }

        public override string Name
        {
            get { return base.Name; }
        }

        public override bool OnContextMenu(int x, int y)
        {
            return base.OnContextMenu(x, y);
        }

        public override void OnKeyUp(int keyCode, int shift)
        {
            base.OnKeyUp(keyCode, shift);
        }

        public override void Refresh(int hdc)
        {
            base.Refresh(hdc);
        }

        public override string Tooltip
        {
            get { return base.Tooltip; }
        }

        public override string ToString()
        {
            return base.ToString();
        }
        #endregion
    }
}
