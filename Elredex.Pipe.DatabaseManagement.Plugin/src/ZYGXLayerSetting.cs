/*
 * Holds one layer row of the pipeline configuration, with its field-relation rows attached by
 * ZYGXFieldSettings after loading.
 */
using System.Collections.Generic;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    ///专业管线配置的图层 
    /// </summary>
    class ZYGXLayerSetting
    {

        /// <summary>
        /// Starts as an empty list, so a layer with no loaded relations yields no items rather than
        /// null.
        /// </summary>
        private List<ZYGXFieldSetting> m_FieldSettings = new List<ZYGXFieldSetting>();

        public string ID { get; set; }

        public string SOURLAYERNAME { get; set; }

        public string SOURLAYERALIASNAME { get; set; }

        public string DESLAYERNAME { get; set; }

        public string DESLAYERALIASNAME { get; set; }

        public List<ZYGXFieldSetting> FieldSettings { get { return m_FieldSettings; } set { m_FieldSettings = value; } }
    }
}
