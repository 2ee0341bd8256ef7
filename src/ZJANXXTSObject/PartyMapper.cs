/*
 * Builds a party record (FDSPARTY) from a CheckObject. The fields for a person and for an
 * organization are chosen by DXLB. The display name comes from SysPublic.getDSRNAME. The unit and
 * area fields come from BDWXX.
 */
using System;
using NYZFModel;
namespace ZJANXXTSObject
{
    /// <summary>
    /// 当事人
    /// </summary>
    public class PartyMapper
    {
        public static ZJSJTSModel.FDSPARTY GetObject(CheckObject obj, string ajbh, BDWXX dwxx, string id, int version)
        {
            ZJSJTSModel.FDSPARTY objTemp = new ZJSJTSModel.FDSPARTY();
            // Reuses the given id as the source key, otherwise generates a new GUID.
            objTemp.SOURCEKEY = string.IsNullOrEmpty(id) ? Guid.NewGuid().ToString() : id;
            objTemp.CASEID = ajbh;
            // obj is dereferenced here without a check, so it must be non-null, unlike in
            // SimplePartyMapper.
            objTemp.USERSEX = CheckIsEmpty(obj.XB);
            objTemp.USERNAME = SysPublic.getDSRNAME(obj);
            // Only the exact string "个人" counts as a person (type 1, card type 31, ID number SFZ).
            // Any other value, including null, maps to type 2, card type 53 and YYZZH.
            if (obj.DXLB == "个人")
            {
                objTemp.USERTYPE = "1";
                objTemp.USERCARDTYPE = "31";
                objTemp.USERCODE = CheckIsEmpty(obj.SFZ);
            }
            else
            {
                objTemp.USERTYPE = "2";
                objTemp.USERCARDTYPE = "53";
                objTemp.USERCODE = CheckIsEmpty(obj.YYZZH);
            }
            // FRFZR is preferred and JYZ is used when FRFZR is empty.
            objTemp.DUTYPEOPLEPERSON = CheckIsEmpty(string.IsNullOrEmpty(obj.FRFZR) ? obj.JYZ : obj.FRFZR);
            // SFZ is written here whatever DXLB is, so organizations carry it too.
            objTemp.FDIDNUMBER = CheckIsEmpty(obj.SFZ);
            objTemp.USERPHONE = CheckIsEmpty(obj.DH);
            objTemp.USERADDRESS = CheckIsEmpty(obj.DZ);
            objTemp.PUBLICSTYLE = "0";
            objTemp.FLAG = SysPublic.Flag;
            objTemp.DATAVERVISON = version;
            objTemp.AREACODE = CheckIsEmpty(dwxx.Code.Substring(0, 6));
            objTemp.BELONGTOSYSTEM = SysPublic.BelongToSystem;
            objTemp.SYNC_STATUS = SysPublic.SyncState;
            objTemp.CF_SJLY = dwxx.DWQC;
            objTemp.CF_SJLYDM = dwxx.TYSHXYDM;
            return objTemp;
        }
        public static string CheckIsEmpty(string val)
        {
            string objTemp = "";
            if (!string.IsNullOrEmpty(val))
            {
                objTemp = val;
            }
            return objTemp;
        }
    }
}
