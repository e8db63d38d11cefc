namespace AlsaRel.PublicModul
{
    /// <summary>
    /// What FormUserManage opens for: ChPWD changes the password of the user it is given.
    /// </summary>
    public enum ShowModul
    {
        ChPWD
    }
}
