/*
 * Builds the punishment-decision record (FDSNODEPUNISHDECIDE) for a case from either a
 * general-procedure record (YBCXJBXX with its ZFWS document) or a simple-procedure record
 * (JYCXJBXX), plus the unit (BDWXX), party and FDSCASE inputs. Both GetObject overloads fill the
 * same fields in the same order: identity and writ number, dates, legal basis, punishment content,
 * discretion standard from the fds_standard table, department and area codes, sync flags from
 * SysPublic, then money amounts. The general overload resolves the legal basis through WFQK and
 * FGYJ lookups, falling back to a table of fixed case-cause strings. It gets the punishment text
 * by running the stored decision document through ExtractPunishReason, which cuts the text between
 * pairs of marker phrases. Either overload returns null instead of throwing when any step fails.
 */
using System;
using ZJSJTSModel;
using NYZFModel;
using BRIRATEC;
using System.Data;
using DataAccess;

namespace ZJANXXTSObject
{
    /// <summary>
    /// 案件处罚基本对象
    /// </summary>
    public class PenaltyDecisionBuilder
    {
        /// <summary>
        /// 通过行政处罚决定书对象，法定代表人（行政相对人），案件基本信息获取行政处罚决定对象
        /// </summary>
        /// <param name="ws">行政处罚文书对象</param>
        /// <param name="ybcxjbxx">一般程序基本信息对象</param>
        /// <param name="ajbh">案件编号</param>
        /// <param name="dwxx">责任单位信息</param>
        /// <param name="dsr">当事人</param>
        /// <param name="FDSCase">电子监察案件对象</param>
        /// <param name="id">处罚内容标识</param>
        /// <param name="cflb">处罚类别</param>
        /// <returns></returns>
        public static
            FDSNODEPUNISHDECIDE GetObject(ZFWS ws, YBCXJBXX ybcxjbxx, String ajbh, BDWXX dwxx, CheckObject dsr
            , FDSCASE FDSCase, string id, string cflb, int version)
        {
            // The object is created before the try so that a failure partway through can set it to
            // null and return that.
            FDSNODEPUNISHDECIDE temp = new FDSNODEPUNISHDECIDE();
            try
            {
                // An empty or null id gets a fresh GUID string, so every record has a non-empty
                // SOURCEKEY; a given id is kept so a rebuilt record keeps its key.
                temp.SOURCEKEY = String.IsNullOrEmpty(id) ? Guid.NewGuid().ToString() : id;
                temp.CASEID = ajbh;
                // Adding "" turns a null AY into an empty string. TrimEnd strips every trailing 案,
                // then exactly one is added back: "X案案" and "X" both become "X案", and a null AY
                // yields just "案".
                temp.XZCFWS_NAME = (ybcxjbxx.AY + "").TrimEnd('案') + "案";
                temp.NODENAME = "决定";
                // The writ number is plain concatenation of the record's parts in a fixed layout;
                // null parts become empty text rather than failing.
                temp.WRITNUMBER = ybcxjbxx.XZQHJC + ybcxjbxx.CFJGJC + "（" + ybcxjbxx.ZFLB + "）罚决字〔" + ybcxjbxx.NF + "〕第" + ybcxjbxx.XH + "号";
                temp.OPRATIONTIME = ws.CreatedDate;
                temp.PUNISHDECIDETIME = ws.CreatedDate;
                // Both deadlines are fixed offsets from the document's CreatedDate, 15 days and 5
                // years. The "/" in the format is the .NET date-separator placeholder, so the
                // output follows the current culture's separator.
                temp.PUNISHVALIDDATE = ws.CreatedDate.AddDays(15).ToString("yyyy/MM/dd");
                temp.PUBLICDEADLINE = ws.CreatedDate.AddYears(5).ToString("yyyy/MM/dd");
                // CheckIsEmpty maps null to "" so Replace cannot throw on a missing category; all
                // spaces inside the value are then removed.
                temp.EXTEND_1 = CheckIsEmpty(cflb).Replace(" ", "");
                temp.EXTEND_2 = CheckIsEmpty(dwxx.TYSHXYDM);//统一社会信用代码
                temp.PARTYNAME = SysPublic.getDSRNAME(dsr);
                // The violation code is looked up in the WFQK table by its NO column. The
                // case-cause table below is only consulted when no row matches.
                WFQK wfqk = NHDBHelper.GetObjectByPropertyName<WFQK>("NO", ybcxjbxx.WFXWCode);
                if (wfqk == null)
                {
                    // Each case-cause string is compared with exact equality, including one
                    // literal that carries trailing spaces. An AY that differs by any character
                    // matches no branch, and LAWBASIS stays at its default.
                    if (ybcxjbxx.AY == "涉嫌销售的肥料产品含量与登记批准的内容不符案" || ybcxjbxx.AY == "涉嫌销售的肥料产品有效成分或含量与登记批准的内容不符案" ||
                   ybcxjbxx.AY == "涉嫌销售含量与登记批准内容不符的肥料案" || ybcxjbxx.AY == "销售有效成分、含量与登记批准的内容不符的肥料产品" ||
                   ybcxjbxx.AY == "销售有效成分含量与登记批准的内容不符的肥料产品" || ybcxjbxx.AY == "涉嫌经营有限成分含量与登记批准不符的肥料案" || ybcxjbxx.AY == "经营含量与登记批准的内容不符的肥料案" || ybcxjbxx.AY == "销售含量与登记批准的内容不符的肥料产品案" ||
                   ybcxjbxx.AY == "违法销售有效成分含量与登记批准内容不符的肥料案" || ybcxjbxx.AY == "涉嫌销售的肥料产品有效成份或含量与登记批准的内容不符案" || ybcxjbxx.AY == "涉嫌销售有效成分含量与登记批准的内容不符的肥料产品案  " ||
                   ybcxjbxx.AY == "涉嫌销售有效成分含量与登记批准的内容不符的肥料产品" || ybcxjbxx.AY == "销售有效成分含量与登记批准不符的肥料案" || ybcxjbxx.AY == "销售有效成分含量与登记批准的内容不符的肥料案" || ybcxjbxx.AY == "销售含量与登记批准内容不符的肥料产品案")
                        temp.LAWBASIS = "《肥料登记管理办法》第二十七条第三项";
                    else if (ybcxjbxx.AY == "销售无登记证的植物生长促进剂" || ybcxjbxx.AY == "涉嫌销售未取得肥料登记证的肥料产品" || ybcxjbxx.AY == "经营应当登记而未登记的肥料案" || ybcxjbxx.AY == "销售未取得登记证的肥料产品案" || ybcxjbxx.AY == "涉嫌销售未取得登记证的肥料产品案" || ybcxjbxx.AY == "销售未取得登记证的肥料产品、经营擅自修改标签内容的农药产品案" || ybcxjbxx.AY == "涉嫌销售未取得肥料登记证的肥料产品案" || ybcxjbxx.AY == "经营未取得登记证的肥料案" || ybcxjbxx.AY == "涉嫌销售未取得登记证肥料产品案")
                        temp.LAWBASIS = "《肥料登记管理办法》第二十七条第一项";
                    else if (ybcxjbxx.AY == "涉嫌销售包装上擅自修改标签内容的肥料产品案" || ybcxjbxx.AY == "涉嫌经营擅自修改标签内容的肥料产品案" || ybcxjbxx.AY == "销售擅自修改标签内容的肥料产品案" || ybcxjbxx.AY == "销售擅自修改标签内容肥料产品案" || ybcxjbxx.AY == "销售标签残缺不清的肥料案" || ybcxjbxx.AY == "涉嫌经营擅自修改标签内容的肥料案")
                        temp.LAWBASIS = "《肥料登记管理办法》第二十八条第三项";
                    else if (ybcxjbxx.AY == "经营未取得农药登记证的农药产品" || ybcxjbxx.AY == "经营未取得农药登记证或者农药临时登记证农药案" || ybcxjbxx.AY == "经营无农药登记证农药" || ybcxjbxx.AY == "涉嫌经营未取得登记证的农药产品" || ybcxjbxx.AY == "经营未取得农药登记证（农药临时登记证）的农药" || ybcxjbxx.AY == "经营未取得农药登记证的农药" || ybcxjbxx.AY == "向未取得农药经营许可证的其他农药经营者采购农药" || ybcxjbxx.AY == "未取得农药生产许可证分装农药案" || ybcxjbxx.AY == "擅自经营未取得农药登记证的农药案" || ybcxjbxx.AY == "涉嫌经营未取得农药登记证的农药案" || ybcxjbxx.AY == "涉嫌未取得农药经营许可证经营农药案" || ybcxjbxx.AY == "经营未依法取得农药登记证的农药")
                        temp.LAWBASIS = "《农药管理条例》第四十条第一项";
                    else if (ybcxjbxx.AY == "经营假农药案" || ybcxjbxx.AY == "经营劣质农药案" || ybcxjbxx.AY == "经营劣质农药" || ybcxjbxx.AY == "经营劣质农药的农药案" || ybcxjbxx.AY == "涉嫌经营假农药" || ybcxjbxx.AY == "违法经营劣质农药" || ybcxjbxx.AY == "经营假农药" || ybcxjbxx.AY == "涉嫌经营假农药案")
                        temp.LAWBASIS = "《农药管理条例》第五十五条第一款、第二款";
                    else if (ybcxjbxx.AY == "经营擅自修改标签内容农药案" || ybcxjbxx.AY == "经营擅自修改标签内容的农药产品" || ybcxjbxx.AY == "涉嫌经营擅自修改标签内容的农药产品案" || ybcxjbxx.AY == "经营擅自修改标签内容的农药产品案" || ybcxjbxx.AY == "经营擅自修改标签内容的农药案" || ybcxjbxx.AY == "生产、经营产品包装上未附标签、标签残缺不清或者擅自修改标签内容的农药产品（2001年版《农药管理条例》第四十条第三款）" || ybcxjbxx.AY == "违法销售标签不符合规定的农药" || ybcxjbxx.AY == "生产擅自修改标签内容的农药产品")
                        temp.LAWBASIS = "《农药管理条例》第四十条第三项、《农药标签和说明书管理办法》第三十四条";
                    else if (ybcxjbxx.AY == "经营未注明“过期农药”字样的超过产品质量保证期的农药产品案" || ybcxjbxx.AY == "涉嫌经营未注明“过期农药”字样的超过产品有效保证期的农药产品案")
                        temp.LAWBASIS = "《农药管理条例》第五十二条第三款";
                    else if (ybcxjbxx.AY == "不按照农药的标签标注的使用范围使用农药")
                        temp.LAWBASIS = "《农药管理条例》第六十条第一项";
                    else if (ybcxjbxx.AY == "未按照规定进行销售记录和保存购销台账的农药案")
                        temp.LAWBASIS = "《浙江省农作物病虫害防治条例》第四十六条第二项";
                    else if (ybcxjbxx.AY == "未经许可从事农药经营案")
                        temp.LAWBASIS = "《浙江省农作物病虫害防治条例》第四十四条";
                    else if (ybcxjbxx.AY == "使用禁用的农药")
                        temp.LAWBASIS = "《中华人民共和国农产品质量安全法》第五十条第一款";
                    else if (ybcxjbxx.AY == "生产劣农药案")
                        temp.LAWBASIS = "《农药管理条例》第二十一条第一款、第四十五条";
                    else if (ybcxjbxx.AY == "超范围、超标准使用农药、兽药、饲料和饲料添加剂、肥料等农业投入品;")
                        temp.LAWBASIS = "《浙江省农产品质量安全规定》第三十条";
                    else if (ybcxjbxx.AY == "涉嫌销售检测不合格的农产品案")
                        temp.LAWBASIS = "《中华人民共和国农产品质量安全法》第五十条第一款";
                    else if (ybcxjbxx.AY == "涉嫌未建立种子经营档案案")
                        temp.LAWBASIS = "《中华人民共和国农产品质量安全法》第四十七条";
                    else if (ybcxjbxx.AY == "涉嫌经营与标签标示内容不一致的饲料案" || ybcxjbxx.AY == "涉嫌经营与标签标示的内容不一致的饲料案")
                        temp.LAWBASIS = "《饲料和饲料添加剂管理条例》第四十六条第一款第三项、第二款";
                    else if (ybcxjbxx.AY == "将原料药直接添加到饲料中案")
                        temp.LAWBASIS = "《兽药管理条例》第六十八条";
                    else if (ybcxjbxx.AY == "涉嫌生产不符合产品质量标准的饲料案" || ybcxjbxx.AY == "生产不符合产品质量标准的饲料案")
                        temp.LAWBASIS = "《饲料和饲料添加剂管理条例》第四十六条第一款第二项、第二款";
                    else if (ybcxjbxx.AY == "涉嫌经营无产品批准文号的饲料")
                        temp.LAWBASIS = "《饲料和饲料添加剂管理条例》第二十九条第二款";
                    else if (ybcxjbxx.AY == "经营假兽药案" || ybcxjbxx.AY == "经营劣兽药案" || ybcxjbxx.AY == "生产劣兽药" || ybcxjbxx.AY == "经营假兽药" || ybcxjbxx.AY == "涉嫌经营假兽药案")
                        temp.LAWBASIS = "《兽药管理条例》第五十六条第一款";
                    else if (ybcxjbxx.AY == "未按照国家有关兽药安全使用规定使用兽药案" || ybcxjbxx.AY == "涉嫌使用禁用兽药饲喂肉鸡案")
                        temp.LAWBASIS = "《兽药管理条例》第六十二条";
                    else if (ybcxjbxx.AY == "未建立养殖档案案")
                        temp.LAWBASIS = "《中华人民共和国畜牧法》第六十六条";
                    else if (ybcxjbxx.AY == "涉嫌经营假、劣种子案" || ybcxjbxx.AY == "经营劣种子")
                        temp.LAWBASIS = "《中华人民共和国种子法》第七十五条";
                    else if (ybcxjbxx.AY == "使用电鱼的方法进行捕捞案")
                    { }

                }
                else
                {
                    // The matched violation points to a law-basis record through its FGYJ code.
                    // That code is looked up in turn by NO.
                    FGYJ fgyj = NHDBHelper.GetObjectByPropertyName<FGYJ>("NO", wfqk.FGYJ);
                    if (fgyj == null)
                    {
                        // With no FGYJ row, exactly one hard-coded code maps to a fixed text; any
                        // other code sets an empty LAWBASIS.
                        if (wfqk.FGYJ == "农药2123-1")
                            temp.LAWBASIS = "《农药管理条例》第二十八条第一款";
                        else
                            temp.LAWBASIS = "";
                    }
                    else
                    {
                        // The violated-rule text WFFG is preferred. CFYJ is used only when WFFG is
                        // null or empty.
                        temp.LAWBASIS = String.IsNullOrEmpty(fgyj.WFFG) ? fgyj.CFYJ : fgyj.WFFG;
                    }
                }
                // The content of the case's decision document, selected by that document type name
                // and ybcxjbxx.ID, is fetched and passed to ExtractPunishReason. A null content
                // makes ExtractPunishReason throw, and the catch below then turns the whole result
                // into null.
                string strxzcfjabg =GetDataFromZFWSByKey.GetZFWSContent(GetDataFromZFWSByKey.GetZFWS("行政处罚决定书", ybcxjbxx.ID));
                temp.PUNISHCONTENT = ExtractPunishReason(strxzcfjabg);

                // The case code is doubled on single quotes so it stays one SQL string literal. A
                // null code becomes an empty string, so the query still runs.
                DataTable fds_StandardDT = ZJDBHelper.GetDataTable(String.Format("select * from fds_standard where\"POWERID\"= '{0}'", (FDSCase.code + "").Replace("'", "''")));
                if (fds_StandardDT != null && fds_StandardDT.Rows.Count > 0)
                {
                    // Only the first matching standard row is used, because the loop breaks after
                    // one pass; the row order is whatever the query returns.
                    foreach (DataRow dr in fds_StandardDT.Rows)
                    {
                        temp.DISCRETIONID = dr["STANDARDID"].ToString();
                        temp.DISCRETIONSN = dr["EXTEND_1"].ToString();
                        break;
                    }
                }
                else
                {
                    // A null table and an empty table are treated alike, and both discretion
                    // fields are set to empty strings rather than left null.
                    temp.DISCRETIONID = "";
                    temp.DISCRETIONSN = "";
                }
                temp.CASEDEPTKEY = dwxx.ZZBM;
                temp.CASEDEPTNAME = dwxx.ZZMC;
                // The area code is the first six characters of dwxx.Code. Substring runs before
                // CheckIsEmpty, so a null Code or one shorter than six characters throws, and the
                // method returns null.
                temp.AREACODE = CheckIsEmpty(dwxx.Code.Substring(0, 6));
                temp.FLAG = SysPublic.Flag;
                temp.DATAVERVISON = version;
                temp.BELONGTOSYSTEM = SysPublic.BelongToSystem;
                temp.SYNC_STATUS = SysPublic.SyncState;
                temp.CF_SJLY = dwxx.DWQC;
                temp.CF_SJLYDM = dwxx.TYSHXYDM;
                // Both amounts are cast to double when copied onto the record.
                temp.PUNISHMONEY = (double)ybcxjbxx.FMKJE;  //罚没款额
                temp.ILLEGALITYMONEY = (double)ybcxjbxx.HBJE;    //违法所得额
            }
            catch (Exception)
            {
                // Any exception anywhere in the body, such as a failed lookup, a null input or a
                // short unit code, discards the partly filled object. Callers must check for null.
                temp = null;
            }
            return temp;
        }
        /// <summary>
        /// 通过行政处罚决定书对象，法定代表人（行政相对人），案件基本信息获取行政处罚决定对象
        /// </summary>
        /// <param name="jycxjbxx">简易程序基本信息对象</param>
        /// <param name="ajbh">案件编号</param>
        /// <param name="dwxx">责任单位信息</param>
        /// <param name="dsr">当事人</param>
        /// <param name="FDSCase">电子监察案件对象</param>
        /// <returns></returns>
        public static
            FDSNODEPUNISHDECIDE GetObject(JYCXJBXX jycxjbxx, String ajbh, BDWXX dwxx, CheckObject dsr
            , FDSCASE FDSCase, string id, string cflb, int version)
        {
            // The simple-procedure overload follows the same field order as the general one. It
            // takes its law basis and punishment text straight from the record, with no lookups or
            // text extraction.
            FDSNODEPUNISHDECIDE temp = new FDSNODEPUNISHDECIDE();
            try
            {
                temp.SOURCEKEY = String.IsNullOrEmpty(id) ? Guid.NewGuid().ToString() : id;
                temp.CASEID = ajbh;
                // Unlike the general overload, no trailing 案 is trimmed first, so a WFXW already
                // ending in it gets a second one.
                temp.XZCFWS_NAME = jycxjbxx.WFXW + "案";
                temp.NODENAME = "决定";
                // The simple-procedure writ number uses its own literal layout and has no 第 before
                // the sequence number.
                temp.WRITNUMBER = jycxjbxx.XZQHJC + jycxjbxx.CFJGJC + "（" + jycxjbxx.ZFLB + "）简罚〔" + jycxjbxx.NF + "〕" + jycxjbxx.XH + "号";
                temp.OPRATIONTIME = jycxjbxx.CreatedDate;
                temp.PUNISHDECIDETIME = jycxjbxx.CreatedDate;
                temp.PUNISHVALIDDATE = jycxjbxx.CreatedDate.AddDays(15).ToString("yyyy/MM/dd");
                temp.PUBLICDEADLINE = jycxjbxx.CreatedDate.AddYears(5).ToString("yyyy/MM/dd");
                temp.EXTEND_1 = CheckIsEmpty(cflb).Replace(" ", "");
                temp.EXTEND_2 = CheckIsEmpty(dwxx.TYSHXYDM);//统一社会信用代码
                temp.PARTYNAME = SysPublic.getDSRNAME(dsr);
                // The violated-rule text is copied as is; no WFQK or FGYJ lookup and no case-cause
                // fallback happens here.
                temp.LAWBASIS = jycxjbxx.WFFG;
                // The content referenced by CFYJNR is used whole as PUNISHCONTENT, without passing
                // through ExtractPunishReason.
                temp.PUNISHCONTENT = GetDataFromZFWSByKey.GetZFWSContent(jycxjbxx.CFYJNR);//设定处罚依据
                // The same fds_standard query as the general overload is used: quotes are doubled,
                // only the first row is taken, and an absent or empty result gives empty strings.
                DataTable fds_StandardDT = ZJDBHelper.GetDataTable(String.Format("select * from fds_standard where\"POWERID\"= '{0}'", (FDSCase.code + "").Replace("'", "''")));
                if (fds_StandardDT != null && fds_StandardDT.Rows.Count > 0)
                {
                    foreach (DataRow dr in fds_StandardDT.Rows)
                    {
                        temp.DISCRETIONID = dr["STANDARDID"].ToString();
                        temp.DISCRETIONSN = dr["EXTEND_1"].ToString();
                        break;
                    }
                }
                else
                {
                    temp.DISCRETIONID = "";
                    temp.DISCRETIONSN = "";
                }
                temp.CASEDEPTKEY = dwxx.ZZBM;
                temp.CASEDEPTNAME = dwxx.ZZMC;
                // A null Code or one shorter than six characters makes Substring throw, so the
                // method returns null.
                temp.AREACODE = CheckIsEmpty(dwxx.Code.Substring(0, 6));
                temp.FLAG = SysPublic.Flag;
                temp.DATAVERVISON = version;
                temp.BELONGTOSYSTEM = SysPublic.BelongToSystem;
                temp.SYNC_STATUS = SysPublic.SyncState;
                temp.CF_SJLY = dwxx.DWQC;
                temp.CF_SJLYDM = dwxx.TYSHXYDM;
                // The fine here comes from CFJE, while the general overload reads FMKJE; both are
                // cast to double.
                temp.PUNISHMONEY = (double)jycxjbxx.CFJE;  //罚没款额
                temp.ILLEGALITYMONEY = (double)jycxjbxx.HBJE;    //违法所得额
            }
            catch (Exception)
            {
                // As in the general overload, any failure yields null rather than a partial
                // record.
                temp = null;
            }
            return temp;
        }
        /// <summary>
        /// Returns "" for null or empty input and the value unchanged otherwise; whitespace-only
        /// strings are kept as they are.
        /// </summary>
        public static string CheckIsEmpty(string val)
        {
            string val1 = string.Empty;
            if (!string.IsNullOrEmpty(val))
            {
                val1 = val;
            }
            return val1;
        }
        #region 提取行政处罚子类，罚款、没收事项
        /// <summary>
        /// Cuts the punishment passage out of a decision document by trying a chain of start/end
        /// marker pairs. The method has no exception handling, so a null argument or an
        /// out-of-range Substring propagates to the caller.
        /// </summary>
        public static string ExtractPunishReason(string xzcfjabg)

        {
            // Stays empty when the text holds the placeholder writ number, when no marker pair
            // fits, or when the final check clears it, so the caller gets "" in all those cases.
            string strgymm = String.Empty;
            // Text holding the unfilled writ-number placeholder skips all extraction and returns
            // "".
            if (!xzcfjabg.Contains("行政区划简称执法机关简称（执法类别）罚决字〔年份〕第序号号"))
            {
                // Each block below runs only when the block before it missed its start or its end
                // marker (IndexOf gave -1). Indexes start at 0, so a block that never ran does not
                // trigger the next one. The chain therefore stops at the first block that finds
                // both markers, even if that block's length check then fails.
                Int32 indexys = xzcfjabg.IndexOf("现依据");
                // The end marker falls back to a longer phrase only when the shorter one is
                // absent.
                Int32 indexys2 = xzcfjabg.IndexOf("收到本处罚决定书") == -1 ? xzcfjabg.IndexOf("必须在收到本处罚决定书") : xzcfjabg.IndexOf("收到本处罚决定书");
                // The slice runs from the start marker to 7 characters before the end marker. For
                // example, a start at 100 and an end at 150 give length 43, covering indexes 100
                // to 142. The > 1 test requires at least two characters.
                if (indexys != -1 && indexys2 != -1 && indexys2 - indexys - 7 > 1)
                {
                    strgymm = xzcfjabg.Substring(indexys, indexys2 - indexys - 7);
                }
                Int32 indexffzb = 0;
                Int32 indexffzb2 = 0;
                // This block is reached only when the first block missed a marker, because its
                // indexes then hold -1.
                if (indexys == -1 || indexys2 == -1)
                {
                    indexffzb = xzcfjabg.IndexOf("未进行陈述申辩。");
                    indexffzb2 = xzcfjabg.IndexOf("收到本处罚决定书");
                    if (indexffzb != -1 && indexffzb2 != -1 && indexffzb2 - indexffzb - 14 > 1)
                    {
                        // The +8 skips the 8-character start phrase. The length of end − start −
                        // 14 stops the slice 6 characters before the end marker: a start at 10 and
                        // an end at 60 give Substring(18, 36), ending at index 53.
                        strgymm = xzcfjabg.Substring(indexffzb + 8, indexffzb2 - indexffzb - 14);
                    }
                }
                Int32 indexjszf = 0;
                Int32 indexjszf2 = 0;
                // If the previous block never ran, indexffzb stays 0 and this block is skipped,
                // which ends the chain.
                if (indexffzb == -1 || indexffzb2 == -1)
                {
                    indexjszf =
                    xzcfjabg.IndexOf("综上所述");
                    indexjszf2 =
                    xzcfjabg.IndexOf("收到本处罚决定书") == -1 ? xzcfjabg.IndexOf("收到本决定书") : xzcfjabg.IndexOf("收到本处罚决定书");
                    // The end marker here falls back to a shorter phrase when the longer one is
                    // missing; the slice stops 6 characters before the end marker.
                    if (indexjszf != -1 && indexjszf2 != -1 && indexjszf2 - indexjszf - 6 > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexjszf, indexjszf2 - indexjszf - 6);
                    }
                }
                Int32 indexdsr = 0;
                Int32 indexdsr2 = 0;
                if (indexjszf == -1 || indexjszf2 == -1)
                {
                    indexdsr = xzcfjabg.IndexOf("当事人的行为已构成违法。");
                    indexdsr2 = xzcfjabg.IndexOf("收到本处罚决定书");
                    if (indexdsr != -1 && indexdsr2 != -1 && indexdsr2 - indexdsr - 18 > 1)
                    {
                        // The +12 skips the 12-character start phrase, and the length of end −
                        // start − 18 again stops 6 characters before the end marker.
                        strgymm = xzcfjabg.Substring(indexdsr + 12, indexdsr2 - indexdsr - 18);
                    }
                }
                Int32 indexbjg = 0;
                Int32 indexbjg2 = 0;
                // Blocks whose offset is zero keep the start marker in the result and stop exactly
                // at the end marker.
                if (indexdsr == -1 || indexdsr2 == -1)
                {
                    indexbjg = xzcfjabg.IndexOf("本机关认为");
                    indexbjg2 = xzcfjabg.IndexOf("你如不服本处罚决定，可以在收到本处罚决定书");
                    if (indexbjg != -1 && indexbjg2 != -1 && indexbjg2 - indexbjg > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexbjg, indexbjg2 - indexbjg);
                    }
                }
                Int32 indexbjgggz = 0;
                Int32 indexbjgggz2 = 0;
                // Blocks that run later overwrite strgymm whenever their own slice succeeds, so
                // the last successful block in the chain decides the result.
                if (indexbjg == -1 || indexbjg2 == -1)
                {
                    indexbjgggz = xzcfjabg.IndexOf("本机关根据");
                    indexbjgggz2 = xzcfjabg.IndexOf("根据《中华人民共和国行政处罚法》第四十六条第三款之规定");
                    if (indexbjgggz != -1 && indexbjgggz2 != -1 && indexbjgggz2 - indexbjgggz > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexbjgggz, indexbjgggz2 - indexbjgggz);
                    }
                }
                Int32 indexbjgggz11 = 0;
                Int32 indexbjgggz22 = 0;
                // This block tests the same condition as the one before, so the two always run
                // together. When both match, this one's slice overwrites the previous one. The
                // next block's gate depends on the previous block's indexes, not on this one's.
                if (indexbjg == -1 || indexbjg2 == -1)
                {
                    indexbjgggz11 = xzcfjabg.IndexOf("本机关根据");
                    indexbjgggz22 = xzcfjabg.IndexOf("当事人在收到本处罚决定书");
                    if (indexbjgggz11 != -1 && indexbjgggz22 != -1 && indexbjgggz22 - indexbjgggz11 > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexbjgggz11, indexbjgggz22 - indexbjgggz11);
                    }
                }

                Int32 indexcfjd = 0;
                Int32 indexcfjd2 = 0;
                // The +12 start offset and the length of end − start − 23 place the slice 12
                // characters after the start marker and 11 characters before the end marker.
                if (indexbjgggz == -1 || indexbjgggz2 == -1)
                {
                    indexcfjd = xzcfjabg.IndexOf("处罚决定及执行情况");
                    indexcfjd2 = xzcfjabg.IndexOf("建议结案");
                    if (indexcfjd != -1 && indexcfjd2 != -1 && indexcfjd2 - indexcfjd - 23 > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexcfjd + 12, indexcfjd2 - indexcfjd - 23);
                    }
                }
                Int32 indexggg = 0;
                Int32 indexggg2 = 0;
                if (indexcfjd == -1 || indexcfjd2 == -1)
                {
                    indexggg = xzcfjabg.IndexOf("根据国务院");
                    indexggg2 = xzcfjabg.IndexOf("收到本处罚决定书");
                    if (indexggg != -1 && indexggg2 != -1 && indexggg2 - indexggg - 6 > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexggg, indexggg2 - indexggg - 6);
                    }
                }
                Int32 indexjgr = 0;
                Int32 indexjgr2 = 0;
                if (indexggg == -1 || indexggg2 == -1)
                {
                    // The start marker falls back to a second phrase, and the end marker likewise
                    // falls back, each only when its first choice is absent.
                    indexjgr = xzcfjabg.IndexOf("本机关认为") == -1 ?
                    xzcfjabg.IndexOf("本站认为") : xzcfjabg.IndexOf("本机关认为");
                    indexjgr2 =
                    xzcfjabg.IndexOf("当事人必须在收到本") == -1 ? xzcfjabg.IndexOf("收到本处罚决定书") : xzcfjabg.IndexOf("当事人必须在收到本");
                    if (indexjgr != -1 && indexjgr2 != -1 && indexjgr2 - indexjgr - 6 > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexjgr, indexjgr2 - indexjgr - 6);
                    }
                }
                Int32 indexjczl = 0;
                Int32 indexjczl2 = 0;
                // Marker phrases recur across blocks. A later block can match text that an earlier
                // block with a different partner marker missed.
                if (indexjgr == -1 || indexjgr2 == -1)
                {
                    indexjczl = xzcfjabg.IndexOf("当事人经营假农药的行为");
                    indexjczl2 = xzcfjabg.IndexOf("上述罚没款合计");
                    if (indexjczl != -1 && indexjczl2 != -1 && indexjczl2 - indexjczl - 2 > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexjczl, indexjczl2 - indexjczl - 2);
                    }
                }
                Int32 indexbjj = 0;
                Int32 indexbjj2 = 0;
                if (indexjczl == -1 || indexjczl2 == -1)
                {
                    indexbjj = xzcfjabg.IndexOf("本局认为");
                    indexbjj2 = xzcfjabg.IndexOf("收到本处罚决定书");
                    if (indexbjj != -1 && indexbjj2 != -1 && indexbjj2 - indexbjj - 6 > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexbjj, indexbjj2 - indexbjj - 6);
                    }
                }
                Int32 indexbj6 = 0;
                Int32 indexbj62 = 0;
                if (indexbjj == -1 || indexbjj2 == -1)
                {
                    indexbj6 = xzcfjabg.IndexOf("本机关认为");
                    indexbj62 = xzcfjabg.IndexOf("上述罚款");
                    // Here the end marker is a different phrase from the one earlier blocks search
                    // for, so this block can slice text whose closing wording differs.
                    if (indexbj6 != -1 && indexbj62 != -1 && indexbj62 - indexbj6 > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexbj6, indexbj62 - indexbj6);
                    }
                }

                Int32 indexbc = 0;
                Int32 indexbc2 = 0;
                if (indexbj6 == -1 || indexbj62 == -1)
                {
                    indexbc = xzcfjabg.IndexOf("本机关作出行政处罚");
                    indexbc2 = xzcfjabg.IndexOf("根据《中华人民共和国行政处罚法》");
                    if (indexbc != -1 && indexbc2 != -1 && indexbc2 - indexbc > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexbc, indexbc2 - indexbc);
                    }
                }
                Int32 indexgf = 0;
                Int32 indexgf2 = 0;
                if (indexbc == -1 || indexbc2 == -1)
                {
                    indexgf = xzcfjabg.IndexOf("本机关责令当事人");
                    indexgf2 = xzcfjabg.IndexOf("当事人必须在收到");
                    if (indexgf != -1 && indexgf2 != -1 && indexgf2 - indexgf > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexgf, indexgf2 - indexgf);
                    }
                }
                Int32 indexxy = 0;
                Int32 indexxy2 = 0;
                if (indexgf == -1 || indexgf2 == -1)
                {
                    indexxy = xzcfjabg.IndexOf("综合考虑");
                    indexxy2 = xzcfjabg.IndexOf("当事人必须在收到");
                    if (indexxy != -1 && indexxy2 != -1 && indexxy2 - indexxy > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexxy, indexxy2 - indexxy);
                    }
                }
                Int32 indexzhdmk = 0;
                Int32 indexzhdmk2 = 0;
                if (indexxy == -1 || indexxy2 == -1)
                {
                    indexzhdmk = xzcfjabg.IndexOf("综合多方面考虑");
                    indexzhdmk2 = xzcfjabg.IndexOf("当事人必须在收到");
                    if (indexzhdmk != -1 && indexzhdmk2 != -1 && indexzhdmk2 - indexzhdmk > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexzhdmk, indexzhdmk2 - indexzhdmk);
                    }
                }
                Int32 indexbjgjd = 0;
                Int32 indexbjgjd2 = 0;
                if (indexzhdmk == -1 || indexzhdmk2 == -1)
                {
                    indexbjgjd = xzcfjabg.IndexOf("本机关决定");
                    indexbjgjd2 = xzcfjabg.IndexOf("当事人必须在收到");
                    if (indexbjgjd != -1 && indexbjgjd2 != -1 && indexbjgjd2 - indexbjgjd > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexbjgjd, indexbjgjd2 - indexbjgjd);
                    }
                }
                Int32 indexgjg = 0;
                Int32 indexgjg2 = 0;
                if (indexbjgjd == -1 || indexbjgjd2 == -1)
                {
                    indexgjg = xzcfjabg.IndexOf("根据案件评审委员");
                    indexgjg2 = xzcfjabg.IndexOf("当事人必须在收到");
                    if (indexgjg != -1 && indexgjg2 != -1 && indexgjg2 - indexgjg > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexgjg, indexgjg2 - indexgjg);
                    }
                }
                Int32 indexsfg = 0;
                Int32 indexsfg2 = 0;
                if (indexgjg == -1 || indexgjg2 == -1)
                {
                    indexsfg = xzcfjabg.IndexOf("当事人的上述行为违反");
                    indexsfg2 = xzcfjabg.IndexOf("收到本处罚决定");
                    if (indexsfg != -1 && indexsfg2 != -1 && indexsfg2 - indexsfg - 6 > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexsfg, indexsfg2 - indexsfg - 6);
                    }
                }
                Int32 indexzss = 0;
                Int32 indexzss2 = 0;
                if (indexsfg == -1 || indexsfg2 == -1)
                {
                    indexzss = xzcfjabg.IndexOf("综上所述");
                    indexzss2 = xzcfjabg.IndexOf("不予行政处罚");
                    if (indexzss != -1 && indexzss2 != -1 && indexzss2 - indexzss + 7 > 1)
                    {
                        // With +7, the slice extends past the start of the end marker and includes
                        // its 6 characters plus one more.
                        strgymm = xzcfjabg.Substring(indexzss, indexzss2 - indexzss + 7);
                    }
                }
                Int32 indexbjggj = 0;
                Int32 indexbjggj2 = 0;
                if (indexzss == -1 || indexzss2 == -1)
                {
                    indexbjggj = xzcfjabg.IndexOf("本机关认为");
                    indexbjggj2 = xzcfjabg.IndexOf("收到本决定书");
                    if (indexbjggj != -1 && indexbjggj2 != -1 && indexbjggj2 - indexbjggj - 6 > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexbjggj, indexbjggj2 - indexbjggj - 6);
                    }
                }
                Int32 indexxjdc = 0;
                Int32 indexxjdc2 = 0;
                if (indexbjggj == -1 || indexbjggj2 == -1)
                {
                    indexxjdc = xzcfjabg.IndexOf("现经调查核实");
                    indexxjdc2 = xzcfjabg.IndexOf("收到本处罚决定书");
                    if (indexxjdc != -1 && indexxjdc2 != -1 && indexxjdc2 - indexxjdc - 6 > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexxjdc, indexxjdc2 - indexxjdc - 6);
                    }
                }
                Int32 indexczgjd = 0;
                Int32 indexczgjd2 = 0;
                if (indexxjdc == -1 || indexxjdc2 == -1)
                {
                    indexczgjd = xzcfjabg.IndexOf("现根据");
                    indexczgjd2 = xzcfjabg.IndexOf("收到本处罚决定书");
                    if (indexczgjd != -1 && indexczgjd2 != -1 && indexczgjd2 - indexczgjd - 6 > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexczgjd, indexczgjd2 - indexczgjd - 6);
                    }
                }
                Int32 indexxjy = 0;
                Int32 indexxjy2 = 0;
                if (indexczgjd == -1 || indexczgjd2 == -1)
                {
                    // The start prefers one phrase and uses another only if the first is missing;
                    // the slice ends 4 characters before the end marker.
                    indexxjy = xzcfjabg.IndexOf("现根据") == -1 ? xzcfjabg.IndexOf("现依据") : xzcfjabg.IndexOf("现根据");
                    indexxjy2 = xzcfjabg.IndexOf("接到本决定书");
                    if (indexxjy != -1 && indexxjy2 != -1 && indexxjy2 - indexxjy - 4 > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexxjy, indexxjy2 - indexxjy - 4);
                    }
                }
                Int32 indexxjdbh = 0;
                Int32 indexxjdbh2 = 0;
                if (indexxjy == -1 || indexxjy2 == -1)
                {
                    indexxjdbh = xzcfjabg.IndexOf("综合本案证据");
                    indexxjdbh2 = xzcfjabg.IndexOf("当事人必须在收到");
                    if (indexxjdbh != -1 && indexxjdbh2 != -1 && indexxjdbh2 - indexxjdbh - 4 > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexxjdbh, indexxjdbh2 - indexxjdbh - 4);
                    }
                }

                Int32 indexyzzj = 0;
                Int32 indexyzzj2 = 0;
                if (indexxjdbh == -1 || indexxjdbh2 == -1)
                {
                    // The start marker is a short, common phrase, so its first occurrence anywhere
                    // in the document sets the start.
                    indexyzzj = xzcfjabg.IndexOf("依照");
                    indexyzzj2 = xzcfjabg.IndexOf("当事人在收到");
                    if (indexyzzj != -1 && indexyzzj2 != -1 && indexyzzj2 - indexyzzj - 4 > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexyzzj, indexyzzj2 - indexyzzj - 4);
                    }
                }
                Int32 indexbjgijd = 0;
                Int32 indexbjgijd2 = 0;
                if (indexyzzj == -1 || indexyzzj2 == -1)
                {
                    indexbjgijd = xzcfjabg.IndexOf("本机关认定");
                    indexbjgijd2 = xzcfjabg.IndexOf("当事人必须在收到");
                    if (indexbjgijd != -1 && indexbjgijd2 != -1 && indexbjgijd2 - indexbjgijd > 1)
                    {
                        strgymm =
                        xzcfjabg.Substring(indexbjgijd, indexbjgijd2 - indexbjgijd);
                    }
                }

                Int32 indexjcza = 0;
                Int32 indexjcza2 = 0;
                if (indexbjgijd == -1 || indexbjgijd2 == -1)
                {
                    indexjcza = xzcfjabg.IndexOf("经调查证实");
                    indexjcza2 = xzcfjabg.IndexOf("当事人在收到本处罚决定书");
                    if (indexjcza != -1 && indexjcza2 != -1 && indexjcza2 - indexjcza > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexjcza, indexjcza2 - indexjcza);
                    }
                }
                Int32 indexyju = 0;
                Int32 indexyju2 = 0;
                if (indexjcza == -1 || indexjcza2 == -1)
                {
                    indexyju = xzcfjabg.IndexOf("依据《农药管理条例》");
                    indexyju2 = xzcfjabg.IndexOf("被处罚人必须在收到本处罚决定书");
                    if (indexyju != -1 && indexyju2 != -1 && indexyju2 - indexyju > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexyju, indexyju2 - indexyju);
                    }
                }
                Int32 indexyjsf = 0;
                Int32 indexyjsf2 = 0;
                if (indexyju == -1 || indexyju2 == -1)
                {
                    indexyjsf = xzcfjabg.IndexOf("依据《饲料和饲料添加剂管理条例》");
                    indexyjsf2 = xzcfjabg.IndexOf("当事人必须在收到本处罚决定书");
                    if (indexyjsf != -1 && indexyjsf2 != -1 && indexyjsf2 - indexyjsf > 1)
                    {
                        strgymm = xzcfjabg.Substring(indexyjsf, indexyjsf2 - indexyjsf);
                    }
                }
                Int32 indexsbdgjd = 0;
                Int32 indexsbdgjd2 = 0;
                if (indexyjsf == -1 || indexyjsf2 == -1)
                {
                    indexsbdgjd = xzcfjabg.IndexOf("申辩意见");
                    indexsbdgjd2 = xzcfjabg.IndexOf("当事人必须在收到本处罚决定书");
                    if (indexsbdgjd != -1 && indexsbdgjd2 != -1 && indexsbdgjd2 - indexsbdgjd > 1)
                    {
                        // The slice starts 8 characters after the 4-character start phrase, and
                        // its length is the full distance between the markers. It therefore ends 8
                        // characters past where the end marker begins.
                        strgymm = xzcfjabg.Substring(indexsbdgjd + 8, indexsbdgjd2 - indexsbdgjd);
                    }
                }
                // A result containing this phrase is discarded, so the method returns "" in that
                // case.
                if (strgymm.Contains("罚没款共计。"))
                {
                    strgymm = "";
                }
            }
            // Returns "" when the placeholder check fails or no marker pair produced a slice.
            return strgymm;
        }
        #endregion
    }
}
