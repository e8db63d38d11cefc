using ESRI.ArcGIS.Controls;

namespace ZenroZo.RalveDex
{
    /// <summary>
    /// 添加地图服务: AddNewMapServerForm, which tests a service and adds it to mapservices (the table
    /// 加载地图服务 reads); subtype 1 a WMS service, 2 an ArcGIS Server map service.
    /// </summary>
    public class AddMapServerClass : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand, ESRI.ArcGIS.SystemUI.ICommandSubType
    {
        private IMapControlDefault m_pMapControl;
        private string m_ServerType = "WMS";

        public AddMapServerClass()
        {
            m_caption = "添加WMS服务";
            m_category = "ZenroZo.RalveDex";
            m_message = "添加地图服务";
            m_name = "添加WMS服务";
            m_toolTip = "添加地图服务";
        }

        public override void OnCreate(object hook)
        {
            m_pMapControl = hook as IMapControlDefault;
        }

        public override bool Enabled
        {
            get { return m_pMapControl != null; }
        }

        public override void OnClick()
        {
            AddNewMapServerForm frm = new AddNewMapServerForm(m_ServerType);
            frm.ShowDialog();
        }

        public int GetCount()
        {
            return 2;
        }

        public void SetSubType(int SubType)
        {
            m_ServerType = SubType == 2 ? "AGS" : "WMS";
            m_caption = m_name = SubType == 2 ? "添加ArcGIS服务" : "添加WMS服务";
        }
    }
}
