/*
 * Lists the regions of the BOUA layer in a grid so the user can choose which ones to count, then
 * runs the area statistics on them. Load fills one row per feature, each checked by default,
 * holding its MC value and the feature itself. The button hands the bound list, with the user's
 * checks, to SQLStatics.StaticArea.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Controls;
using DevExpress.XtraGrid.Columns;
using ESRI.ArcGIS.Carto;
using Elredex.GIS.Desktop.Utility;
using ESRI.ArcGIS.Geodatabase;
using ZenroZo.AlveZa;
using System.Runtime.InteropServices;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class StaticAreaFrm : DevExpress.XtraEditors.XtraForm
    {
        public StaticAreaFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be set before the form loads, since Load reads its map.
        /// </summary>
        private IMapControlDefault pMapControl = null;

        public IMapControlDefault MapControlDefault
        {
            get { return pMapControl; }
            set { pMapControl = value; }
        }

        private void StaticAreaFrm_Load(object sender, EventArgs e)
        {
            List<SQLStatics.StaticAreaFrmGrid> pListStaticAreaFrmGrids = new List<SQLStatics.StaticAreaFrmGrid>();
            IFeatureLayer pFeatureLayer = LayerHelper.GetFeatureLayerFromMap("BOUA",this.pMapControl.Map);
            if (pFeatureLayer != null)
            {
                SQLStatics.StaticAreaFrmGrid pStaticAreaFrmGrid = null;
                // A null filter reads every feature; the non-recycling cursor (false) gives each
                // row its own feature object, which matters because the rows keep them.
                IFeatureCursor pFeatureCursor = pFeatureLayer.FeatureClass.Search(null, false);
                IFeature pFeature = pFeatureCursor.NextFeature();
                while (pFeature != null)
                {
                    pStaticAreaFrmGrid = new SQLStatics.StaticAreaFrmGrid();
                    pStaticAreaFrmGrid.Check = true;
                    pStaticAreaFrmGrid.MC = pFeature.get_Value(pFeature.Fields.FindField("MC")).ToString();
                    pStaticAreaFrmGrid.Feature = pFeature;

                    pListStaticAreaFrmGrids.Add(pStaticAreaFrmGrid);

                    pFeature = pFeatureCursor.NextFeature();
                }

                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
            }

            // Without a BOUA layer, the grid binds to an empty list.
            gridControl1.DataSource = pListStaticAreaFrmGrids;
            this.gridControl1.RefreshDataSource();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            SQLStatics pStatics = new SQLStatics();
            pStatics.StaticArea(gridControl1.DataSource as List<SQLStatics.StaticAreaFrmGrid>, "行政区域统计", this.pMapControl);
        }
    }
}
