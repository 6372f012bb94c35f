/*
 * Key–value entity in DBContainer.sysSetInfos. Under Entity Framework convention it is keyed by
 * Id, not by SysKey.
 */
using System;

namespace Model
{
    /// <summary>
    /// 系统设置：SysKey 对应 SysVal
    /// </summary>
    public class SysSetInfo
    {
        public string Id { get; set; }

        public DateTime CreateTime { get; set; }

        public string SysKey { get; set; }

        public string SysVal { get; set; }
    }
}
