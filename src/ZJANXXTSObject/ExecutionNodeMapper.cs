/*
 * Builds the 执行 node record (FDSNODERESULT). The execution result comes from a punishment-decision
 * record that was built earlier, and the timestamps come from a ZFWS document when one is given,
 * otherwise from the JYCXJBXX. Any exception during mapping makes the method return null.
 */
using System;
using NYZFModel;
namespace ZJANXXTSObject
{
    /// <summary>
    /// 执行结果
    /// </summary>
    public class ExecutionNodeMapper
    {
        public static ZJSJTSModel.FDSNODERESULT GetObject(JYCXJBXX jycxjbxx, string ajbh,
            BDWXX dwxx, ZJSJTSModel.FDSNODEPUNISHDECIDE cfjd, ZFWS ws, string id, int version)
        {
            ZJSJTSModel.FDSNODERESULT obj
             = new ZJSJTSModel.FDSNODERESULT();
            try
            {
                obj.SOURCEKEY = string.IsNullOrEmpty(id) ? Guid.NewGuid().ToString() : id;
                obj.CASEID = ajbh;
                obj.NODENAME = "执行";
                // If cfjd is null, the dereference here throws, and the catch below turns that
                // into a null result.
                obj.EXECUTERESULT = CheckIsEmpty(cfjd.PUNISHCONTENT);
                // When a document is present, its CreatedDate is used for both times.
                if (ws != null)
                {
                    obj.OPRATIONTIME = ws.CreatedDate;
                    obj.EXECUTETIME = ws.CreatedDate;
                }
                else 
                {
                    // Convert.ToDateTime on a null CFRQ gives DateTime.MinValue, while a malformed
                    // one throws and the method returns null.
                    obj.OPRATIONTIME = Convert.ToDateTime(jycxjbxx.CFRQ);
                    obj.EXECUTETIME = jycxjbxx.CreatedDate;
                }
                obj.CASEDEPTKEY = dwxx.ZZBM;
                obj.CASEDEPTNAME = dwxx.ZZMC;
                obj.AREACODE = CheckIsEmpty(dwxx.Code.Substring(0, 6));
                obj.FLAG = SysPublic.Flag;
                // This record type stores the version as text.
                obj.DATAVERVISON = version.ToString();
                obj.BELONGTOSYSTEM = SysPublic.BelongToSystem;
                obj.SYNC_STATUS = SysPublic.SyncState;
                obj.CF_SJLY = dwxx.DWQC;
                obj.CF_SJLYDM = dwxx.TYSHXYDM;
            }
            catch(Exception)
            {
                // Every failure in the try block, such as a null input or a Code shorter than six
                // characters, ends up here, so callers must check the result for null.
                obj = null;
            }
            return obj;
        }
        public static string CheckIsEmpty(string val)
        {
            string obj = "";
            if (!string.IsNullOrEmpty(val))
            {
                obj = val;
            }
            return obj;
        }
    }
}
