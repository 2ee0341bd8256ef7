/*
 * Builds the party record (FDSPARTY) for a JYCXJBXX case. Unlike PartyMapper it accepts a null
 * party object, and it always uses a new GUID and the data version from SysPublic. Null or empty
 * text fields become a single space.
 */
using System;
using NYZFModel;
namespace ZJANXXTSObject
{
    /// <summary>
    /// 简易案件当事人信息
    /// </summary>
    public class SimplePartyMapper
    {
        public static ZJSJTSModel.FDSPARTY GetObject(JYCXJBXX jycx, string ajbh
            , BDWXX dwxx, CheckObject dsr)
        {
            ZJSJTSModel.FDSPARTY obj = new ZJSJTSModel.FDSPARTY();
            // There is no id parameter, so every call creates a new key, and mapping the same
            // party twice gives two distinct records.
            obj.SOURCEKEY = Guid.NewGuid().ToString();
            obj.CASEID = ajbh;
            if (dsr != null)
            {
                if (dsr.DXLB == "个人")
                {
                    obj.USERTYPE = "1";
                }
                else
                {
                    obj.USERTYPE = "2";
                }
            }
            else 
            {
                // Without a party object the record is typed as an organization.
                obj.USERTYPE = "2";
            }
            if (dsr != null)
            {
                obj.USERNAME = SysPublic.getDSRNAME(dsr);
                obj.USERCODE = CheckIsEmpty(dsr.DXLB == "个人" ? dsr.SFZ : dsr.YYZZH);
                obj.DUTYPEOPLEPERSON = CheckIsEmpty(string.IsNullOrEmpty(dsr.FRFZR) ? dsr.JYZ : dsr.FRFZR);
                obj.USERPHONE = CheckIsEmpty(dsr.DH);
                obj.USERADDRESS = CheckIsEmpty(dsr.DZ);
                obj.USERCARDTYPE = dsr.DXLB == "个人" ? "31" : "53";
                obj.USERSEX = CheckIsEmpty(dsr.XB);
            }
            else 
            {
                // These three fields become a space when there is no party object. Phone, address,
                // sex and responsible person are left unset.
                obj.USERNAME = " ";
                obj.USERCODE = " ";
                obj.USERCARDTYPE = " ";
            }
            obj.FLAG = SysPublic.Flag;
            // The version comes from SysPublic.DataVersion rather than from the caller.
            obj.DATAVERVISON = SysPublic.DataVersion;
            obj.AREACODE = CheckIsEmpty(dwxx.Code.Substring(0, 6));
            obj.BELONGTOSYSTEM = SysPublic.BelongToSystem;
            obj.SYNC_STATUS = SysPublic.SyncState;
            obj.CF_SJLY = dwxx.DWQC;
            obj.CF_SJLYDM = dwxx.TYSHXYDM;
            return obj;
        }
        /// <summary>
        /// Returns a space, not "", for null or empty input.
        /// </summary>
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
