/*
 * Builds the penalty-notice node FDSNODEPUNISHIMPART for either procedure. The isybcx flag picks
 * whether times come from the "行政处罚事先告知书" document of the general-procedure record or from the
 * summary record's CFRQ. The party name comes from SysPublic.getDSRNAME when a party is given, and
 * the unit fields, SysPublic flags and version are copied in.
 */
using System;
using NYZFModel;
using BRIRATEC;
using ZJSJTSModel;


namespace ZJANXXTSObject
{
    /// <summary>
    /// 处罚告知数据对象
    /// </summary>
    public class CasePunishNodeBuilder
    {
        /// <summary>
        /// 获取处罚告知数据对象
        /// </summary>
        /// <param name="ybcxjbxx">一般程序基本信息数据对象</param>
        /// <param name="jycxjbxx">简易程序基本信息数据对象</param>
        /// <param name="ajbh">同案件登记提送归档的案件/文件编号</param>
        /// <param name="dwxx">单位信息数据对象</param>
        /// <param name="dsr">对象信息数据对象</param>
        /// <param name="id">处罚告知ID</param>
        /// <param name="isybcx">是否为一般程序</param>
        /// <param name="version">提送版本</param>
        /// <returns>返回处罚告知数据对象</returns>
        public static FDSNODEPUNISHIMPART GetObject(YBCXJBXX ybcxjbxx, JYCXJBXX jycxjbxx, string ajbh, BDWXX dwxx, CheckObject dsr, string id, bool isybcx, int version)
        {
            FDSNODEPUNISHIMPART fds = new FDSNODEPUNISHIMPART();
            // Without an id a fresh GUID is generated, so repeated calls for the same notice get
            // different keys.
            fds.SOURCEKEY = string.IsNullOrEmpty(id) ? Guid.NewGuid().ToString() : id;
            fds.CASEID = ajbh;
            if (isybcx)
            {
               // The notice document is looked up by the record's ID under DocID and its name
               // under WSMC; if none is found both times stay at their default values.
               ZFWS ws= NHDBHelper.GetObjectByPropertyName<ZFWS>("DocID", ybcxjbxx.ID, "WSMC", "行政处罚事先告知书");
               if (ws != null)
               {
                   fds.APPRIZETIME = ws.CreatedDate;
                   fds.OPRATIONTIME = ws.CreatedDate;
               }
            }
            else 
            {
                fds.APPRIZETIME = Convert.ToDateTime(jycxjbxx.CFRQ);
                fds.OPRATIONTIME = Convert.ToDateTime(jycxjbxx.CFRQ);
            }
            if (dsr != null)
            {
                fds.PARTYNAME = SysPublic.getDSRNAME(dsr);
            }
            else 
            {
                // A missing party gets a single space rather than null.
                fds.PARTYNAME = " ";
            }
            fds.CASEDEPTKEY = dwxx.ZZBM;
            fds.CASEDEPTNAME = dwxx.ZZMC;
            fds.AREACODE = CheckIsEmpty(dwxx.Code.Substring(0, 6));
            fds.FLAG = SysPublic.Flag;
            fds.DATAVERVISON = version;
            fds.BELONGTOSYSTEM = SysPublic.BelongToSystem;
            fds.SYNC_STATUS = SysPublic.SyncState;
            fds.CF_SJLY = dwxx.DWQC;
            fds.CF_SJLYDM = dwxx.TYSHXYDM;
            return fds;
        }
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
