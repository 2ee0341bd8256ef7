/*
 * Builds the case registration record FDSCASE from either a general-procedure record or a
 * summary-procedure record plus its party. Both GetObject overloads fill the same fields in the
 * same order: case type from the prefix of ajlx, disclosure style, a mapped source code, name,
 * content, place and handlers. They then look up a power code in the fds_power table by the
 * violation text, and copy SysPublic flags, the version and unit fields. MapCaseSource and
 * CheckIsEmpty feed those fields, and CheckIsEmpty turns null or empty strings into a single
 * space.
 */
using System;
using System.Data;
using NYZFModel;
using DataAccess;
using ZJSJTSModel;

namespace ZJANXXTSObject
{
    /// <summary>
    /// 案件登记信息记录数据对象
    /// </summary>
    public class CaseObjectBuilder
    {
        /// <summary>
        /// 获取行政处罚有关信息数据对象
        /// </summary>
        /// <param name="ybcxjbxx">一般程序基本信息数据对象</param>
        /// <param name="dwxx">单位信息数据对象</param>
        /// <param name="ajbh">案件/文件编号</param>
        /// <param name="ajlx">案件类型</param>
        /// <param name="version">版本号</param>
        /// <returns>返回行政处罚有关信息数据对象</returns>
        public static FDSCASE GetObject(YBCXJBXX ybcxjbxx, BDWXX dwxx, string ajbh, string ajlx,int version)
        {
            FDSCASE fds = new FDSCASE();
            fds.CASEID = ajbh;
            DataTable dt;
            if(!String.IsNullOrEmpty(ajlx))
            {
                // Only the text before the first dot is kept, e.g. "A.B.C" gives "A"; with no dot
                // the whole string is used, and an empty ajlx leaves CASE_TYPE unset.
                string[] strArr = ajlx.Split(new string[]{"."},StringSplitOptions.None);
                fds.CASE_TYPE = strArr[0];
            }
            fds.TYPE = "2";
            fds.CASEDEPTKEY = dwxx.ZZBM;
            fds.CASEDEPTNAME = dwxx.ZZMC;
            // Only the exact text "不公开" selects style "1" with the fixed non-disclosure note; any
            // other value, including null, gives "0".
            if (ybcxjbxx.SFGK == "不公开")
            {
                fds.PUBLICSTYLE = "1";
                fds.NOPUBLICINFO = "测试案件";
            }
            else
            {
                fds.PUBLICSTYLE = "0";
            }
            fds.CASEHAPPENSOURCE = CheckIsEmpty(MapCaseSource(ybcxjbxx.AJLY));
            if (!String.IsNullOrEmpty(ybcxjbxx.AJMC))
            {
                // "案" is appended only when it appears nowhere in the name, so a name containing
                // it in the middle is kept as is.
                fds.CASENAME = (ybcxjbxx.AJMC.IndexOf("案") > -1) ? ybcxjbxx.AJMC : ybcxjbxx.AJMC + "案";
            }
            else
            {
                // With no name, the law-enforcement category plus "案" is used; the same fallback
                // fills CASECONTENT when WFQK is empty.
                fds.CASENAME = ybcxjbxx.ZFLB + "案";
            }
            if (!String.IsNullOrEmpty(ybcxjbxx.WFQK))
            {
                fds.CASECONTENT = CheckIsEmpty(ybcxjbxx.WFQK);
            }
            else
            {
                fds.CASECONTENT = ybcxjbxx.ZFLB + "案";
            }
            // The place is read from the field keyed "场所" in the "行政处罚立案审批表" form looked up by
            // that name and this record's ID.
            fds.CASEOCCURADDR = GetDataFromZFWSByKey.GetDataByKey(GetDataFromZFWSByKey.GetZFWS("行政处罚立案审批表", ybcxjbxx.ID), "场所");
            fds.HANDLEPEOPLENAMES = CheckIsEmpty(ybcxjbxx.ZFRY); 
            // Both account numbers are joined with a comma, so even when both are empty the value
            // is "," and not the single-space placeholder.
            fds.HANDLEPEOPLEUNIDS = CheckIsEmpty(ybcxjbxx.ZFRYZH1 + "," + ybcxjbxx.ZFRYZH2);
            fds.CASEREGTIME =ybcxjbxx.CreatedDate;
            // Only violation text longer than three characters is searched: the first two and the
            // last character are cut off (a ten-character text leaves its middle seven), single
            // quotes are doubled, and the rest is matched with LIKE against YSCONTENT; shorter or
            // null text skips the query.
            dt=(ybcxjbxx.WFXW ?? "").Length > 3 ? ZJDBHelper.GetDataTable(String.Format("select * from fds_power where\"YSCONTENT\"like '%{0}%'",ybcxjbxx.WFXW.Substring(2,ybcxjbxx.WFXW.Length-3).Replace("'", "''"))) : null;
            if (dt != null && dt.Rows.Count > 0)
            {
                // Each matching row overwrites the previous one, so the last row returned sets
                // POWERID and code.
                foreach (DataRow drr in dt.Rows)
                {
                    fds.POWERID = drr["code"].ToString();
                    fds.code = drr["POWERID"].ToString();    
                }
            }
            else
            {
                // No match, or no query at all, leaves both power fields as empty strings.
                fds.POWERID = "";
                fds.code = "";
            }
            fds.IS_SEND = "否";
            fds.FLAG = SysPublic.Flag;
            fds.DATAVERVISON = version;
            fds.BELONGTOSYSTEM = SysPublic.BelongToSystem;
            fds.SYNC_STATUS = SysPublic.SyncState;
            fds.IS_LIANBAN = "否";
            // dwxx.Code needs at least six characters, or Substring throws.
            fds.AREACODE = CheckIsEmpty(dwxx.Code.Substring(0, 6));
            fds.CF_SJLY = dwxx.DWQC;
            fds.CF_SJLYDM = dwxx.TYSHXYDM;
            return fds;
        }

        /// <summary>
        /// 获取行政处罚有关信息数据对象
        /// </summary>
        /// <param name="jycxjbxx">简易程序基本信息数据对象</param>
        /// <param name="checkobject">对象信息数据对象</param>
        /// <param name="dwxx">单位信息数据对象</param>
        /// <param name="ajbh">案件/文件编号</param>
        /// <param name="ajlx">案件类型</param>
        /// <param name="version">版本号</param>
        /// <returns>返回行政处罚有关信息数据对象</returns>
        public static FDSCASE GetObject(JYCXJBXX jycxjbxx, CheckObject checkobject, BDWXX dwxx, string ajbh, string ajlx, int version)
        {
            FDSCASE fds = new FDSCASE();
            fds.CASEID = ajbh;
            if (!String.IsNullOrEmpty(ajlx))
            {
                string[] strArr = ajlx.Split(new string[] { "." }, StringSplitOptions.None);
                fds.CASE_TYPE = strArr[0];
            }
            DataTable dt;
            fds.TYPE = "2";
            fds.CASEDEPTKEY = dwxx.ZZBM;
            fds.CASEDEPTNAME = dwxx.ZZMC;
            if (jycxjbxx.SFGK =="不公开")
            {
                fds.PUBLICSTYLE = "1";
                fds.NOPUBLICINFO = "测试案件";
            }
            else 
            {
                fds.PUBLICSTYLE = "0";
            }
            fds.CASEHAPPENSOURCE = CheckIsEmpty(MapCaseSource(jycxjbxx.AJLY));
            if (!String.IsNullOrEmpty(jycxjbxx.WFXW))
            {
                // The summary-procedure name joins the party's QYMDMC, the violation text and "案";
                // unlike the general overload it does not check for an existing "案".
                fds.CASENAME = checkobject.QYMDMC + jycxjbxx.WFXW + "案";
            }
            else
            {
                fds.CASENAME = jycxjbxx.ZFLB + "案";
            }
            if (!String.IsNullOrEmpty(jycxjbxx.WFSS))
            {
                // Content is extracted from WFSS through GetZFWSContent, and the place at the next
                // step is read from the same WFSS text by key.
                fds.CASECONTENT = CheckIsEmpty(GetDataFromZFWSByKey.GetZFWSContent(jycxjbxx.WFSS));
            }
            else
            {
                fds.CASECONTENT = jycxjbxx.ZFLB + "案";
            }
            fds.CASEOCCURADDR = GetDataFromZFWSByKey.GetDataByKey(jycxjbxx.WFSS, "场所");
            fds.HANDLEPEOPLENAMES = CheckIsEmpty(jycxjbxx.ZFRY); 
            fds.HANDLEPEOPLEUNIDS = CheckIsEmpty(jycxjbxx.ZFRYZH1 + "," + jycxjbxx.ZFRYZH2);
            fds.CASEREGTIME = jycxjbxx.CreatedDate;
           
           // Here the whole violation text is searched, with no trimming or length check; null
           // becomes an empty pattern "%%", which matches every row with non-null YSCONTENT, and
           // the last row again wins.
           dt= ZJDBHelper.GetDataTable(String.Format("select * from fds_power where\"YSCONTENT\"like '%{0}%'",(jycxjbxx.WFXW ?? "").Replace("'", "''")));
           if (dt != null && dt.Rows.Count > 0)
           {
               foreach (DataRow drr in dt.Rows)
               {
                   fds.POWERID = drr["code"].ToString();
                   fds.code = drr["POWERID"].ToString();
               }
           }
           else
           {
               fds.POWERID = "";
               fds.code = "";
           }
            fds.IS_SEND = "否";
            fds.FLAG = SysPublic.Flag;
            fds.DATAVERVISON = version;
            fds.BELONGTOSYSTEM = SysPublic.BelongToSystem;
            fds.SYNC_STATUS = SysPublic.SyncState;
            fds.IS_LIANBAN = "否";
            fds.AREACODE = CheckIsEmpty(dwxx.Code.Substring(0,6));
            fds.CF_SJLY =dwxx.DWQC;
            fds.CF_SJLYDM=dwxx.TYSHXYDM;
            return fds;
        }
        #region 案件来源
        /// <summary>
        /// 案件来源
        /// </summary>
        /// <param name="ajly">案件来源</param>
        /// <returns>返回案件来源</returns>
        public static string MapCaseSource(string ajly)
        {
            // Empty or null input gives a single space; each listed wording maps to its code,
            // several synonyms sharing one, and any other text falls to "06".
            string result = " ";
            if (!string.IsNullOrEmpty(ajly))
            {
                switch (ajly)
                {
                    case "群众举报":
                        result = "01"; break;
                    case "群众投诉":
                        result = "01"; break;
                    case "社会举报":
                        result = "01"; break;
                    case "上级交办":
                        result = "02"; break;
                    case "上级行政机关交办":
                        result = "02"; break;
                    case "下级报送":
                        result = "03"; break;
                    case "下级行政机构报请":
                        result = "03"; break;
                    case "有关部门移送":
                        result = "04"; break;
                    case "检查发现":
                        result = "05"; break;
                    case "在行政检查中发现":
                        result = "05"; break;
                    default:
                        result = "06"; break;
                }
            }
            return result;
        }
        #endregion

        #region 判断属性值是否为空
        /// <summary>
        /// 判断属性值是否为空
        /// </summary>
        /// <param name="val">属性值</param>
        /// <returns>返回属性值</returns>
        public static string CheckIsEmpty(string val)
        {
            string result = " ";
            if (!string.IsNullOrEmpty(val))
            {
                result = val;
            }
            return result;
        }
        #endregion

        #region 日期格式转换
        /// <summary>
        /// 日期格式转换
        /// </summary>
        /// <param name="rq">日期字符串</param>
        /// <returns>返回日期字符串</returns>
        public static string DateTimeTypeChange(string rq)
        {
            // Accepts "年/月/日" or dash-separated text and pads single-digit month and day, e.g.
            // month "5" and day "17" give "yyyy-05-17 00:00:00"; input splitting into fewer than
            // three parts throws.
            string result = " ";
            if (!string.IsNullOrEmpty(rq))
            {
                string csrqchange = rq.Replace("年", "-").Replace("月", "-").Replace("日", "");
                string[] rqs = csrqchange.Split('-');
                if (rqs[1].Length == 1)
                {
                    rqs[1] = "0" + rqs[1];
                }
                if (rqs[2].Length == 1)
                {
                    rqs[2] = "0" + rqs[2];
                }
                result = rqs[0] + '-' + rqs[1] + '-' + rqs[2] + " " + "00:00:00";
            }
            return result;
        }

        #endregion


    }
}
