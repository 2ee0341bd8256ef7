/*
 * Builds the 结案 node record (FDSNODEYSCASE, TYPE "01") for a JYCXJBXX case. Unlike the acceptance,
 * evidence and execution mappers, it takes the department key and name and the data version from
 * SysPublic instead of the unit record or a parameter. It uses the source's CreatedDate for both
 * the end time and the operation time.
 */
using NYZFModel;
namespace ZJANXXTSObject
{
    /// <summary>
    /// 简易案件结案
    /// </summary>
    public class CaseClosingNodeMapper
    {
        public static ZJSJTSModel.FDSNODEYSCASE GetObject(JYCXJBXX jycx, string ajbh,
            BDWXX dwxx)
        {
            ZJSJTSModel.FDSNODEYSCASE obj
                = new ZJSJTSModel.FDSNODEYSCASE();
            obj.CASEID = ajbh;
            obj.TYPE = "01";
            obj.NODENAME = "结案";
            obj.ENDTIME = jycx.CreatedDate;
            obj.CASEDEPTKEY = SysPublic.CaseDeptKey;
            obj.CASEDEPTNAME = SysPublic.CaseDeptName;
            // dwxx.Code needs at least six characters, or Substring throws.
            obj.AREACODE = CheckIsEmpty(dwxx.Code.Substring(0, 6));
            obj.OPRATIONTIME = jycx.CreatedDate;
            obj.FLAG = SysPublic.Flag;
            obj.DATAVERVISON = SysPublic.DataVersion;
            obj.BELONGTOSYSTEM = SysPublic.BelongToSystem;
            obj.SYNC_STATUS = SysPublic.SyncState;
            obj.CF_SJLY = dwxx.DWQC;
            obj.CF_SJLYDM = dwxx.TYSHXYDM;
            return obj;
        }
        public static string CheckIsEmpty(string val)
        {
            string obj = " ";
            if (!string.IsNullOrEmpty(val))
            {
                obj = val;
            }
            return obj;
        }
    }
}
