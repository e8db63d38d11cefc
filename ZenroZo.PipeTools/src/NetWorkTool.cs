/*
 * A WinForms user control that lets the user place flag and barrier points on an ArcGIS map by
 * clicking, runs network analyses on them through m_NetWorkAnalyse, and draws each result as a map
 * graphic. The Flag and Barrier buttons set m_PointType, and the mouse-down handler then adds each
 * accepted click to StopPoints or BarrierPoints. A click is accepted only if SeachLayer finds a
 * current feature near it in a visible layer of the dataset chosen in comboBoxEdit1; that layer's
 * name is kept for the blow-out search. Graphics are named "Flag", "Barrier" or "Result", and
 * CleanElement removes them by that name. The expected order is: choose a dataset, place flags and
 * any barriers, then solve.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZenroZo.FrameWork;

namespace ZenroZo.PipeTools
{
	/// <summary>
	/// Ωª“◊≈‰Œ¿¿‡
	/// </summary>
	public partial class NetWorkTool : UserControl
	{
		/// <summary>
		/// Holds the flag and barrier multipoints and the solve methods; every handler uses it
		/// without a null check, so it must be set before any button or click is handled.
		/// </summary>
		private NetWorkAnalyse m_NetWorkAnalyse;

		/// <summary>
		/// Set by SeachLayer on a successful click to the upper-cased browse name with SdeSeverPre
		/// removed; the blow-out handler derives a point class name from it, so at least one click
		/// must have been accepted first.
		/// </summary>
		private string m_CurrentLayerFullName;

		/// <summary>
		/// Only builds the UI; InitializeComponent also attaches every button and combo handler.
		/// </summary>
		public NetWorkTool()
		{
			InitializeComponent();
		}

		#region -- internal

		/// <summary>
		/// Chooses what a left click records; with Null every click is ignored, and the two
		/// Junction values are accepted but the click handler does nothing for them.
		/// </summary>
		enum PointType
		{
			Null = 0,
			Junction_Flag = 1,
			Edge_Flag = 2,
			Junction_Barrier = 3,
			Edge_Barrier = 4,
		};

		/// <summary>
		/// Stays set after a click, so each further click adds another point of the same kind until
		/// another button changes it.
		/// </summary>
		private PointType m_PointType = PointType.Null;

		private ESRI.ArcGIS.Controls.IMapControlEvents2_Event m_MapEvents;
		/// <summary>
		/// Handles a map mouse-down by adding a flag or barrier at the clicked location. It acts
		/// only when a point type is armed, no map tool is active and the left button (1) was
		/// pressed. The pixel position is converted to map coordinates, checked with SeachLayer,
		/// then appended to the matching multipoint and drawn.
		/// </summary>
		private void m_MapEvents_OnMouseDown(int button, int shift, int x, int y, double mapX, double mapY)
		{
			if (m_PointType != PointType.Null)
			{
				// The Flag and Barrier buttons clear CurrentTool; if the user picks another map
				// tool afterwards, clicks go to that tool and no point is added.
				if (m_AxMapControl.CurrentTool == null && button == 1)
				{
					try
					{
						ESRI.ArcGIS.Geometry.IPoint pPoint = m_AxMapControl.ActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(x, y);
						// Also replaces the selection in the layers it examines and updates
						// m_CurrentLayerFullName.
						bool isok = SeachLayer(pPoint);//»Áπ˚◊ÛΩ«µƒœﬂ”––ß
						if (isok == true)
						{
							// Passing Type.Missing as both the before and after arguments of
							// AddPoint appends the point at the end of the multipoint.
							object nothings = Type.Missing;

							ESRI.ArcGIS.Carto.IElement pElement = null;
							ESRI.ArcGIS.Display.IRgbColor pColor = new ESRI.ArcGIS.Display.RgbColorClass();

							ESRI.ArcGIS.Geometry.IPoint myPoint = new ESRI.ArcGIS.Geometry.PointClass();

							switch (m_PointType)
							{
								case PointType.Junction_Flag:
									break;
								case PointType.Edge_Flag:
									// Created lazily, so after CleanFlag sets StopPoints to null
									// the next flag starts a new set.
									if (m_NetWorkAnalyse.StopPoints == null)
										m_NetWorkAnalyse.StopPoints = new ESRI.ArcGIS.Geometry.MultipointClass();
									myPoint = this.m_AxMapControl.ActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(x, y);
									m_NetWorkAnalyse.StopPoints.AddPoint(myPoint, ref nothings, ref nothings);
									pColor.Blue = 0;
									pColor.Green = 255;
									pColor.Red = 0;
									pElement = Global.AddPointElement(myPoint, "", 120, pColor);
									ESRI.ArcGIS.Carto.IElementProperties pElementProperties = pElement as ESRI.ArcGIS.Carto.IElementProperties;
									// The name is what CleanElement("Flag") matches, so it must
									// stay in step with the clean buttons.
									pElementProperties.Name = "Flag";
									(this.m_AxMapControl.Map as ESRI.ArcGIS.Carto.IGraphicsContainer).AddElement(pElement, 0);
									this.m_AxMapControl.ActiveView.Refresh();
									break;
								case PointType.Junction_Barrier:
									break;
								case PointType.Edge_Barrier:
									// Same lazy creation as for flags, reset by CleanBarrier and
									// BlowClean.
									if (m_NetWorkAnalyse.BarrierPoints == null)
										m_NetWorkAnalyse.BarrierPoints = new ESRI.ArcGIS.Geometry.MultipointClass();
									myPoint = this.m_AxMapControl.ActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(x, y);
									m_NetWorkAnalyse.BarrierPoints.AddPoint(myPoint, ref nothings, ref nothings);
									pColor.Blue = 255;
									pColor.Green = 0;
									pColor.Red = 0;
									pElement = Global.AddPointElement(myPoint, "", 60, pColor);
									ESRI.ArcGIS.Carto.IElementProperties pElementProperties2 = pElement as ESRI.ArcGIS.Carto.IElementProperties;
									pElementProperties2.Name = "Barrier";
									(this.m_AxMapControl.Map as ESRI.ArcGIS.Carto.IGraphicsContainer).AddElement(pElement, 0);

									this.m_AxMapControl.ActiveView.Refresh();
									break;
								default:
									break;
							}
						}
					}
					catch (Exception ex)
					{
						// A failure shows its message and drops this click; any point already
						// appended before the failure stays in the multipoint.
						DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Opens the feature dataset named by the selected item's memoStr from the SDE workspace,
		/// opens its network, then copies the index to the blow-out tab's combo. Only comboBoxEdit1
		/// is read by isExitst and the blow-out handler, which is why the two combos are kept at
		/// the same index.
		/// </summary>
		private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
		{
            ComStructEnumLib.comboItem item = comboBoxEdit1.SelectedItem as ComStructEnumLib.comboItem;

            ESRI.ArcGIS.Geodatabase.IFeatureDataset featureDataset = Global.SdeFeatureWorkspace.OpenFeatureDataset(item.memoStr);
															   
			m_NetWorkAnalyse.OpenFeatureDatasetNetwork(featureDataset);

			this.comboBoxEdit2.SelectedIndex = this.comboBoxEdit1.SelectedIndex;
		}

		private void comboBoxEdit2_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.comboBoxEdit1.SelectedIndex = this.comboBoxEdit2.SelectedIndex;
		}

		#region ¬∑æ∂∑÷Œˆ

		/// <summary>
		/// ÃÌº” Ù–‘∫ÕÕº∆¨∆Òœ‘ æ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void simpleButton_Flag_Click(object sender, EventArgs e)
		{
			// Clearing CurrentTool lets the mouse-down handler's CurrentTool == null test pass.
			this.m_PointType = PointType.Edge_Flag;
			this.m_AxMapControl.CurrentTool = null;
		}

		private void simpleButton_Barrier_Click(object sender, EventArgs e)
		{
			this.m_PointType = PointType.Edge_Barrier;
			this.m_AxMapControl.CurrentTool = null;
		}

		/// <summary>
		/// Shortest path: requires at least one flag (StopPoints not null), while barriers are
		/// optional. The three solve buttons differ only in the analysis method called and the
		/// number passed to AddLineElement (25, 10, 35).
		/// </summary>
		private void simpleButton_FindPath_Click(object sender, EventArgs e)
		{
			if (m_NetWorkAnalyse.StopPoints == null) return;

			// Removing the old "Result" first means only the latest analysis is shown.
			this.CleanElement("Result");

			// Each solve button calls SolvePath with the "Weight" name, then its own method, and
			// only then reads PathPolyLine; keep that sequence when adding another analysis.
			m_NetWorkAnalyse.SolvePath("Weight");
			m_NetWorkAnalyse.FindPath();

			ESRI.ArcGIS.Geometry.IPolyline pPolyLine = m_NetWorkAnalyse.PathPolyLine();

			ESRI.ArcGIS.Display.IRgbColor pColor = new ESRI.ArcGIS.Display.RgbColorClass();
			pColor.Blue = 0;
			pColor.Green = 0;
			pColor.Red = 255;
			ESRI.ArcGIS.Carto.IElement pElement = Global.AddLineElement(pPolyLine, "", ESRI.ArcGIS.Display.esriSimpleLineStyle.esriSLSSolid, 25, pColor);
			ESRI.ArcGIS.Carto.IElementProperties pElementProperties = pElement as ESRI.ArcGIS.Carto.IElementProperties;
			pElementProperties.Name = "Result";
			(this.m_AxMapControl.Map as ESRI.ArcGIS.Carto.IGraphicsContainer).AddElement(pElement, 0);

			this.m_AxMapControl.ActiveView.Refresh();
		}

		/// <summary>
		/// Connectivity analysis, the same steps as FindPath, but any exception is discarded, so a
		/// failed solve leaves the view with the old result removed and nothing drawn. The blow-out
		/// handler also calls this directly with null arguments.
		/// </summary>
		private void simpleButton_Connect_Click(object sender, EventArgs e)
		{
			try
			{
				if (m_NetWorkAnalyse.StopPoints == null) return;

				this.CleanElement("Result");

				m_NetWorkAnalyse.SolvePath("Weight");
				m_NetWorkAnalyse.ConnectPath();

				ESRI.ArcGIS.Geometry.IPolyline pPolyLine = m_NetWorkAnalyse.PathPolyLine();

				ESRI.ArcGIS.Display.IRgbColor pColor = new ESRI.ArcGIS.Display.RgbColorClass();
				pColor.Blue = 0;
				pColor.Green = 0;
				pColor.Red = 255;
				ESRI.ArcGIS.Carto.IElement pElement = Global.AddLineElement(pPolyLine, "", ESRI.ArcGIS.Display.esriSimpleLineStyle.esriSLSSolid, 10, pColor);
				ESRI.ArcGIS.Carto.IElementProperties pElementProperties = pElement as ESRI.ArcGIS.Carto.IElementProperties;
				pElementProperties.Name = "Result";
				(this.m_AxMapControl.Map as ESRI.ArcGIS.Carto.IGraphicsContainer).AddElement(pElement, 0);

				this.m_AxMapControl.ActiveView.Refresh();
			}
			catch { }
		}

		/// <summary>
		/// Non-connectivity analysis with the same steps as FindPath.
		/// </summary>
		private void simpleButton_NoConnect_Click(object sender, EventArgs e)
		{
			if (m_NetWorkAnalyse.StopPoints == null) return;

			this.CleanElement("Result");

			m_NetWorkAnalyse.SolvePath("Weight");
			m_NetWorkAnalyse.NoConnectPath();

			ESRI.ArcGIS.Geometry.IPolyline pPolyLine = m_NetWorkAnalyse.PathPolyLine();

			ESRI.ArcGIS.Display.IRgbColor pColor = new ESRI.ArcGIS.Display.RgbColorClass();
			pColor.Blue = 0;
			pColor.Green = 0;
			pColor.Red = 255;
			ESRI.ArcGIS.Carto.IElement pElement = Global.AddLineElement(pPolyLine, "", ESRI.ArcGIS.Display.esriSimpleLineStyle.esriSLSSolid, 35, pColor);
			ESRI.ArcGIS.Carto.IElementProperties pElementProperties = pElement as ESRI.ArcGIS.Carto.IElementProperties;
			pElementProperties.Name = "Result";
			(this.m_AxMapControl.Map as ESRI.ArcGIS.Carto.IGraphicsContainer).AddElement(pElement, 0);

			this.m_AxMapControl.ActiveView.Refresh();
		}

		/// <summary>
		/// Setting StopPoints to null makes the three solve buttons return early until a new flag
		/// is placed; the result graphic and m_PointType are left as they are.
		/// </summary>
		private void simpleButton_CleanFlag_Click(object sender, EventArgs e)
		{
			this.CleanElement("Flag");
			m_NetWorkAnalyse.StopPoints = null;
		}

		/// <summary>
		/// Setting BarrierPoints to null means later solves run with no barriers until new ones are
		/// placed.
		/// </summary>
		private void simpleButton_CleanBarrier_Click(object sender, EventArgs e)
		{
			this.CleanElement("Barrier");
			m_NetWorkAnalyse.BarrierPoints = null;
		}

		/// <summary>
		/// Wired to simpleButton_CleaResult; it removes only the graphic, and the stored flags and
		/// barriers remain.
		/// </summary>
		private void simpleButton_Clean_Click(object sender, EventArgs e)
		{
			this.CleanElement("Result");
		}
		#endregion

		#region ¡˜∑œ÷Œà¿

		/// <summary>
		/// Like the Flag button, but it first drops all existing flags, so the incident location is
		/// picked fresh.
		/// </summary>
		private void simpleButton_BlowFlag_Click(object sender, EventArgs e)
		{
			this.CleanElement("Flag");
			m_NetWorkAnalyse.StopPoints = null;
			this.m_PointType = PointType.Edge_Flag;
			this.m_AxMapControl.CurrentTool = null;
		}

		/// <summary>
		/// Replaces BarrierPoints with every current feature, in the point class matching the
		/// clicked line layer, whose subsid matches the selected item. Each feature is stored in
		/// m_ListFeature and drawn as a "Barrier" marker, and then connectivity analysis runs.
		/// Every exception is discarded.
		/// </summary>
		private void simpleButton_BlowOut_Click(object sender, EventArgs e)
		{
            try
            {
                this.m_NetWorkAnalyse.m_ListFeature = new List<ESRI.ArcGIS.Geodatabase.IFeature>();

                ComStructEnumLib.comboItem item = comboBoxEdit1.SelectedItem as ComStructEnumLib.comboItem;

                ESRI.ArcGIS.Display.IRgbColor pColor = new ESRI.ArcGIS.Display.RgbColorClass();
                pColor.Blue = 255;
                pColor.Green = 0;
                pColor.Red = 0;

                object nothings = Type.Missing;
                // Manually placed barriers are replaced here, but their "Barrier" graphics are not
                // removed.
                m_NetWorkAnalyse.BarrierPoints = null;
                m_NetWorkAnalyse.BarrierPoints = new ESRI.ArcGIS.Geometry.MultipointClass();
                ESRI.ArcGIS.Geodatabase.IFeatureCursor pFutureCusor;
                ESRI.ArcGIS.Geodatabase.IFeature pFuture;

                ESRI.ArcGIS.Geodatabase.ISpatialFilter pSpatFilter = new ESRI.ArcGIS.Geodatabase.SpatialFilterClass();
                pSpatFilter.SpatialRel = ESRI.ArcGIS.Geodatabase.esriSpatialRelEnum.esriSpatialRelIntersects;

                // Single quotes in msgStr are doubled for SQL, e.g. O'B becomes 'O''B' followed by
                // the fixed suffix; the end-time value is the same one SeachLayer filters on.
                pSpatFilter.WhereClause = string.Concat(ComStructEnumLib.ComClass.p_endtime, "='99999999999999' and subsid='", item.msgStr.Replace("'", "''"), "阀门井'");

                ESRI.ArcGIS.Carto.IFeatureLayer pFeatureLayer = new ESRI.ArcGIS.Carto.FeatureLayerClass();

                // The point class name is the clicked line layer name with LineLayerLag replaced
                // by PointLayerLag.
                pFeatureLayer.FeatureClass = Global.SdeFeatureWorkspace.OpenFeatureClass(m_CurrentLayerFullName.Replace(ComStructEnumLib.ComClass.LineLayerLag, ComStructEnumLib.ComClass.PointLayerLag));

                m_NetWorkAnalyse.m_ID = pFeatureLayer.FeatureClass.FeatureClassID;

                // A non-recycling cursor returns a distinct feature object on each call, which is
                // required because the features are kept in m_ListFeature.
                pFutureCusor = pFeatureLayer.Search(pSpatFilter, false);

                pFuture = pFutureCusor.NextFeature();

                while (pFuture != null)
                {
                    m_NetWorkAnalyse.m_ListFeature.Add(pFuture);

                    // Assumes the point class holds point geometry.
                    ESRI.ArcGIS.Geometry.IPoint pPoint = pFuture.Shape as ESRI.ArcGIS.Geometry.IPoint;

                    m_NetWorkAnalyse.BarrierPoints.AddPoint(pPoint, ref nothings, ref nothings);

                    // The next feature is fetched before drawing; pPoint still refers to the
                    // current feature's shape.
                    pFuture = pFutureCusor.NextFeature();

                    ESRI.ArcGIS.Carto.IElement pElement = Global.AddPointElement(pPoint, "", 7, pColor);
                    ESRI.ArcGIS.Carto.IElementProperties pElementProperties = pElement as ESRI.ArcGIS.Carto.IElementProperties;
                    pElementProperties.Name = "Barrier";
                    (this.m_AxMapControl.Map as ESRI.ArcGIS.Carto.IGraphicsContainer).AddElement(pElement, 0);
                }

                // Releases the cursor explicitly once the loop has read every row.
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFutureCusor);

                // Returns without a solve if no flag was picked, leaving only the barrier markers
                // drawn.
                simpleButton_Connect_Click(null, null);
            }
            catch { }
		}

		/// <summary>
		/// Removes all three graphic groups and both point sets; m_PointType is unchanged, so
		/// clicks still add points.
		/// </summary>
		private void simpleButton_BlowClean_Click(object sender, EventArgs e)
		{
			this.CleanElement("Flag");
			this.CleanElement("Barrier");
			this.CleanElement("Result");

			m_NetWorkAnalyse.BarrierPoints = null;
			m_NetWorkAnalyse.StopPoints = null;
		}
		#endregion

		/// <summary>
		/// CleanElement
		/// </summary>
		/// <param name="elementname"></param>
		private void CleanElement(string elementname)
		{
			// Reset must come before Next so the walk starts at the first element.
			ESRI.ArcGIS.Carto.IGraphicsContainer GraphicsContainer = this.m_AxMapControl.ActiveView as ESRI.ArcGIS.Carto.IGraphicsContainer;
			GraphicsContainer.Reset();

			ESRI.ArcGIS.Carto.IElement pElement = GraphicsContainer.Next();

			// Matching elements are collected during the walk and deleted after it. Every element
			// named elementname is removed, and the view is refreshed once at the end.
			List<ESRI.ArcGIS.Carto.IElement> toDelete = new List<ESRI.ArcGIS.Carto.IElement>();
			while (pElement != null)
			{
				ESRI.ArcGIS.Carto.IElementProperties pElementProperties = pElement as ESRI.ArcGIS.Carto.IElementProperties;
				if (pElementProperties.Name == elementname)
				{
					// Deleting inside the loop would change the container while Next is walking
					// it, which is why deletion is deferred.
					toDelete.Add(pElement);
				}
				pElement = GraphicsContainer.Next();
			}
			foreach (ESRI.ArcGIS.Carto.IElement pDelElement in toDelete)
			{
				GraphicsContainer.DeleteElement(pDelElement);
			}
			this.m_AxMapControl.ActiveView.Refresh();
		}

		/// <summary>
		/// Hit test for a click. The point is buffered by 3.0 map units, so a click at (100, 200)
		/// searches a disc of radius 3 around it. Each feature layer given by get_Layers
		/// (recursive) that is visible and belongs to the selected dataset gets a new one-feature
		/// selection. The first layer with a hit has its name recorded and returns true.
		/// </summary>
		private bool SeachLayer(ESRI.ArcGIS.Geometry.IPoint pPoint)
		{
			ESRI.ArcGIS.Geometry.ITopologicalOperator pTopology = pPoint as ESRI.ArcGIS.Geometry.ITopologicalOperator;

			ESRI.ArcGIS.Carto.IFeatureSelection pFeatureSelection;
			ESRI.ArcGIS.Geodatabase.ISelectionSet pSelectionSet;
			ESRI.ArcGIS.Geodatabase.ISpatialFilter pSpatFilter = new ESRI.ArcGIS.Geodatabase.SpatialFilterClass();

			string layerfullname = "";

			pSpatFilter.Geometry = pTopology.Buffer(3.0); ;
			// Must match the geometry field name of the searched classes.
			pSpatFilter.GeometryField = "shape";
			pSpatFilter.SpatialRel = ESRI.ArcGIS.Geodatabase.esriSpatialRelEnum.esriSpatialRelIntersects;
			pSpatFilter.WhereClause = string.Concat(ComStructEnumLib.ComClass.p_endtime, "='99999999999999'");
			pSpatFilter.SearchOrder = ESRI.ArcGIS.Geodatabase.esriSearchOrder.esriSearchOrderSpatial;


			ESRI.ArcGIS.esriSystem.UID pUID = new ESRI.ArcGIS.esriSystem.UIDClass();
			pUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}"; //◊¢“‚” ∫≈±‰¡ø≥§∂»
			ESRI.ArcGIS.Carto.IEnumLayer pEnumLayer = this.m_AxMapControl.Map.get_Layers(pUID, true);
			ESRI.ArcGIS.Carto.IMapLayers pLayers = this.m_AxMapControl.Map as ESRI.ArcGIS.Carto.IMapLayers;
			pEnumLayer.Reset();
			ESRI.ArcGIS.Geodatabase.IFeatureClass pFeatureClass;
			ESRI.ArcGIS.Carto.IFeatureLayer pLayer = (ESRI.ArcGIS.Carto.IFeatureLayer)pEnumLayer.Next();
			ESRI.ArcGIS.Geodatabase.IDataset pDataSet;

			while (pLayer != null)
			{
				pFeatureClass = pLayer.FeatureClass;
				pDataSet = pLayer as ESRI.ArcGIS.Geodatabase.IDataset;
				// ToUpper runs before Replace, so SdeSeverPre only matches if it is upper case;
				// this name form is what isExitst and the blow-out handler use.
				layerfullname = pDataSet.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
				if (pLayers.IsLayerVisible(pLayer) && isExitst(layerfullname))		//»Áπ˚Õº≤„ «º‰µ˛÷Æ…œ
				{
					pFeatureSelection = pLayer as ESRI.ArcGIS.Carto.IFeatureSelection;
					// esriSelectionResultNew replaces the layer's selection, and true selects at
					// most one feature, so Count is 0 or 1.
					pFeatureSelection.SelectFeatures(pSpatFilter,
						ESRI.ArcGIS.Carto.esriSelectionResultEnum.esriSelectionResultNew,
						true);
					pSelectionSet = pFeatureSelection.SelectionSet;
					// Layers later in the enumeration are not examined and keep their earlier
					// selection.
					if (pSelectionSet.Count > 0)
					{
						m_CurrentLayerFullName = layerfullname;
						return true;
					}
				}

				pLayer = (ESRI.ArcGIS.Carto.IFeatureLayer)pEnumLayer.Next();
			}

			// On a miss nothing is recorded, and m_CurrentLayerFullName keeps its previous value.
			return false;
		}
		//≈–∂œÕº≤„Œ¿”⁄µ±«∞—°‘Ò«¯”Úƒ⁄
		private bool isExitst(string LayerFullName)
		{
            // A layer counts as part of the chosen dataset only when its DATASETID custom info
            // equals the selected item's keyStr; with no selection every layer is rejected.
            ComStructEnumLib.comboItem item = comboBoxEdit1.SelectedItem as ComStructEnumLib.comboItem;

            if (item != null)
            {
                string layerDataID = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerFullName, "DATASETID");
                if (item.keyStr == layerDataID)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
		}


        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_FindPath;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_BlowOut;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Barrier;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Flag;
        private DevExpress.XtraEditors.SimpleButton simpleButton_CleaResult;
        private DevExpress.XtraEditors.SimpleButton simpleButton_NoConnect;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Connect;
        private DevExpress.XtraEditors.SimpleButton simpleButton_FindPath;
        private DevExpress.XtraEditors.SimpleButton simpleButton_CleanBarrier;
        private DevExpress.XtraEditors.SimpleButton simpleButton_CleanFlag;
        /// <summary>
        /// The text editor is disabled, so only list items can be chosen; comboBoxEdit2 has no such
        /// setting.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit textEdit_ExpNo;
        private DevExpress.XtraEditors.SimpleButton simpleButton_BlowFlag;
        private DevExpress.XtraEditors.SimpleButton simpleButton_BlowClean;
        private DevExpress.XtraEditors.SimpleButton simpleButton_BlowOut;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit2;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two left-headed tabs: the path-analysis page starts selected, and the blow-out
        /// page starts hidden through PageVisible = false.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage_FindPath = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton_CleanBarrier = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_CleanFlag = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButton_NoConnect = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Connect = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_FindPath = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Barrier = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_CleaResult = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Flag = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage_BlowOut = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButton_BlowClean = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_BlowOut = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_BlowFlag = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_ExpNo = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage_FindPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            this.xtraTabPage_BlowOut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ExpNo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage_FindPath;
            this.xtraTabControl1.Size = new System.Drawing.Size(178, 316);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage_FindPath,
            this.xtraTabPage_BlowOut});
            this.xtraTabControl1.Text = "xtraTabControl1";
            // 
            // xtraTabPage_FindPath
            // 
            this.xtraTabPage_FindPath.Controls.Add(this.labelControl2);
            this.xtraTabPage_FindPath.Controls.Add(this.simpleButton_CleanBarrier);
            this.xtraTabPage_FindPath.Controls.Add(this.simpleButton_CleanFlag);
            this.xtraTabPage_FindPath.Controls.Add(this.comboBoxEdit1);
            this.xtraTabPage_FindPath.Controls.Add(this.simpleButton_NoConnect);
            this.xtraTabPage_FindPath.Controls.Add(this.simpleButton_Connect);
            this.xtraTabPage_FindPath.Controls.Add(this.simpleButton_FindPath);
            this.xtraTabPage_FindPath.Controls.Add(this.simpleButton_Barrier);
            this.xtraTabPage_FindPath.Controls.Add(this.simpleButton_CleaResult);
            this.xtraTabPage_FindPath.Controls.Add(this.simpleButton_Flag);
            this.xtraTabPage_FindPath.Name = "xtraTabPage_FindPath";
            this.xtraTabPage_FindPath.Size = new System.Drawing.Size(146, 307);
            this.xtraTabPage_FindPath.Text = "路径分析";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(24, 6);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(36, 14);
            this.labelControl2.TabIndex = 8;
            this.labelControl2.Text = "类别：";
            // 
            // simpleButton_CleanBarrier
            // 
            this.simpleButton_CleanBarrier.Location = new System.Drawing.Point(25, 242);
            this.simpleButton_CleanBarrier.Name = "simpleButton_CleanBarrier";
            this.simpleButton_CleanBarrier.Size = new System.Drawing.Size(99, 25);
            this.simpleButton_CleanBarrier.TabIndex = 6;
            this.simpleButton_CleanBarrier.Text = "清除设施障碍";
            this.simpleButton_CleanBarrier.Click += new System.EventHandler(this.simpleButton_CleanBarrier_Click);
            // 
            // simpleButton_CleanFlag
            // 
            this.simpleButton_CleanFlag.Location = new System.Drawing.Point(25, 211);
            this.simpleButton_CleanFlag.Name = "simpleButton_CleanFlag";
            this.simpleButton_CleanFlag.Size = new System.Drawing.Size(99, 25);
            this.simpleButton_CleanFlag.TabIndex = 5;
            this.simpleButton_CleanFlag.Text = "清除标旗";
            this.simpleButton_CleanFlag.Click += new System.EventHandler(this.simpleButton_CleanFlag_Click);
            // 
            // comboBoxEdit1
            // 
            this.comboBoxEdit1.Location = new System.Drawing.Point(24, 25);
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit1.Size = new System.Drawing.Size(100, 21);
            this.comboBoxEdit1.TabIndex = 7;
            this.comboBoxEdit1.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit1_SelectedIndexChanged);
            // 
            // simpleButton_NoConnect
            // 
            this.simpleButton_NoConnect.Location = new System.Drawing.Point(25, 180);
            this.simpleButton_NoConnect.Name = "simpleButton_NoConnect";
            this.simpleButton_NoConnect.Size = new System.Drawing.Size(99, 25);
            this.simpleButton_NoConnect.TabIndex = 4;
            this.simpleButton_NoConnect.Text = "网络非连通分析";
            this.simpleButton_NoConnect.Click += new System.EventHandler(this.simpleButton_NoConnect_Click);
            // 
            // simpleButton_Connect
            // 
            this.simpleButton_Connect.Location = new System.Drawing.Point(25, 149);
            this.simpleButton_Connect.Name = "simpleButton_Connect";
            this.simpleButton_Connect.Size = new System.Drawing.Size(99, 25);
            this.simpleButton_Connect.TabIndex = 3;
            this.simpleButton_Connect.Text = "网络连通分析";
            this.simpleButton_Connect.Click += new System.EventHandler(this.simpleButton_Connect_Click);
            // 
            // simpleButton_FindPath
            // 
            this.simpleButton_FindPath.Location = new System.Drawing.Point(25, 118);
            this.simpleButton_FindPath.Name = "simpleButton_FindPath";
            this.simpleButton_FindPath.Size = new System.Drawing.Size(99, 25);
            this.simpleButton_FindPath.TabIndex = 2;
            this.simpleButton_FindPath.Text = "最短路径分析";
            this.simpleButton_FindPath.Click += new System.EventHandler(this.simpleButton_FindPath_Click);
            // 
            // simpleButton_Barrier
            // 
            this.simpleButton_Barrier.Location = new System.Drawing.Point(41, 89);
            this.simpleButton_Barrier.Name = "simpleButton_Barrier";
            this.simpleButton_Barrier.Size = new System.Drawing.Size(66, 23);
            this.simpleButton_Barrier.TabIndex = 1;
            this.simpleButton_Barrier.Text = "设施障碍";
            this.simpleButton_Barrier.Click += new System.EventHandler(this.simpleButton_Barrier_Click);
            // 
            // simpleButton_CleaResult
            // 
            this.simpleButton_CleaResult.Location = new System.Drawing.Point(25, 273);
            this.simpleButton_CleaResult.Name = "simpleButton_CleaResult";
            this.simpleButton_CleaResult.Size = new System.Drawing.Size(99, 25);
            this.simpleButton_CleaResult.TabIndex = 0;
            this.simpleButton_CleaResult.Text = "清除分析结果";
            this.simpleButton_CleaResult.Click += new System.EventHandler(this.simpleButton_Clean_Click);
            // 
            // simpleButton_Flag
            // 
            this.simpleButton_Flag.Location = new System.Drawing.Point(41, 58);
            this.simpleButton_Flag.Name = "simpleButton_Flag";
            this.simpleButton_Flag.Size = new System.Drawing.Size(66, 25);
            this.simpleButton_Flag.TabIndex = 0;
            this.simpleButton_Flag.Text = "标旗";
            this.simpleButton_Flag.Click += new System.EventHandler(this.simpleButton_Flag_Click);
            // 
            // xtraTabPage_BlowOut
            // 
            this.xtraTabPage_BlowOut.Controls.Add(this.labelControl3);
            this.xtraTabPage_BlowOut.Controls.Add(this.comboBoxEdit2);
            this.xtraTabPage_BlowOut.Controls.Add(this.simpleButton_BlowClean);
            this.xtraTabPage_BlowOut.Controls.Add(this.simpleButton_BlowOut);
            this.xtraTabPage_BlowOut.Controls.Add(this.simpleButton_BlowFlag);
            this.xtraTabPage_BlowOut.Controls.Add(this.labelControl1);
            this.xtraTabPage_BlowOut.Controls.Add(this.textEdit_ExpNo);
            this.xtraTabPage_BlowOut.Name = "xtraTabPage_BlowOut";
            this.xtraTabPage_BlowOut.PageVisible = false;
            this.xtraTabPage_BlowOut.Size = new System.Drawing.Size(167, 298);
            this.xtraTabPage_BlowOut.Text = "爆管分析";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(24, 6);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(36, 14);
            this.labelControl3.TabIndex = 10;
            this.labelControl3.Text = "类别：";
            // 
            // comboBoxEdit2
            // 
            this.comboBoxEdit2.Location = new System.Drawing.Point(24, 25);
            this.comboBoxEdit2.Name = "comboBoxEdit2";
            this.comboBoxEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit2.Size = new System.Drawing.Size(100, 21);
            this.comboBoxEdit2.TabIndex = 9;
            this.comboBoxEdit2.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit2_SelectedIndexChanged);
            // 
            // simpleButton_BlowClean
            // 
            this.simpleButton_BlowClean.Location = new System.Drawing.Point(49, 300);
            this.simpleButton_BlowClean.Name = "simpleButton_BlowClean";
            this.simpleButton_BlowClean.Size = new System.Drawing.Size(63, 23);
            this.simpleButton_BlowClean.TabIndex = 4;
            this.simpleButton_BlowClean.Text = "清除结果";
            this.simpleButton_BlowClean.Click += new System.EventHandler(this.simpleButton_BlowClean_Click);
            // 
            // simpleButton_BlowOut
            // 
            this.simpleButton_BlowOut.Location = new System.Drawing.Point(49, 255);
            this.simpleButton_BlowOut.Name = "simpleButton_BlowOut";
            this.simpleButton_BlowOut.Size = new System.Drawing.Size(63, 23);
            this.simpleButton_BlowOut.TabIndex = 3;
            this.simpleButton_BlowOut.Text = "分析";
            this.simpleButton_BlowOut.Click += new System.EventHandler(this.simpleButton_BlowOut_Click);
            // 
            // simpleButton_BlowFlag
            // 
            this.simpleButton_BlowFlag.Location = new System.Drawing.Point(127, 75);
            this.simpleButton_BlowFlag.Name = "simpleButton_BlowFlag";
            this.simpleButton_BlowFlag.Size = new System.Drawing.Size(37, 23);
            this.simpleButton_BlowFlag.TabIndex = 2;
            this.simpleButton_BlowFlag.Text = "拾取";
            this.simpleButton_BlowFlag.Click += new System.EventHandler(this.simpleButton_BlowFlag_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(24, 57);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 14);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "事故点物探点号";
            // 
            // textEdit_ExpNo
            // 
            this.textEdit_ExpNo.Location = new System.Drawing.Point(24, 77);
            this.textEdit_ExpNo.Name = "textEdit_ExpNo";
            this.textEdit_ExpNo.Size = new System.Drawing.Size(100, 21);
            this.textEdit_ExpNo.TabIndex = 0;
            // 
            // NetWorkTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "NetWorkTool";
            this.Size = new System.Drawing.Size(178, 316);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage_FindPath.ResumeLayout(false);
            this.xtraTabPage_FindPath.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            this.xtraTabPage_BlowOut.ResumeLayout(false);
            this.xtraTabPage_BlowOut.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ExpNo.Properties)).EndInit();
            this.ResumeLayout(false);

        }
	}
}
