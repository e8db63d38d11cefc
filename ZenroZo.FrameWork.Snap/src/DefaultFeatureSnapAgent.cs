/*
 * Snaps a point onto the shapes of cached features from one feature class, and saves and restores
 * the agent's settings through a variant stream. Snap returns false at once when no feature class
 * is set. Otherwise it fills the feature cache around the point and hit-tests each cached shape in
 * cache order using the configured hit part type. On the first hit it moves the input point onto
 * the hit location. Agents compare and hash by name alone, and Load must read fields in the order
 * Save writes them.
 */
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using System;

using System.Windows.Forms;


namespace ZenroZo.FrameWork.Snap
{

    public partial class DefaultFeatureSnapAgent : IFeatureSnapAgent, ISnapAgent, ISnapAgentFeedback, IPersistVariant
    {
        /// <summary>
        /// Multicast delegate for snap subscribers; handlers are attached and detached only through
        /// AddSnapedEventHandler and RemoveSnapedEventHandler.
        /// </summary>
        private event GeometrySnapedEventHandler m_snapSubsciber;
        private void LaunchSnapEvent(SnapEventArgs args)
        {
            // Both checks are needed: invoking a delegate with no subscribers would throw, and a
            // null argument is dropped rather than passed to handlers.
            if (m_snapSubsciber != null && args != null)
            {
                m_snapSubsciber(this, args);
            }
        }
        public DefaultFeatureSnapAgent(string name)
            : this(name, null)
        {

        }
        /// <summary>
        /// The feature class's alias name becomes the agent name, so two agents over classes with
        /// the same alias compare equal; feaClass cannot be null here because AliasName is read
        /// before the chained constructor runs.
        /// </summary>
        public DefaultFeatureSnapAgent(IFeatureClass feaClass)
            : this(feaClass.AliasName, feaClass)
        {

        }
        public DefaultFeatureSnapAgent(string name, IFeatureClass feaClass)
        {
            this.m_snapAgentName = name;
            this.m_bCacheHasCreated = false;
            // Until HitPartType is set, Snap hit-tests with esriGeometryPartNone.
            this.m_hitPartType = esriGeometryHitPartType.esriGeometryPartNone;
            // New agents start switched on; the environment calls Snap only on agents whose
            // IsWorking is true.
            this.m_isSnapWorking = true;
            this.m_featureClass = feaClass;
            this.m_snapFeedbackText = "";
        }

        private IFeatureCache m_featureCache;
        /// <summary>
        /// 捕捉的要素缓冲区
        /// </summary>
        public IFeatureCache FeatureCache
        {
            get { return m_featureCache; }
        }

        /// <summary>
        /// 捕捉的图层
        /// </summary>
        private IFeatureClass m_featureClass;

        /// <summary>
        /// 捕捉的图层
        /// </summary>
        public IFeatureClass FeatureClass
        {
            get { return m_featureClass; }
            set { m_featureClass = value; }
        }

        /// <summary>
        /// 获取或设置捕捉的类型
        /// </summary>
        protected esriGeometryHitPartType m_hitPartType;

        public esriGeometryHitPartType HitPartType
        {
            get { return m_hitPartType; }
            set { m_hitPartType = value; }
        }

        private bool m_bCacheHasCreated;

        /// <summary>
        /// Replaces any existing cache with an empty one and marks it created; Snap skips the
        /// hit-test loop while m_bCacheHasCreated is false.
        /// </summary>
        private void CreateFeatureCache()
        {
            m_featureCache = new FeatureCacheClass();
            m_bCacheHasCreated = true;
        }


        #region ISnapAgent 成员
        public void AddSnapedEventHandler(GeometrySnapedEventHandler handler)
        {
            m_snapSubsciber += handler;
        }

        public void RemoveSnapedEventHandler(GeometrySnapedEventHandler handler)
        {
            m_snapSubsciber -= handler;
        }

        private string m_snapAgentName;
        /// <summary>
        /// 捕捉代理名称
        /// </summary>
        public string Name
        {
            get { return m_snapAgentName; }
        }

        private bool m_isSnapWorking;

        public bool IsWorking
        {
            get { return m_isSnapWorking; }
        }

        /// <summary>
        /// The metry argument is not read here; size is passed only to FillCache, and tolerance
        /// goes straight to HitTest as its search radius, so it must already be in map units.
        /// </summary>
        public virtual bool Snap(IGeometry metry, IPoint snapPoint, double tolerance, double size)
        {
            if (m_featureClass == null)
            {
                return false;
            }
            //填充缓冲区
            FillCache(snapPoint, size);

            //需要用到的变量
            IFeature fea = null;
            IGeometry geo = null;
            int cachecount, i;
            IPoint newpoint;
            double snapres;
            int leftIndex, rightIndex;
            bool bHitBide;

            // If no cache exists, the method falls through to false without testing anything.
            if (m_bCacheHasCreated)
            {
                cachecount = m_featureCache.Count;
                for (i = 0; i < cachecount; i++)
                {
                    fea = m_featureCache.get_Feature(i);
                    if (fea != null)
                    {
                        geo = fea.Shape;
                        newpoint = new PointClass();
                        snapres = 0;
                        leftIndex = -1;
                        bHitBide = false;
                        rightIndex = -1;
                        // HitTest writes the nearest qualifying location into newpoint; the
                        // distance and the part and segment indices it also returns are discarded.
                        if (((IHitTest)geo).HitTest(snapPoint, tolerance, m_hitPartType, newpoint, ref snapres, ref leftIndex, ref rightIndex, ref bHitBide))
                        {
                            // Only X and Y are copied onto the caller's point, and the first hit
                            // in cache order wins even if a later feature lies closer.
                            snapPoint.X = newpoint.X;
                            snapPoint.Y = newpoint.Y;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public void TurnOff()
        {
            m_isSnapWorking = false;
        }

        public void TurnOn()
        {
            m_isSnapWorking = true;
        }
        #endregion
        /// <summary>
        /// Equality uses only the agent name, compared case-sensitively, so the environment's
        /// Contains check treats two agents with the same name as the same agent.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is DefaultFeatureSnapAgent))
            {
                return false;
            }
            DefaultFeatureSnapAgent snapAgent = (DefaultFeatureSnapAgent)obj;
            return this.m_snapAgentName.Equals(snapAgent.m_snapAgentName);
        }

        public override int GetHashCode()
        {
            return this.m_snapAgentName.GetHashCode();
        }

        private string m_snapFeedbackText;


        #region ISnapAgentFeedback 成员

        public string SnapText
        {
            get { return m_snapFeedbackText; }
        }

        private void SetFeedback(string feedback)
        {
            this.m_snapFeedbackText = feedback;
        }

        #endregion

        #region IPersistVariant 成员

        public UID ID
        {
            get
            {
                UID uid = new UIDClass();
                // The UID value is the fixed class prefix followed by the agent name; for example,
                // an agent named Roads yields DefaultFeatureSnapAgentRoads.
                uid.Value = "DefaultFeatureSnapAgent" + this.m_snapAgentName;
                return uid;
            }
        }

        /// <summary>
        /// Reads must match the order and types written by Save, or the casts or Enum.Parse throw.
        /// The feature class is reopened from its stored name only when the presence flag is true;
        /// otherwise the current class is kept.
        /// </summary>
        public void Load(IVariantStream vs)
        {
            this.m_snapAgentName = (string)vs.Read();
            this.m_isSnapWorking = (bool)vs.Read();
            string hitPartType = (string)vs.Read();
            this.m_hitPartType = (esriGeometryHitPartType)Enum.Parse(this.m_hitPartType.GetType(), hitPartType);
            bool containFeatureClass = (bool)vs.Read();
            if (containFeatureClass)
            {
                IName fcname = (IName)vs.Read();
                this.m_featureClass = (IFeatureClass)fcname.Open();
            }
        }

        public void Save(IVariantStream vs)
        {
            vs.Write(this.m_snapAgentName);
            vs.Write(this.m_isSnapWorking);
            // The hit part type is stored by its enum name so Load can parse it back.
            vs.Write(this.m_hitPartType.ToString());
            if (m_featureClass != null)
            {
                vs.Write(true);
                IDataset ds = (IDataset)m_featureClass;
                // The dataset's full name object is stored instead of the feature class itself,
                // and Load reopens the class through IName.Open.
                vs.Write(ds.FullName);
            }
            else
            {
                vs.Write(false);
            }
        }

        #endregion

    }
}
