/*
 * Converts a time to Unix milliseconds; non-UTC times are first converted to UTC, and
 * sub-millisecond fractions are truncated.
 */
using System;

namespace HLWJGCloudDB
{
    /// <summary>
    /// 信用信息服务
    /// </summary>
    public class CreditSV
    {
        /// <summary>
        /// 时间转为自1970年1月1日（UTC）起的毫秒数
        /// </summary>
        public static long ConvertDataTimeToLong(DateTime time)
        {
            return (long)(time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }
    }
}
