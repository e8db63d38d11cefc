/*
 * Carries the result of a snap hit to listeners: the hit point, the geometry being snapped, the
 * feature and class hit, part and segment indices, tolerance, hit distance, part type and side.
 * SnapEventArgs sets its fields only in its constructor and exposes each one through a getter with
 * no setter.
 */
using System;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ZenroZo.FrameWork.Snap;

namespace ZenroZo.FrameWork.Snap
{
    // Class Definitions
    public class SnapEventArgs : EventArgs
    {
        private IPoint mhitPoint;
        private IGeometry mcurMetry;
        private IFeature mfeature;
        private IFeatureClass mfeatureClass;
        private int mhitPartIndex;
        private int mhitSegmentIndex;
        private double mtolerance;
        private double mhitDist;
        private esriGeometryHitPartType mhitPartType;
        private bool mRightSide;

        public IPoint hitPoint
        {
            get { return this.mhitPoint; }
        }

        public IGeometry curMetry
        {
            get { return this.mcurMetry; }
        }

        public IFeature feature
        {
            get { return this.mfeature; }
        }

        public IFeatureClass featureClass
        {
            get { return this.mfeatureClass; }
        }

        public int hitPartIndex
        {
            get { return this.mhitPartIndex; }
        }

        public int hitSegmentIndex
        {
            get { return this.mhitSegmentIndex; }
        }

        public double tolerance
        {
            get { return this.mtolerance; }
        }

        public double hitDist
        {
            get { return this.mhitDist; }
        }

        public esriGeometryHitPartType hitPartType
        {
            get { return this.mhitPartType; }
        }

        public bool RightSide
        {
            get { return this.mRightSide; }
        }

        /// <summary>
        /// Arguments are stored as given, with no checks, so null references and any index values
        /// reach listeners unchanged.
        /// </summary>
        public SnapEventArgs(IPoint hitPoint, IGeometry curMetry, IFeature feature, IFeatureClass featureClass, int hitPartIndex, int hitSegmentIndex, double tolerance, double hitDist, esriGeometryHitPartType hitPartType, bool RightSide)
        {
            this.mhitPoint = hitPoint;
            this.mcurMetry = curMetry;
            this.mfeature = feature;
            this.mfeatureClass = featureClass;
            this.mhitPartIndex = hitPartIndex;
            this.mhitSegmentIndex = hitSegmentIndex;
            this.mtolerance = tolerance;
            this.mhitDist = hitDist;
            this.mhitPartType = hitPartType;
            this.mRightSide = RightSide;
        }

    }

    public class GeometrySnapEventArgs : SnapEventArgs
    {

        /// <summary>
        /// Adds no state of its own and passes all ten arguments to the base constructor in the
        /// same order.
        /// </summary>
        public GeometrySnapEventArgs(IPoint hitPoint, IGeometry curMetry, IFeature feature, IFeatureClass featureClass, int hitPartIndex, int hitSegmentIndex, double tolerance, double hitDist, esriGeometryHitPartType hitPartType, bool RightSide)
            : base(hitPoint, curMetry, feature, featureClass, hitPartIndex, hitSegmentIndex, tolerance, hitDist, hitPartType, RightSide)
        {
        }


    }
    /// <summary>
    /// The handler takes the base SnapEventArgs, so a handler added through
    /// IFeatureSnapAgent.AddSnapedEventHandler accepts a GeometrySnapEventArgs as well and must
    /// cast to tell the two apart.
    /// </summary>
    public delegate void GeometrySnapedEventHandler(object sender, SnapEventArgs e);

}
