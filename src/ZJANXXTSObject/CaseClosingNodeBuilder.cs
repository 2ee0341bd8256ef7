/*
 * Builds the closing-node record for a summary-procedure case. GetObject copies the case number
 * and unit fields into a new FDSNODEYSCASE. It takes the closing time from the decision document
 * when one is supplied, and from the summary record's CFRQ otherwise. It then stamps the shared
 * SysPublic flags and the given version.
 */
using System;
using NYZFModel;
using ZJSJTSModel;

namespace ZJANXXTSObject
{
    /// <summary>
    /// 办理情况正常结案数据对象
    /// </summary>
    public class CaseClosingNodeBuilder
    {
        /// <summary>
        /// 获取办理情况正常结案数据对象
        /// </summary>
        /// <param name="jycxjbxx">简易程序基本信息数据对象</param>
        /// <param name="ajbh">同案件登记提送归档的案件/文件编号</param>
        /// <param name="dwxx">单位信息数据对象</param>
        /// <param name="ws">行政处罚简要决定书数据对象</param>
        /// <param name="version">提送版本</param>
        /// <returns>返回办理情况正常结案数据对象</returns>
        public static FDSNODEYSCASE GetObject(JYCXJBXX jycxjbxx,string ajbh,BDWXX dwxx,ZFWS ws,int version)
        {
            FDSNODEYSCASE fds = new FDSNODEYSCASE();
            fds.CASEID = ajbh;
            fds.TYPE = "01";
            fds.NODENAME = "结案";
            // With no document, both times come from CFRQ; a null CFRQ converts to
            // DateTime.MinValue.
            if (ws != null)
            {
                fds.OPRATIONTIME = ws.CreatedDate;
                fds.ENDTIME = ws.CreatedDate;
            }
            else 
            {
                fds.OPRATIONTIME = Convert.ToDateTime(jycxjbxx.CFRQ);
                fds.ENDTIME = Convert.ToDateTime(jycxjbxx.CFRQ);
            }
            fds.CASEDEPTKEY = dwxx.ZZBM;
            fds.CASEDEPTNAME = dwxx.ZZMC;
            // dwxx.Code must have at least six characters, or Substring throws.
            fds.AREACODE = CheckIsEmpty(dwxx.Code.Substring(0, 6));
            fds.FLAG =SysPublic.Flag;
            fds.DATAVERVISON = version;
            fds.BELONGTOSYSTEM =SysPublic.BelongToSystem;
            fds.SYNC_STATUS =SysPublic.SyncState;
            fds.CF_SJLY =dwxx.DWQC;
            fds.CF_SJLYDM =dwxx.TYSHXYDM;
            return fds;
        }
        public static string CheckIsEmpty(string val)
        {
            // Yields a single space for null or empty input, otherwise the input unchanged.
            string result = " ";
            if (!string.IsNullOrEmpty(val))
            {
                result = val;
            }
            return result;
        }
    }
}
