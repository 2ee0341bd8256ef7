/*
 * Builds the 立案 node record (FDSNODECASE) from either a YBCXJBXX or a JYCXJBXX source record plus
 * a BDWXX unit record. Both overloads take the same steps in the same order: set the case id,
 * derive the case name and document number, fill in the handler names and IDs, choose the filing
 * time, then copy the unit and area fields and the SysPublic constants. The caller supplies the
 * data version. The overloads differ only in where the name and date come from and in the
 * document-number pattern.
 */
using System;
using NYZFModel;
namespace ZJANXXTSObject
{
    /// <summary>
    /// 立案审批
    /// </summary>
    public class AcceptanceNodeMapper
    {
        /// <summary>
        /// Both ybcxjbxx and dwxx are dereferenced without checks, so neither may be null.
        /// </summary>
        public static ZJSJTSModel.FDSNODECASE GetObject(YBCXJBXX ybcxjbxx, string ajbh,
            BDWXX dwxx, int version)
        {
            ZJSJTSModel.FDSNODECASE obj = new ZJSJTSModel.FDSNODECASE();
            obj.CASEID = ajbh;
            // Every trailing 案 is stripped and exactly one is added back, so "无证经营案案" and "无证经营"
            // both become "无证经营案". A null or empty AY becomes a space, which gives " 案".
            obj.CASENAME = CheckIsEmpty(ybcxjbxx.AY).TrimEnd('案') + "案";
            obj.NODENAME = "立案";
            // The parts are concatenated without checks and null parts drop out. With XZQHJC "A",
            // CFJGJC "B", ZFLB "C", NF "N" and XH "5" the result is "AB（C）罚决字〔N〕第5号".
            obj.WRITNUMBER = ybcxjbxx.XZQHJC + ybcxjbxx.CFJGJC + "（" + ybcxjbxx.ZFLB + "）罚决字〔" + ybcxjbxx.NF + "〕第" + ybcxjbxx.XH + "号";
            obj.HANDLEOPINION = "建议立案调查";
            if (!string.IsNullOrEmpty(ybcxjbxx.ZFRY))
            {
                obj.HANDLEPERSONS = ybcxjbxx.ZFRY;
            }
            else
            {
                // Missing handler names are written as a single comma, so the field is never null
                // or empty.
                obj.HANDLEPERSONS = ",";
            }
            // The default joins the two account fields with a comma, so two nulls give ",". The
            // checks below run after this join, so a matching name string overrides it. Each check
            // is an exact equality, so at most one fires, and any spacing or separator not listed
            // keeps the default.
            obj.HANDLEPERSONIDS = ybcxjbxx.ZFRYZH1 + "," + ybcxjbxx.ZFRYZH2;
            #region 去除空格
            if (obj.HANDLEPERSONS == "赵一   钱二") { obj.HANDLEPERSONIDS = "浙农业0000001,浙农业0000002"; }
            if (obj.HANDLEPERSONS == "赵一    孙三") { obj.HANDLEPERSONIDS = "浙农业0000001,浙农业0000003"; }
            if (obj.HANDLEPERSONS == "李四    赵一") { obj.HANDLEPERSONIDS = "浙农业0000004,浙农业0000001"; }
            #endregion
            #region 处理人的顿号
            if (obj.HANDLEPERSONS == "李四、孙三") { obj.HANDLEPERSONIDS = "浙农业0000004,浙农业0000003"; }
            if (obj.HANDLEPERSONS == "李四、赵一") { obj.HANDLEPERSONIDS = "浙农业0000004,浙农业0000001"; }
            if (obj.HANDLEPERSONS == "赵一、陈五") { obj.HANDLEPERSONIDS = "浙农业0000001,浙农业0000002"; }
            if (obj.HANDLEPERSONS == "赵一、钱二") { obj.HANDLEPERSONIDS = "浙农业0000001,浙农业0000002"; }
            if (obj.HANDLEPERSONS == "赵一、孙三") { obj.HANDLEPERSONIDS = "浙农业0000001,浙农业0000003"; }
            if (obj.HANDLEPERSONS == "吴六、郑七") { obj.HANDLEPERSONIDS = "浙农业0000005,浙农业0000006"; }
            #endregion
            #region 处理人的空格
            if (obj.HANDLEPERSONS == "吴六 郑七") { obj.HANDLEPERSONIDS = "浙农业0000005,浙农业0000006"; }
            #endregion
            if (obj.HANDLEPERSONS == "郑七、吴六") { obj.HANDLEPERSONIDS = "浙农业0000006,浙农业0000005"; }
            if (obj.HANDLEPERSONS == "郑七 吴六") { obj.HANDLEPERSONIDS = "浙农业0000006,浙农业0000005"; }
            // A non-empty LASJ must be parseable by Convert.ToDateTime, or a FormatException
            // escapes. When LASJ is empty, CreatedDate is used as the filing time.
            if (!string.IsNullOrEmpty(ybcxjbxx.LASJ))
            {
                obj.CACETIME = Convert.ToDateTime(ybcxjbxx.LASJ);
            }
            else
            {
                obj.CACETIME = ybcxjbxx.CreatedDate;
            }
            obj.OPRATIONTIME = ybcxjbxx.CreatedDate;
            obj.CASEDEPTKEY = dwxx.ZZBM;
            obj.CASEDEPTNAME = dwxx.ZZMC;
            // Code must be non-null and at least six characters long, or Substring throws.
            obj.AREACODE = CheckIsEmpty(dwxx.Code.Substring(0, 6));
            obj.FLAG = SysPublic.Flag;
            obj.DATAVERVISON = version;
            obj.BELONGTOSYSTEM = SysPublic.BelongToSystem;
            obj.SYNC_STATUS = SysPublic.SyncState;
            obj.CF_SJLY = dwxx.DWQC;
            obj.CF_SJLYDM = dwxx.TYSHXYDM;
            return obj;
        }
        public static ZJSJTSModel.FDSNODECASE GetObject(JYCXJBXX jycxjbxx, string ajbh,
            BDWXX dwxx, int version)
        {

            ZJSJTSModel.FDSNODECASE obj = new ZJSJTSModel.FDSNODECASE();
            obj.CASEID = ajbh;
            // The name is not trimmed here: a WFXW of "无证经营案" yields "无证经营案案".
            obj.CASENAME = CheckIsEmpty(jycxjbxx.WFXW) + "案";
            obj.NODENAME = "立案";
            // This pattern has no 第, so the same parts as above give "AB（C）简罚〔N〕5号".
            obj.WRITNUMBER = jycxjbxx.XZQHJC + jycxjbxx.CFJGJC + "（" + jycxjbxx.ZFLB + "）简罚〔" + jycxjbxx.NF + "〕" + jycxjbxx.XH + "号";
            obj.HANDLEOPINION = "建议立案调查";
            if (!string.IsNullOrEmpty(jycxjbxx.ZFRY))
            {
                obj.HANDLEPERSONS = jycxjbxx.ZFRY;
            }
            else
            {
                obj.HANDLEPERSONS = ",";
            }
            obj.HANDLEPERSONIDS = jycxjbxx.ZFRYZH1 + "," + jycxjbxx.ZFRYZH2;
            #region 去除空格
            if (obj.HANDLEPERSONS == "赵一   钱二") { obj.HANDLEPERSONIDS = "浙农业0000001,浙农业0000002"; }
            if (obj.HANDLEPERSONS == "赵一    孙三") { obj.HANDLEPERSONIDS = "浙农业0000001,浙农业0000003"; }
            if (obj.HANDLEPERSONS == "李四    赵一") { obj.HANDLEPERSONIDS = "浙农业0000004,浙农业0000001"; }
            #endregion
            #region 处理人的顿号
            if (obj.HANDLEPERSONS == "李四、孙三") { obj.HANDLEPERSONIDS = "浙农业0000004,浙农业0000003"; }
            if (obj.HANDLEPERSONS == "李四、赵一") { obj.HANDLEPERSONIDS = "浙农业0000004,浙农业0000001"; }
            if (obj.HANDLEPERSONS == "赵一、陈五") { obj.HANDLEPERSONIDS = "浙农业0000001,浙农业0000002"; }
            if (obj.HANDLEPERSONS == "赵一、钱二") { obj.HANDLEPERSONIDS = "浙农业0000001,浙农业0000002"; }
            if (obj.HANDLEPERSONS == "赵一、孙三") { obj.HANDLEPERSONIDS = "浙农业0000001,浙农业0000003"; }
            if (obj.HANDLEPERSONS == "吴六、郑七") { obj.HANDLEPERSONIDS = "浙农业0000005,浙农业0000006"; }
            #endregion
            #region 处理人的空格
            if (obj.HANDLEPERSONS == "吴六 郑七") { obj.HANDLEPERSONIDS = "浙农业0000005,浙农业0000006"; }
            if (obj.HANDLEPERSONS == "郑七、吴六") { obj.HANDLEPERSONIDS = "浙农业0000006,浙农业0000005"; }
            if (obj.HANDLEPERSONS == "郑七 吴六") { obj.HANDLEPERSONIDS = "浙农业0000006,浙农业0000005"; }
            #endregion
            if (!string.IsNullOrEmpty(jycxjbxx.CFRQ))
            {
                obj.CACETIME = Convert.ToDateTime(jycxjbxx.CFRQ);
            }
            else
            {
                obj.CACETIME = jycxjbxx.CreatedDate;
            }
            obj.OPRATIONTIME = jycxjbxx.CreatedDate;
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

        /// <summary>
        /// Returns a single space rather than "" for null or empty input. The copies in
        /// EvidenceNodeMapper, ExecutionNodeMapper, PartyMapper and SysPublic return "", so the
        /// same input maps differently depending on the record type.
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
