namespace Jalvatia.Common
{
    /// <summary>
    /// Result of a data-layer write. 成功 is 0.
    /// </summary>
    public enum ReturnResult
    {
        成功 = 0,
        失败,
        NotGet,
        Error,
        NoData,
        NotOk
    }
}
