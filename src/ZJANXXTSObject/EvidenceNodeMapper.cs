/*
 * Builds the 调查取证 node record (FDSNODETAKEEVIDENCE). IsYBCX selects whether the case name, facts
 * and operation time come from the YBCXJBXX or the JYCXJBXX record. Party names come from
 * SysPublic.getDSRNAME, and the unit fields come from BDWXX.
 */
using System;
using NYZFModel;
namespace ZJANXXTSObject
{
    /// <summary>
    /// 调查取证
    /// </summary>
    public class EvidenceNodeMapper
    {
        public static ZJSJTSModel.FDSNODETAKEEVIDENCE GetObject(YBCXJBXX ybcxjbxx, JYCXJBXX jycxjbxx, string ajbh,
            BDWXX dwxx, CheckObject dsr, string id, bool IsYBCX, int version)
        {
            ZJSJTSModel.FDSNODETAKEEVIDENCE obj = new ZJSJTSModel.FDSNODETAKEEVIDENCE();
            // Reuses the given id as the source key. Without one, a new GUID is generated, so
            // repeated calls produce different keys.
            obj.SOURCEKEY = string.IsNullOrEmpty(id) ? Guid.NewGuid().ToString() : id;
            obj.CASEID = ajbh;
            // Only the record that IsYBCX selects is read, so the other one may be null.
            if (IsYBCX)
            {
                obj.CASENAME = CheckIsEmpty(ybcxjbxx.AY);
                obj.FACT = CheckIsEmpty(ybcxjbxx.WFQK);
                obj.OPRATIONTIME = ybcxjbxx.CreatedDate;
            }
            else
            {
                obj.CASENAME = CheckIsEmpty(jycxjbxx.WFXW);
                // WFSS is decoded from Base64 XML to plain text. Here CheckIsEmpty yields ""
                // rather than a space.
                obj.FACT = CheckIsEmpty(GetDataFromZFWSByKey.GetZFWSContent(jycxjbxx.WFSS));
                obj.OPRATIONTIME = jycxjbxx.CreatedDate;
            }
            obj.NODENAME = "调查取证";
            obj.PARTYNAMES = SysPublic.getDSRNAME(dsr);
            obj.CASEDEPTKEY = dwxx.ZZBM;
            obj.CASEDEPTNAME = dwxx.ZZMC;
            obj.AREACODE = CheckIsEmpty(dwxx.Code.Substring(0, 6));
            obj.FLAG = SysPublic.Flag;
            obj.DATAVERVISON = version;
            obj.BELONGTOSYSTEM = SysPublic.BelongToSystem;
            obj.SYNC_STATUS = SysPublic.SyncState;
            obj.CF_SJLY = dwxx.DWQC;
            obj.CF_SJLYDM = dwxx.TYSHXYDM;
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
