namespace Model
{
    /// <summary>
    /// 是否删除
    /// </summary>
    public enum IsDeleteEnum
    {
        未删除 = 0
    }
}
