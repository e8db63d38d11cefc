/*
 * Stores a survey area's number, survey date, import date and unit code as text, all set together
 * through FillInfo; only the area number can be read back.
 */
namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// 测区信息：测区编号、测量时间、入库时间、测量单位编号
    /// </summary>
    public class SurveyAreaInfo
    {
        private string m_AreaNO = "";
        private string m_SurDate = "";
        private string m_DbDate = "";
        private string m_ECode = "";

        public SurveyAreaInfo()
        {
        }

        public void FillInfo(string AreaNO, string SurDate, string DbDate, string ECode)
        {
            m_AreaNO = AreaNO;
            m_SurDate = SurDate;
            m_DbDate = DbDate;
            m_ECode = ECode;
        }

        public string AreaNO
        {
            get { return m_AreaNO; }
        }
    }
}
