/*
 * Holds the constants shared by every mapper, along with the party-name builder. The fields are
 * public, static and not readonly, so a change made at runtime affects every record mapped
 * afterwards.
 */
using NYZFModel;
using System;

namespace ZJANXXTSObject
{
    public class SysPublic
    {
        #region 常量
        /// <summary>
        /// 数据版本
        /// 默认为3
        /// </summary>
        public static int DataVersion = 3;
        /// <summary>
        /// 所属系统
        /// </summary>
        public static string BelongToSystem = "33000022901";
        /// <summary>
        /// 案件查处部门key
        /// </summary>
        public static string CaseDeptKey = "001008010006016";
        /// <summary>
        /// 案件查处部门名称
        /// 默认为县农业局
        /// </summary>
        public static string CaseDeptName = "县农业局";
        /// <summary>
        /// 有效标识
        /// 默认为有效
        /// </summary>
        public static string Flag = "0";
        /// <summary>
        /// 同步状态
        /// 默认为增加
        /// </summary>
        public static string SyncState = "I";
        #endregion
        #region 方法
        /// <summary>
        /// Starts from QYMDMC and, for a person (DXLB "个人") only, adds the responsible person in
        /// full-width parentheses. A null dsr gives " ", and a non-person gives QYMDMC unchanged,
        /// or "" when it is empty.
        /// </summary>
        public static string getDSRNAME(CheckObject dsr)
        {
            string val = "";
            if (dsr != null)
            {
                val = CheckIsEmpty(dsr.QYMDMC);
                // When both FRFZR and JYZ are set, FRFZR is the one added, but the name is skipped
                // if either of them already follows a "（" or "(".
                if (dsr.DXLB == "个人" && !string.IsNullOrEmpty(dsr.FRFZR) && !string.IsNullOrEmpty(dsr.JYZ))
                {
                    // A name is added only when the trimmed name is longer than four characters.
                    // So "ABCDE农资店" with FRFZR "X" becomes "ABCDE农资店（X）", while "ABCD" stays
                    // unchanged.
                    if (val.Trim().Length > 4 && (!val.Contains("（" + dsr.FRFZR) && !val.Contains("(" + dsr.FRFZR) && !val.Contains("（" + dsr.JYZ) && !val.Contains("(" + dsr.JYZ)))
                    {
                        val += "（" + dsr.FRFZR + "）";
                    }
                }
                else if (dsr.DXLB == "个人" && string.IsNullOrEmpty(dsr.FRFZR) && !string.IsNullOrEmpty(dsr.JYZ))
                {
                    if (val.Trim().Length > 4 && (!val.Contains("（" + dsr.JYZ) && !val.Contains("(" + dsr.JYZ)))
                    {
                        val += "（" + dsr.JYZ + "）";
                    }
                }
                else if (dsr.DXLB == "个人" && string.IsNullOrEmpty(dsr.JYZ) && !string.IsNullOrEmpty(dsr.FRFZR))
                {
                    if (val.Trim().Length > 4 && (!val.Contains("（" + dsr.FRFZR) && !val.Contains("(" + dsr.FRFZR)))
                    {
                        val += "（" + dsr.FRFZR + "）";
                    }
                }
            }
            else
            {
                val = " ";
            }
            return val;
        }
        /// <summary>
        /// Returns "", not a space, so an empty QYMDMC yields an empty party name.
        /// </summary>
        public static string CheckIsEmpty(string val)
        {
            string obj = "";
            if (!string.IsNullOrEmpty(val))
            {
                obj = val;
            }
            return obj;
        }
        #endregion
    }
}
