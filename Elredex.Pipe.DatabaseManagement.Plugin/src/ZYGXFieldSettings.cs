/*
 * Loads the pipeline layer configuration from the database each time an instance is built. Every
 * row of PIPE_ZY_LAYERS becomes a ZYGXLayerSetting, and each one is then filled with its rows from
 * PIPE_ZY_FIELDSRELATION. Instance creates one shared copy on first access and reuses it
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 专业管线配置文件
    /// </summary>
    class ZYGXFieldSettings
    {
        private static ZYGXFieldSettings m_Instance = null;

        public static ZYGXFieldSettings Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new ZYGXFieldSettings();
                }
                return m_Instance;
            }
        }

        private List<ZYGXLayerSetting> m_LayerSettingList = new List<ZYGXLayerSetting>();

        /// <summary>
        /// The constructor is public and queries the database itself, so each direct construction
        /// reloads all layers and relations.
        /// </summary>
        public ZYGXFieldSettings()
        {
            GetAllFields();
        }

        private void GetAllFields()
        {
            string sqlLayers = "select * from PIPE_ZY_LAYERS";
            m_LayerSettingList = Pipe.BaseBusiness.OracleHelper.GetList<ZYGXLayerSetting>(sqlLayers,ZenroZo.Utility.DbUtil.GetInstance.ConnectionString );     
            foreach (ZYGXLayerSetting layer in m_LayerSettingList)
            {
                // Quotes in the ID are doubled so it stays one string literal, and a null ID
                // becomes an empty string; one query runs per layer.
                string sql = "select * from PIPE_ZY_FIELDSRELATION WHERE LAYERID='" + (layer.ID ?? "").Replace("'", "''") + "'";
                layer.FieldSettings = Pipe.BaseBusiness.OracleHelper.GetList<ZYGXFieldSetting>(sql, ZenroZo.Utility.DbUtil.GetInstance.ConnectionString);
            }
        }

        public List<ZYGXLayerSetting> LayerSettingList
        {
            get { return m_LayerSettingList; }
            set { m_LayerSettingList = value; }
        }
    }
}
