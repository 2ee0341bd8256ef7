/*
 * Reads six positional arguments, points the local case store, the exchange store and PostgreSQL
 * at the connections they give, and loads a unit and a party by ID. It then builds the push
 * objects for one case and saves them to the exchange store. Build tries the general-procedure
 * record first and falls back to the simple-procedure record. In both branches the
 * penalty-decision object is built before the execution node, because that node takes the decision
 * as input. Objects that come back null are dropped before the save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIRATEC;
using DataAccess;
using NYZFModel;
using ZJANXXTSObject;
using ZJSJTSModel;

namespace PushCase
{
    /// <summary>
    /// 示例：把本地案件库中的一个案件生成提送浙江省的数据对象，保存到交换库
    /// 用法：PushCase.exe 本地库文件 交换库连接 PostgreSQL连接 案件ID 单位ID 当事人ID
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            // The arguments are, in order: local store file, exchange connection, PostgreSQL
            // connection, case ID, unit ID and party ID. With fewer than six, an
            // IndexOutOfRangeException is thrown before anything is saved.
            DBHelper.connectionString = "Data Source=" + args[0];
            // NHDBHelper is given the string that was just built for DBHelper, so these two lines
            // must stay in this order.
            NHDBHelper.SetConnectionString(DBHelper.connectionString);
            ZJNHDBHelperTS.SetConnectionString(args[1]);
            ZJDBHelper.postgresqlConnection = args[2];
            BDWXX dwxx = NHDBHelper.FindById<BDWXX>(args[4]);
            CheckObject dsr = NHDBHelper.FindById<CheckObject>(args[5]);
            // Builders can return null, for example the execution node when there is no decision,
            // so nulls are filtered out before SaveOrUpdateObjs.
            IList<object> objs = Build(args[3], dwxx, dsr).Where(o => o != null).ToList();
            ZJNHDBHelperTS.SaveOrUpdateObjs(objs);
            foreach (object obj in objs)
            {
                Console.WriteLine("已保存 " + obj.GetType().Name);
            }
            // Zero is returned only when every step above finished without throwing; the
            // end-to-end test asserts this value.
            return 0;
        }

        /// <summary>
        /// 生成一个案件（一般程序或简易程序）的全部提送数据对象
        /// </summary>
        public static IEnumerable<object> Build(string ajbh, BDWXX dwxx, CheckObject dsr)
        {
            int version = SysPublic.DataVersion;
            YBCXJBXX ybcx = NHDBHelper.FindById<YBCXJBXX>(ajbh);
            // If an ID exists as both a general and a simple case, the general-procedure record
            // wins.
            if (ybcx != null)
            {
                // The decision document is found by DocID equal to the case ID and by its title.
                // When none exists, PenaltyDecisionBuilder returns null, and that null is later
                // filtered out.
                ZFWS ws = NHDBHelper.GetObjectByPropertyName<ZFWS>("DocID", ajbh, "WSMC", "行政处罚决定书");
                // fdsCase is passed into the decision builder, whose discretion-standard lookup
                // uses its code.
                FDSCASE fdsCase = CaseObjectBuilder.GetObject(ybcx, dwxx, ajbh, ybcx.ZFLB, version);
                FDSNODEPUNISHDECIDE cfjd = PenaltyDecisionBuilder.GetObject(ws, ybcx, ajbh, dwxx, dsr, fdsCase, null, null, version);
                return new object[]
                {
                    fdsCase, AcceptanceNodeMapper.GetObject(ybcx, ajbh, dwxx, version),
                    EvidenceNodeMapper.GetObject(ybcx, null, ajbh, dwxx, dsr, null, true, version),
                    CasePunishNodeBuilder.GetObject(ybcx, null, ajbh, dwxx, dsr, null, true, version),
                    CaseRatifyNodeBuilder.GetObject(ybcx, null, ajbh, dwxx, dsr, null, true, version), cfjd,
                    ExecutionNodeMapper.GetObject(null, ajbh, dwxx, cfjd, ws, null, version),
                    CaseClosingNodeBuilder.GetObject(null, ajbh, dwxx, ws, version),
                    PartyMapper.GetObject(dsr, ajbh, dwxx, null, version)
                };
            }
            // An ID found in neither table ends in an ArgumentException, which Main does not
            // catch.
            JYCXJBXX jycx = NHDBHelper.FindById<JYCXJBXX>(ajbh);
            if (jycx == null)
            {
                throw new ArgumentException("本地案件库中没有此案件：" + ajbh);
            }
            // The simple procedure has no decision document, so the decision and closing nodes are
            // built from the JYCXJBXX fields, with null passed where a document would go.
            FDSCASE simpleCase = CaseObjectBuilder.GetObject(jycx, dsr, dwxx, ajbh, jycx.ZFLB, version);
            FDSNODEPUNISHDECIDE simpleDecision = PenaltyDecisionBuilder.GetObject(jycx, ajbh, dwxx, dsr, simpleCase, null, null, version);
            return new object[]
            {
                simpleCase, AcceptanceNodeMapper.GetObject(jycx, ajbh, dwxx, version),
                EvidenceNodeMapper.GetObject(null, jycx, ajbh, dwxx, dsr, null, false, version),
                CasePunishNodeBuilder.GetObject(null, jycx, ajbh, dwxx, dsr, null, false, version),
                CaseRatifyNodeBuilder.GetObject(null, jycx, ajbh, dwxx, dsr, null, false, version), simpleDecision,
                ExecutionNodeMapper.GetObject(jycx, ajbh, dwxx, simpleDecision, null, null, version),
                CaseClosingNodeBuilder.GetObject(jycx, ajbh, dwxx, null, version),
                SimplePartyMapper.GetObject(jycx, ajbh, dwxx, dsr)
            };
        }
    }
}
