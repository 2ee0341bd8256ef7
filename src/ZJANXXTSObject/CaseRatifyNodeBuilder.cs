/*
 * Builds the review node FDSNODECASERATIFYINFO with the fixed opinion "同意". The isybcx flag
 * selects whether name, reviewer and times come from the general-procedure record or the
 * summary-procedure record, and the rest is copied from the unit, the party and SysPublic.
 */
using System;
using NYZFModel;
using ZJSJTSModel;

namespace ZJANXXTSObject
{
    /// <summary>
    /// 案件审核数据对象
    /// </summary>
    public class CaseRatifyNodeBuilder
    {
        /// <summary>
        /// 获取案件审核数据对象
        /// </summary>
        /// <param name="ybcxjbxx">一般程序基本信息数据对象</param>
        /// <param name="jycxjbxx">简易程序基本信息数据对象</param>
        /// <param name="ajbh">同案件登记提送归档的案件/文件编号</param>
        /// <param name="dwxx">单位信息数据对象</param>
        /// <param name="dsr">对象信息数据对象</param>
        /// <param name="id">审核意见ID</param>
        /// <param name="isybcx">是否为一般程序</param>
        /// <param name="version">提送版本</param>
        /// <returns>返回案件审核数据对象</returns>
        public static FDSNODECASERATIFYINFO GetObject(YBCXJBXX ybcxjbxx,JYCXJBXX jycxjbxx, string ajbh, BDWXX dwxx, CheckObject dsr,string id, bool isybcx, int version)
        {
            FDSNODECASERATIFYINFO fds = new FDSNODECASERATIFYINFO();
            // An empty id produces a new GUID, so keys differ between calls.
            fds.SOURCEKEY = string.IsNullOrEmpty(id) ? Guid.NewGuid().ToString() : id;
            fds.CASEID = ajbh;
            fds.NODENAME = "审核";
            if (isybcx)
            {
                // TrimEnd removes every trailing "案" before one is added back, so "X案案" becomes
                // "X案"; an empty AY becomes " 案".
                fds.CASENAME = CheckIsEmpty(ybcxjbxx.AY).TrimEnd('案') + "案";
                fds.RATIFYPERSON = CheckIsEmpty(ybcxjbxx.ZFRY);
                // Review and operation times both take the record's creation time.
                fds.RATIFYTIME = ybcxjbxx.CreatedDate;
                fds.OPRATIONTIME = ybcxjbxx.CreatedDate;
            }
            else
            {
                // The summary branch appends "案" without trimming, so violation text already
                // ending in "案" ends up with two.
                fds.CASENAME = CheckIsEmpty(jycxjbxx.WFXW) + "案";
                fds.RATIFYPERSON = CheckIsEmpty(jycxjbxx.ZFRY);
                fds.RATIFYTIME = jycxjbxx.CreatedDate;
                fds.OPRATIONTIME = jycxjbxx.CreatedDate;
            }
            fds.PARTYNAMES = SysPublic.getDSRNAME(dsr) ;
            fds.RATIFYOPINION = "同意";
            fds.CASEDEPTKEY = dwxx.ZZBM;
            fds.CASEDEPTNAME = dwxx.ZZMC;
            fds.AREACODE = CheckIsEmpty(dwxx.Code.Substring(0, 6));
            fds.FLAG = SysPublic.Flag;
            fds.DATAVERVISON = version;
            fds.BELONGTOSYSTEM = SysPublic.BelongToSystem;
            fds.SYNC_STATUS =SysPublic.SyncState;
            fds.CF_SJLY = dwxx.DWQC;
            fds.CF_SJLYDM = dwxx.TYSHXYDM;
            return fds;
        }
        /// <summary>
        /// Returns a single space for null or empty strings, otherwise the value unchanged.
        /// </summary>
        public static string CheckIsEmpty(string val)
        {
            string result = " ";
            if (!string.IsNullOrEmpty(val))
            {
                result = val;
            }
            return result;
        }
        
    }
}
