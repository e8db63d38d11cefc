/*
 * Holds an ordered list of snap agents and a tolerance, and tries the agents in turn against a
 * point. SnapPoint visits agents in insertion order, skips those that are switched off, and stops
 * at the first agent whose Snap succeeds; that agent has already moved the point. The tolerance
 * given to each agent is a fifth of SnapAgentTolerance, scaled by the map control's
 * map-to-reference scale ratio, then converted from points to map units through the active view.
 * Without a map control or an active view, those steps return their input unchanged. Setting
 * MapControl also replaces the active view used for the conversion.
 */
using System;
using System.Collections;

using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;

namespace ZenroZo.FrameWork.Snap
{

    /// <summary>
    /// 捕捉环境的默认实现
    /// </summary>
    public class DefaultSnapAgentEnvironment : ISnapAgentEnvironment
    {
        private double m_tolerance;
        private SnapToleranceUnit m_snapToleranceUnit;
        /// <summary>
        /// Untyped list of ISnapAgent; its order decides which agent gets the first chance to snap.
        /// </summary>
        private ArrayList m_snapAgentArray;
        private IActiveView m_activeView;
        private AxMapControl m_MapControl;
        public AxMapControl MapControl
        {
            get { return m_MapControl; }
            set
            {
                m_MapControl = value;
                m_activeView = value.ActiveView;
            }
        }

        /// <summary>
        /// With no active view, ConvertTolerance returns tolerances unchanged until MapControl is
        /// assigned.
        /// </summary>
        public DefaultSnapAgentEnvironment()
            : this(null)
        {
        }

        /// <summary>
        /// 初始化 DefaultSnapAgentEnvironment 类的新实例
        /// </summary>
        /// <param name="activeView">应用程序的视图</param>
        public DefaultSnapAgentEnvironment(IActiveView activeView)
        {
            m_snapAgentArray = new ArrayList();
            m_snapToleranceUnit = new SnapToleranceUnit();
            m_activeView = activeView;
        }
        /// <summary>
        /// 获取或设置捕捉环境的捕捉容差
        /// </summary>
        public double SnapAgentTolerance
        {
            get { return m_tolerance; }
            set { m_tolerance = value; }
        }

        /// <summary>
        /// 获取或设置捕捉容差的单位
        /// </summary>
        public SnapToleranceUnit SnapToleranceUnit
        {
            get { return m_snapToleranceUnit; }
            set { m_snapToleranceUnit = value; }
        }

        /// <summary>
        /// 将捕捉容差(显示单位:点)转换为地图单位下的容差,供HitTest使用
        /// </summary>
        /// <param name="tolerance">捕捉容差</param>
        /// <returns>转换后的捕捉容差</returns>
        private double ConvertTolerance(double tolerance)
        {
            double ret = tolerance;
            if (m_activeView == null)
            {
                ret = tolerance;
            }
            else
            {
                // FromPoints turns a size in points into map units at the current display scale,
                // so the same tolerance covers more map distance when the view is zoomed out.
                ret = m_activeView.ScreenDisplay.DisplayTransformation.FromPoints(tolerance);
            }
            return ret;
        }

        private double ConvertTolerance()
        {
            return ConvertTolerance(m_tolerance);
        }

        /// <summary>
        /// 向环境中添加捕捉代理
        /// </summary>
        /// <param name="agent">捕捉代理</param>
        public void AddSnapAgent(ISnapAgent agent)
        {
            if (agent == null)
            {
                return;
            }
            // Contains relies on Equals, so for DefaultFeatureSnapAgent a second agent with an
            // existing name is ignored without notice.
            if (m_snapAgentArray.Contains(agent))
            {
                return;
            }
            m_snapAgentArray.Add(agent);
        }

        /// <summary>
        /// 清空环境中包含的所有捕捉代理
        /// </summary>
        public void ClearSnapAgent()
        {
            m_snapAgentArray.Clear();
        }

        /// <summary>
        /// 获取环境中捕捉代理的数量
        /// </summary>
        public int SnapAgentCount
        {
            get { return m_snapAgentArray.Count; }
        }

        /// <summary>
        /// 获取指定索引号的捕捉代理
        /// </summary>
        /// <param name="index">捕捉代理的编号</param>
        /// <returns>捕捉代理</returns>
        public ISnapAgent GetSnapAgent(int index)
        {
            // Out-of-range indices, including the -1 the name lookups pass when nothing matches,
            // yield null instead of throwing.
            if (index >= m_snapAgentArray.Count || index < 0)
            {
                return null;
            }
            return (ISnapAgent)m_snapAgentArray[index];
        }

        /// <summary>
        /// 获取指定名称的捕捉代理
        /// </summary>
        ISnapAgent ISnapAgentEnvironment.GetSnapAgent(string name)
        {
            ISnapAgent agent = null;
            int pos = -1;
            for (int i = 0; i < m_snapAgentArray.Count; i++)
            {
                agent = (ISnapAgent)m_snapAgentArray[i];
                // This name lookup ignores case, whereas RemoveSnapAgent(string) matches
                // case-sensitively; only the first match is returned.
                if (string.Compare(agent.Name, name, true) == 0)
                {
                    pos = i;
                    break;
                }
            }
            return GetSnapAgent(pos);
        }

        /// <summary>
        /// 移除指定名称的捕捉代理
        /// </summary>
        /// <param name="name">捕捉代理的名字</param>
        public void RemoveSnapAgent(string name)
        {
            ISnapAgent agent = null;
            int pos = -1;
            for (int i = 0; i < m_snapAgentArray.Count; i++)
            {
                agent = (ISnapAgent)m_snapAgentArray[i];
                // Case-sensitive match; when no name matches, pos stays -1 and the index overload
                // returns without removing anything.
                if (agent.Name.Equals(name))
                {
                    pos = i;
                    break;
                }
            }
            RemoveSnapAgent(pos);
        }

        /// <summary>
        /// 移除指定索引的捕捉代理
        /// </summary>
        /// <param name="index">想要移除的捕捉索引</param>
        public void RemoveSnapAgent(Int32 index)
        {
            if (index < 0 || index >= m_snapAgentArray.Count)
            {
             return;
            }
            m_snapAgentArray.RemoveAt(index);
        }

        /// <summary>
        /// 根据当前环境中的捕捉代理捕捉要素
        /// </summary>
        public bool SnapPoint(IPoint point)
        {
            for (int i = 0; i < m_snapAgentArray.Count; i++)
            {
                ISnapAgent agent = (ISnapAgent)m_snapAgentArray[i];
                if (agent.IsWorking)
                {
                    // Worked example: tolerance 10, map scale 2000 and reference scale 1000 give
                    // 10/5 = 2, scaled to 4 points, then converted to map units; the cache size
                    // becomes 5 × 2 = 10. DefaultFeatureSnapAgent does not read the null geometry
                    // argument.
                    if (agent.Snap(null, point, ConvertTolerance(ConversionSize(m_tolerance / 5)), ConversionSize(5)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Scales a size by MapScale / ReferenceScale. A reference scale of 0 means none is set, so
        /// the size is returned as is, which also avoids dividing by zero.
        /// </summary>
        public double ConversionSize(double size)
        {
            if (m_MapControl!= null)
            {
                if (m_MapControl.ReferenceScale == 0) return size;
                return size * m_MapControl.MapScale / m_MapControl.ReferenceScale;
            }
            return size;
        }
    }
}
