/*
 * Builds the case registration record (FDSCASE, TYPE "1", source "05") from a JYCXJBXX. The WFSS
 * field holds a Base64-encoded document, which is used twice: it is decoded to plain text for the
 * case content, and it is scanned for place keywords to fill in the occurrence address.
 */
using NYZFModel;
using System;
namespace ZJANXXTSObject
{
    /// <summary>
    /// 简易案件登记
    /// </summary>
    public class CaseMapper
    {
        public static ZJSJTSModel.FDSCASE GetObject(JYCXJBXX jycx, string ajbh,
            BDWXX dwxx)
        {
            ZJSJTSModel.FDSCASE obj = new ZJSJTSModel.FDSCASE();
            obj.CASEID = ajbh;
            obj.TYPE = "1";
            obj.CASEDEPTKEY = SysPublic.CaseDeptKey;
            obj.CASEDEPTNAME = SysPublic.CaseDeptName;
            obj.PUBLICSTYLE = "0";
            obj.CASEHAPPENSOURCE= "05";
            if (!string.IsNullOrEmpty(jycx.WFXW))
            {
                obj.CASENAME = jycx.WFXW;
            }
            else 
            {
                obj.CASENAME = " ";
            }
            if (!string.IsNullOrEmpty(jycx.WFSS))
            {
                // WFSS is decoded from Base64 XML to its plain text. If the decoded text is empty,
                // CheckIsEmpty turns it into a space.
                obj.CASECONTENT = CheckIsEmpty(ChangeSubTemplate(jycx.WFSS));
            }
            else 
            {
                // An empty WFSS gives the fixed content "农".
                obj.CASECONTENT = "农";
            }
            // A null CFJE converts to 0.
            obj.CASEMONEY = Convert.ToDouble(jycx.CFJE);
            // Returns a comma-joined list of place keywords found in the decoded WFSS, and "门市部"
            // if none is found.
            obj.CASEOCCURADDR = GetDataFromZFWSByKey.GetDataByKey(jycx.WFSS, "场所");
            // The DateTime is formatted with the current culture, so the text varies with the
            // host's locale settings.
            obj.CASEOCCURTIME = Convert.ToString(jycx.CreatedDate);
            obj.HANDLEPEOPLENAMES = jycx.ZFRY;
            obj.HANDLEPEOPLEUNIDS = jycx.ZFRYZH1 + "," + jycx.ZFRYZH2;
            obj.CASEREGTIME = jycx.CreatedDate;
            obj.IS_SEND = "否";
            obj.FLAG = SysPublic.Flag;
            obj.DATAVERVISON = SysPublic.DataVersion;
            obj.BELONGTOSYSTEM = SysPublic.BelongToSystem;
            obj.IS_LIANBAN = "否";
            obj.AREACODE = CheckIsEmpty(dwxx.Code.Substring(0, 6));
            obj.SYNC_STATUS = SysPublic.SyncState;
            obj.CF_SJLY = dwxx.DWQC;
            obj.CF_SJLYDM = dwxx.TYSHXYDM;
            return obj;
        }
        public static string ChangeSubTemplate(string val)
        {
            string obj = " ";
            if (!string.IsNullOrEmpty(val))
            {
                obj = GetDataFromZFWSByKey.GetZFWSContent(val);
            }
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
