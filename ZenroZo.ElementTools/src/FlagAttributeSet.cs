using ESRI.ArcGIS.Controls;

namespace ZenroZo.ElementTools
{
    /// <summary>
    /// 扯旗标注设置：the line fields (pipe_laberfield defaults of Type '线') a flag label shows, saved as the
    /// user's rows of Type '扯旗', which FlagAttributeTool reads.
    /// </summary>
    public class FlagAttributeSet : PLAttributeSet
    {
        private IMapControlDefault m_MapControl;

        public FlagAttributeSet(IMapControlDefault mapControl)
        {
            m_MapControl = mapControl;
            IsLine = true;
        }

        protected override string UserType
        {
            get { return "扯旗"; }
        }
    }
}
