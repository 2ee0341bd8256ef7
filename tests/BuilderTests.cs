/*
 * xUnit tests that save cases, documents and lookup rows into the local store, insert power and
 * standard rows into PostgreSQL, and then check the fields each builder and mapper produces. xUnit
 * makes a new instance per test, so Stores.Init runs before every test. IDs from Stores.NewId keep
 * one test's rows from matching another's in the shared databases. The last test runs the PushCase
 * example in-process and counts the rows it wrote.
 */
using System;
using System.Linq;
using System.Text;
using BRIRATEC;
using NYZFModel;
using Xunit;
using ZJANXXTSObject;
using ZJSJTSModel;

namespace Tests
{
    /// <summary>
    /// 提送数据对象的生成（ZJANXXTSObject）：案件放在本地案件库与 PostgreSQL 中
    /// </summary>
    public class BuilderTests
    {
        /// <summary>
        /// A fixed creation time lets date fields that fall back to CreatedDate be compared
        /// exactly.
        /// </summary>
        private static readonly DateTime Created = new DateTime(2024, 3, 1, 9, 0, 0);
        /// <summary>
        /// The tests expect AREACODE to be the first six digits of this twelve-digit Code.
        /// </summary>
        private static readonly BDWXX Unit = new BDWXX { ZZBM = "001", ZZMC = "县农业局", Code = "330100000000", DWQC = "某县农业农村局", TYSHXYDM = "11330100X" };
        /// <summary>
        /// An individual party with both a shop name and an operator, which produces the
        /// "shop（person）" party name expected later.
        /// </summary>
        private static readonly CheckObject Person = new CheckObject { QYMDMC = "某某农资经营部", DXLB = "个人", FRFZR = "张三", JYZ = "张三", SFZ = "3301", XB = "男" };

        public BuilderTests() { Stores.Init(); }

        /// <summary>DCSoft XML 文书，base64</summary>
        private static string Doc(string text)
        {
            // Wraps the text in a one-paragraph XML document and base64-encodes its UTF-8 bytes;
            // GetZFWSContent turns such a value back into the plain text.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes("<XTextDocument><XParagraph>" + text + "</XParagraph></XTextDocument>"));
        }

        /// <summary>
        /// Save returns the stored object, whose ID then serves as DocID for documents. The
        /// optional arguments steer the power lookup (wfxw) and the law-basis lookup (wfxwCode,
        /// ay).
        /// </summary>
        private static YBCXJBXX General(string wfxw = "涉嫌经营假农药案", string wfxwCode = null, string ay = "经营假农药案")
        {
            return (YBCXJBXX)NHDBHelper.Save((object)new YBCXJBXX
            {
                AY = ay, AJMC = "某某经营假农药", AJLY = "群众举报", ZFLB = "农药", WFQK = "当事人经营假农药。", WFXW = wfxw, WFXWCode = wfxwCode,
                ZFRY = "赵一、钱二", ZFRYZH1 = "浙1", ZFRYZH2 = "浙2", XZQHJC = "某", CFJGJC = "农", NF = "2024", XH = "12",
                LASJ = "2024-02-28", FMKJE = 5000, HBJE = 1200, CreatedDate = Created
            });
        }

        /// <summary>
        /// A fresh ID is appended to WFXW so each simple case has its own cause and case name.
        /// </summary>
        private static JYCXJBXX Simple(string sfgk = "公开")
        {
            return (JYCXJBXX)NHDBHelper.Save((object)new JYCXJBXX
            {
                SFGK = sfgk, AJLY = "检查发现", ZFLB = "种子", WFXW = "经营劣种子" + Stores.NewId(), WFSS = Doc("在基地经营劣种子"), WFFG = "《种子法》第七十五条",
                CFYJNR = Doc("罚款二千元"), ZFRY = "吴六 郑七", XZQHJC = "某", CFJGJC = "农", NF = "2024", XH = "3", CFRQ = "2024-04-02", CFJE = 2000, HBJE = 300, CreatedDate = Created
            });
        }

        private static ZFWS Document(string docId, string wsmc, string text, DateTime created)
        {
            return (ZFWS)NHDBHelper.Save((object)new ZFWS { DocID = docId, WSMC = wsmc, WSNR = Doc(text), CreatedDate = created });
        }

        [Fact]
        public void CaseRegistrationLooksUpThePower()
        {
            // The unique core appears both in the power row's YSCONTENT and in the case's WFXW.
            // The expected POWERID is the row's code column, and the expected code is its POWERID
            // column.
            string core = "经营假农药" + Stores.NewId();
            Stores.Pg($"insert into fds_power (\"POWERID\", code, \"YSCONTENT\") values ('P-{core}', 'C-{core}', '对{core}的处罚')");
            YBCXJBXX ybcx = General("涉嫌" + core + "案");
            // The words 仓库 and 办公室 in this filing document are expected back as CASEOCCURADDR
            // "仓库,办公室". The ZFLB argument "01.农药" is expected to give CASE_TYPE "01".
            Document(ybcx.ID, "行政处罚立案审批表", "案发于仓库和办公室", Created);
            FDSCASE general = CaseObjectBuilder.GetObject(ybcx, Unit, "A1", "01.农药", 3);
            Assert.Equal(new[] { "01", "C-" + core, "P-" + core, "某某经营假农药案", "01", "仓库,办公室", "0", "330100" },
                new[] { general.CASE_TYPE, general.POWERID, general.code, general.CASENAME, general.CASEHAPPENSOURCE, general.CASEOCCURADDR, general.PUBLICSTYLE, general.AREACODE });

            // A case marked not public gets PUBLICSTYLE "1" and a fixed NOPUBLICINFO. Its name is
            // the party name, then WFXW, then 案. A null ZFLB leaves CASE_TYPE null, and no power
            // match gives empty POWERID and code.
            JYCXJBXX jycx = Simple("不公开");
            FDSCASE simple = CaseObjectBuilder.GetObject(jycx, Person, Unit, "A2", null, 3);
            Assert.Equal(new[] { "", "", "1", "测试案件", "某某农资经营部" + jycx.WFXW + "案", "在基地经营劣种子", "基地", "05" },
                new[] { simple.POWERID, simple.code, simple.PUBLICSTYLE, simple.NOPUBLICINFO, simple.CASENAME, simple.CASECONTENT, simple.CASEOCCURADDR, simple.CASEHAPPENSOURCE });
            Assert.Null(simple.CASE_TYPE);
            // An empty cause also yields an empty POWERID.
            Assert.Equal("", CaseObjectBuilder.GetObject(General(""), Unit, "A1", null, 3).POWERID);

            // CaseMapper gives CASEMONEY from CFJE as a double, so 2000 becomes 2000.0.
            FDSCASE mapped = CaseMapper.GetObject(jycx, "A3", Unit);
            Assert.Equal(new object[] { "1", "在基地经营劣种子", 2000.0, SysPublic.CaseDeptName }, new object[] { mapped.TYPE, mapped.CASECONTENT, mapped.CASEMONEY, mapped.CASEDEPTNAME });
        }

        [Fact]
        public void CaseSourcesAndDatesAreMapped()
        {
            // Null maps to a single space and the six named sources map to 01 through 06 in order.
            // Earlier, the general case's 群众举报 was expected as 01 and the simple case's 检查发现 as
            // 05.
            Assert.Equal(new[] { " ", "01", "02", "03", "04", "05", "06" },
                new[] { null, "社会举报", "上级交办", "下级行政机构报请", "有关部门移送", "在行政检查中发现", "其他" }.Select(CaseObjectBuilder.MapCaseSource));
            // A Chinese date with an unpadded month and day becomes zero-padded with a midnight
            // time, and an empty input gives a single space.
            Assert.Equal("2024-03-05 00:00:00", CaseObjectBuilder.DateTimeTypeChange("2024年3月5日"));
            Assert.Equal("2024-12-25 00:00:00", CaseObjectBuilder.DateTimeTypeChange("2024-12-25"));
            Assert.Equal(" ", CaseObjectBuilder.DateTimeTypeChange(""));
        }

        [Fact]
        public void CaseNodesOfBothProcedures()
        {
            YBCXJBXX ybcx = General();
            JYCXJBXX jycx = Simple();
            // Officer IDs are expected to be resolved from the names in ZFRY rather than copied
            // from ZFRYZH. WRITNUMBER is expected to be XZQHJC + CFJGJC + （ZFLB）罚决字〔NF〕第XH号.
            FDSNODECASE accepted = AcceptanceNodeMapper.GetObject(ybcx, "A1", Unit, 3);
            Assert.Equal(new object[] { "浙农业0000001,浙农业0000002", new DateTime(2024, 2, 28), "某农（农药）罚决字〔2024〕第12号" }, new object[] { accepted.HANDLEPERSONIDS, accepted.CACETIME, accepted.WRITNUMBER });
            // With no names, ZFRYZH1 and ZFRYZH2 are joined ("a,b"), HANDLEPERSONS is just the
            // separator, and CACETIME falls back to CreatedDate.
            FDSNODECASE simpleAccepted = AcceptanceNodeMapper.GetObject(new JYCXJBXX { ZFRYZH1 = "a", ZFRYZH2 = "b", CreatedDate = Created }, "A2", Unit, 3);
            Assert.Equal(new object[] { ",", "a,b", Created }, new object[] { simpleAccepted.HANDLEPERSONS, simpleAccepted.HANDLEPERSONIDS, simpleAccepted.CACETIME });
            // Names separated by a space resolve just like names separated by 、.
            Assert.Equal("浙农业0000005,浙农业0000006", AcceptanceNodeMapper.GetObject(jycx, "A2", Unit, 3).HANDLEPERSONIDS);
            Assert.Equal("浙农业0000001,浙农业0000002", AcceptanceNodeMapper.GetObject(new JYCXJBXX { ZFRY = "赵一、钱二", CreatedDate = Created }, "A2", Unit, 3).HANDLEPERSONIDS);

            // FACT comes from WFQK for a general case and from the decoded WFSS for a simple case.
            Assert.Equal("当事人经营假农药。", EvidenceNodeMapper.GetObject(ybcx, null, "A1", Unit, Person, null, true, 3).FACT);
            Assert.Equal("在基地经营劣种子", EvidenceNodeMapper.GetObject(null, jycx, "A2", Unit, Person, "K", false, 3).FACT);

            DateTime informed = new DateTime(2024, 3, 10);
            // APPRIZETIME is expected from the CreatedDate of the prior-notice document.
            Document(ybcx.ID, "行政处罚事先告知书", "告知", informed);
            Assert.Equal(informed, CasePunishNodeBuilder.GetObject(ybcx, null, "A1", Unit, Person, null, true, 3).APPRIZETIME);
            // For a simple case, APPRIZETIME is CFRQ, a null party gives a single-space PARTYNAME,
            // and the source key passes through.
            FDSNODEPUNISHIMPART simpleInform = CasePunishNodeBuilder.GetObject(null, jycx, "A2", Unit, null, "K", false, 3);
            Assert.Equal(new object[] { new DateTime(2024, 4, 2), " ", "K" }, new object[] { simpleInform.APPRIZETIME, simpleInform.PARTYNAME, simpleInform.SOURCEKEY });

            // CASENAME is AY, RATIFYPERSON is ZFRY and the opinion is the fixed 同意; a simple
            // case's CASENAME is WFXW plus 案.
            FDSNODECASERATIFYINFO ratify = CaseRatifyNodeBuilder.GetObject(ybcx, null, "A1", Unit, Person, null, true, 3);
            Assert.Equal(new[] { "经营假农药案", "赵一、钱二", "同意" }, new[] { ratify.CASENAME, ratify.RATIFYPERSON, ratify.RATIFYOPINION });
            Assert.Equal(jycx.WFXW + "案", CaseRatifyNodeBuilder.GetObject(null, jycx, "A2", Unit, Person, null, false, 3).CASENAME);

            ZFWS decision = new ZFWS { CreatedDate = new DateTime(2024, 3, 20) };
            // The result is the decision's PUNISHCONTENT, the time is the document's CreatedDate,
            // and version 3 is stored as the string "3".
            FDSNODERESULT executed = ExecutionNodeMapper.GetObject(null, "A1", Unit, new FDSNODEPUNISHDECIDE { PUNISHCONTENT = "罚款" }, decision, null, 3);
            Assert.Equal(new object[] { "罚款", decision.CreatedDate, "3" }, new object[] { executed.EXECUTERESULT, executed.EXECUTETIME, executed.DATAVERVISON });
            Assert.Equal(new DateTime(2024, 4, 2), ExecutionNodeMapper.GetObject(jycx, "A2", Unit, new FDSNODEPUNISHDECIDE(), null, null, 3).OPRATIONTIME);
            // A null decision yields no execution node, which is why the example filters out
            // nulls.
            Assert.Null(ExecutionNodeMapper.GetObject(jycx, "A2", Unit, null, null, null, 3));

            // End time comes from the decision document for general cases and from CFRQ for simple
            // ones. CaseClosingNodeMapper instead uses CreatedDate and SysPublic.DataVersion.
            Assert.Equal(decision.CreatedDate, CaseClosingNodeBuilder.GetObject(null, "A1", Unit, decision, 3).ENDTIME);
            Assert.Equal(new DateTime(2024, 4, 2), CaseClosingNodeBuilder.GetObject(jycx, "A2", Unit, null, 3).ENDTIME);
            FDSNODEYSCASE closed = CaseClosingNodeMapper.GetObject(jycx, "A2", Unit);
            Assert.Equal(new object[] { Created, SysPublic.DataVersion, "结案" }, new object[] { closed.ENDTIME, closed.DATAVERVISON, closed.NODENAME });
        }

        [Fact]
        public void PenaltyDecisionTakesItsLawBasisFromWFQKAndFGYJOrFromTheCause()
        {
            // Law basis chain: the WFQK row for WFXWCode points, via its FGYJ value, to an FGYJ
            // row whose CFYJ text becomes LAWBASIS.
            string tag = Stores.NewId();
            NHDBHelper.Save((object)new WFQK { NO = tag + "1", FGYJ = tag + "F" });
            NHDBHelper.Save((object)new FGYJ { NO = tag + "F", CFYJ = "《农药管理条例》第五十五条" });
            // WFQK rows whose FGYJ is not an FGYJ number: one is still expected to give a fixed
            // article text, the other an empty basis.
            NHDBHelper.Save((object)new WFQK { NO = tag + "2", FGYJ = "农药2123-1" });
            NHDBHelper.Save((object)new WFQK { NO = tag + "3", FGYJ = "无此法规" });
            // The standard row is linked by POWERID to FDSCASE.code "P-tag" and supplies
            // DISCRETIONID and DISCRETIONSN.
            Stores.Pg($"insert into fds_standard (\"STANDARDID\", \"POWERID\", \"EXTEND_1\") values ('S-{tag}', 'P-{tag}', '一档')");
            ZFWS ws = new ZFWS { CreatedDate = new DateTime(2024, 3, 20) };
            // The extension argument " 罚 款 " is expected back as EXTEND_1 "罚款", with its spaces
            // removed.
            Func<YBCXJBXX, FDSNODEPUNISHDECIDE> decide = y => PenaltyDecisionBuilder.GetObject(ws, y, "A1", Unit, Person, new FDSCASE { code = "P-" + tag }, null, " 罚 款 ", 3);

            YBCXJBXX ybcx = General(wfxwCode: tag + "1");
            // PUNISHCONTENT is expected to be the text up to the full stop before 当事人必须.
            // PUNISHVALIDDATE is fifteen days after the document's creation, and the two amounts
            // come from FMKJE and HBJE.
            Document(ybcx.ID, "行政处罚决定书", "现依据《农药管理条例》第五十五条，决定罚款五千元。当事人必须在收到本处罚决定书之日起十五日内缴纳。", ws.CreatedDate);
            FDSNODEPUNISHDECIDE found = decide(ybcx);
            Assert.Equal(new object[] { "《农药管理条例》第五十五条", "现依据《农药管理条例》第五十五条，决定罚款五千元", "S-" + tag, "一档", "罚款", "2024/04/04", 5000.0, 1200.0 },
                new object[] { found.LAWBASIS, found.PUNISHCONTENT, found.DISCRETIONID, found.DISCRETIONSN, found.EXTEND_1, found.PUNISHVALIDDATE, found.PUNISHMONEY, found.ILLEGALITYMONEY });
            // With no WFQK match, the basis is expected to follow from the cause AY instead.
            Assert.Equal("《农药管理条例》第二十八条第一款", decide(General(wfxwCode: tag + "2")).LAWBASIS);
            Assert.Equal("", decide(General(wfxwCode: tag + "3")).LAWBASIS);
            Assert.Equal("《兽药管理条例》第六十二条", decide(General(wfxwCode: "none", ay: "未按照国家有关兽药安全使用规定使用兽药案")).LAWBASIS);
            Assert.Equal("《肥料登记管理办法》第二十七条第一项", decide(General(wfxwCode: "none", ay: "销售未取得登记证的肥料产品案")).LAWBASIS);
            // An FDSCASE without code leaves both discretion fields empty.
            FDSNODEPUNISHDECIDE noStandard = PenaltyDecisionBuilder.GetObject(ws, ybcx, "A1", Unit, Person, new FDSCASE(), null, null, 3);
            Assert.Equal(new[] { "", "" }, new[] { noStandard.DISCRETIONID, noStandard.DISCRETIONSN });
            // No decision document means no decision object.
            Assert.Null(PenaltyDecisionBuilder.GetObject(null, ybcx, "A1", Unit, Person, new FDSCASE(), null, null, 3));

            JYCXJBXX jycx = Simple();
            // A simple case takes its basis from WFFG and its content from the decoded CFYJNR.
            // WRITNUMBER follows the pattern 简罚〔NF〕XH号.
            FDSNODEPUNISHDECIDE simple = PenaltyDecisionBuilder.GetObject(jycx, "A2", Unit, Person, new FDSCASE { code = "P-" + tag }, "K", null, 3);
            Assert.Equal(new object[] { "《种子法》第七十五条", "罚款二千元", "S-" + tag, 2000.0, "某农（种子）简罚〔2024〕3号" },
                new object[] { simple.LAWBASIS, simple.PUNISHCONTENT, simple.DISCRETIONID, simple.PUNISHMONEY, simple.WRITNUMBER });
            // A null unit yields no simple-case decision.
            Assert.Null(PenaltyDecisionBuilder.GetObject(jycx, "A2", null, Person, new FDSCASE(), null, null, 3));
        }

        [Fact]
        public void ExtractPunishReasonFollowsTheDecisionWording()
        {
            // Text starting at 现依据 is cut before 。当事人必须, without the full stop. Text starting at
            // 本机关认为 keeps its full stop and ends before the following sentence. A lone 综上所述
            // sentence is kept whole.
            Assert.Equal("现依据《条例》，决定罚款", PenaltyDecisionBuilder.ExtractPunishReason("经查。现依据《条例》，决定罚款。当事人必须在收到本处罚决定书之日起"));
            Assert.Equal("本机关认为当事人违法，决定罚款。", PenaltyDecisionBuilder.ExtractPunishReason("经查。本机关认为当事人违法，决定罚款。上述罚款缴入国库。"));
            Assert.Equal("综上所述，依法不予行政处罚。", PenaltyDecisionBuilder.ExtractPunishReason("综上所述，依法不予行政处罚。"));
            // When 现依据 follows the unfilled document-number template, the tests expect an empty
            // reason.
            Assert.Equal("", PenaltyDecisionBuilder.ExtractPunishReason("行政区划简称执法机关简称（执法类别）罚决字〔年份〕第序号号 现依据……"));
        }

        [Fact]
        public void PartiesAndTheirNames()
        {
            // An individual is expected as type 1 with card type 31 and the SFZ number; a unit as
            // type 2 with card type 53 and YYZZH. DUTYPEOPLEPERSON is JYZ, and the source key
            // passes through.
            FDSPARTY person = PartyMapper.GetObject(Person, "A1", Unit, null, 3);
            Assert.Equal(new[] { "1", "31", "3301", "某某农资经营部（张三）", "张三" }, new[] { person.USERTYPE, person.USERCARDTYPE, person.USERCODE, person.USERNAME, person.DUTYPEOPLEPERSON });
            FDSPARTY company = PartyMapper.GetObject(new CheckObject { QYMDMC = "某公司", DXLB = "单位", YYZZH = "9133", JYZ = "李四" }, "A1", Unit, "K", 3);
            Assert.Equal(new[] { "2", "53", "9133", "某公司", "李四", "K" }, new[] { company.USERTYPE, company.USERCARDTYPE, company.USERCODE, company.USERNAME, company.DUTYPEOPLEPERSON, company.SOURCEKEY });

            FDSPARTY simple = SimplePartyMapper.GetObject(null, "A2", Unit, Person);
            Assert.Equal(new[] { "1", "31", "某某农资经营部（张三）" }, new[] { simple.USERTYPE, simple.USERCARDTYPE, simple.USERNAME });
            FDSPARTY simpleCompany = SimplePartyMapper.GetObject(null, "A2", Unit, new CheckObject { QYMDMC = "某公司", DXLB = "单位", YYZZH = "9133" });
            Assert.Equal(new[] { "2", "53", "9133" }, new[] { simpleCompany.USERTYPE, simpleCompany.USERCARDTYPE, simpleCompany.USERCODE });
            // A null party gives type 2 with a single-space name and code.
            FDSPARTY nobody = SimplePartyMapper.GetObject(null, "A2", Unit, null);
            Assert.Equal(new[] { "2", " ", " " }, new[] { nobody.USERTYPE, nobody.USERNAME, nobody.USERCODE });

            // Expected getDSRNAME cases: null gives a space, and no shop name gives empty.
            // Otherwise the name is the shop plus FRFZR, else JYZ, in brackets, with FRFZR
            // preferred when both are set. 某某店 stays bare, an already-bracketed name is not
            // doubled, and a unit gets only the shop name.
            Assert.Equal(new[] { " ", "", "某某农资经营部（李四）", "某某农资经营部（王五）", "某某农资经营部（张三）", "某某店", "某某农资经营部（张三）", "某某农资经营部" },
                new[]
                {
                    null,
                    new CheckObject { DXLB = "个人", FRFZR = "张三" },
                    new CheckObject { QYMDMC = "某某农资经营部", DXLB = "个人", JYZ = "李四" },
                    new CheckObject { QYMDMC = "某某农资经营部", DXLB = "个人", FRFZR = "王五" },
                    new CheckObject { QYMDMC = "某某农资经营部", DXLB = "个人", FRFZR = "张三", JYZ = "李四" },
                    new CheckObject { QYMDMC = "某某店", DXLB = "个人", FRFZR = "张三", JYZ = "李四" },
                    new CheckObject { QYMDMC = "某某农资经营部（张三）", DXLB = "个人", FRFZR = "张三", JYZ = "张三" },
                    new CheckObject { QYMDMC = "某某农资经营部", DXLB = "单位", FRFZR = "张三" },
                }.Select(SysPublic.getDSRNAME));
        }

        [Fact]
        public void DocumentTextAndThePlacesItNames()
        {
            // GetZFWS returns the stored WSNR for a matching title and DocID, or empty when there
            // is none.
            string docId = Stores.NewId();
            Document(docId, "行政处罚立案审批表", "地点：门市部与基地", Created);
            string wsnr = GetDataFromZFWSByKey.GetZFWS("行政处罚立案审批表", docId);
            Assert.Equal("地点：门市部与基地", GetDataFromZFWSByKey.GetZFWSContent(wsnr));
            Assert.Equal("", GetDataFromZFWSByKey.GetZFWS("行政处罚决定书", docId));
            Assert.Equal("", GetDataFromZFWSByKey.GetZFWSContent(""));
            // Expected place keys: empty text and text naming no known place both give 门市部. Found
            // places are comma-joined, not always in text order, and 成本仓库 also yields 仓库.
            Assert.Equal(new[] { "门市部", "基地,门市部", "经营部,仓库,成本仓库", "门市部", "生产车间,原料车间" },
                new[] { "", wsnr, Doc("经营部的成本仓库"), Doc("田间"), Doc("生产车间和原料车间") }.Select(w => GetDataFromZFWSByKey.GetDataByKey(w, "场所")));
        }

        [Fact]
        public void TheExamplePushesACaseIntoTheExchangeDatabase()
        {
            BDWXX unit = (BDWXX)NHDBHelper.Save((object)new BDWXX { ZZBM = "001", ZZMC = "县农业局", Code = "330100000000", DWQC = "某县农业农村局" });
            CheckObject party = (CheckObject)NHDBHelper.Save((object)new CheckObject { QYMDMC = "某某农资经营部", DXLB = "个人", JYZ = "张三" });
            YBCXJBXX ybcx = General();
            Document(ybcx.ID, "行政处罚决定书", "现依据《条例》，决定罚款。当事人必须在收到本处罚决定书之日起", Created);
            // After each run, each of these nine tables must hold exactly one row for the case.
            string[] tables = { "FDSCASE", "FDSNODECASE", "FDSNODETAKEEVIDENCE", "FDSNODEPUNISHIMPART", "FDSNODECASERATIFYINFO", "FDSNODEPUNISHDECIDE", "FDSNODERESULT", "FDSNODEYSCASE", "FDSPARTY" };
            foreach (string id in new[] { ybcx.ID, Simple().ID })
            {
                // Main runs once for a general case and once for a simple case, using the same
                // stores the tests write to.
                Assert.Equal(0, PushCase.Program.Main(new[] { Stores.LocalStore, Stores.Exchange, Stores.Postgres, id, unit.ID, party.ID }));
                Assert.All(tables, t => Assert.Equal(1L, Convert.ToInt64(DataAccess.MySqlNHibernateHelper.ExecuteSqlQuery($"select count(*) from {t} where CASEID = '{id}'")[0])));
            }
        }
    }
}
