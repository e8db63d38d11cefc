namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 用户管网分析参数：管网管理器交给路径、阀门分析的分析设置（NetworkManager.UserAnalyse）
    /// </summary>
    public class UserAnalyse2
    {
    }
}
