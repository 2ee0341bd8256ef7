/*
 * Checks the cloud data helpers against PostgreSQL: the static BaseSV calls, a DBBaseSvc instance,
 * and the NHDBHelper imported here. xUnit builds a new CloudDbTests for each test, so each test
 * gets its own tag. The tag serves as the ID prefix and as the AY value, which lets every query
 * keep to one test's rows even though the database is shared. Most tests first save rows through
 * Cases, then read them back through the query, ordering, existence and delete calls, and finally
 * check what is left.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using HLWJGCloudDB;
using NYZFModel;
using QGHLWJGModel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 云端数据服务（HLWJGCloudDB，PostgreSQL）；DbConn 来自测试的配置文件
    /// </summary>
    public class CloudDbTests
    {
        /// <summary>
        /// Calling Stores.NewId also runs the Stores static constructor, so the connection strings
        /// are set before any helper is used.
        /// </summary>
        private readonly string tag = Stores.NewId();

        /// <summary>同一标记（AY）下的若干一般程序案件，XH 依次为 1、2、3…</summary>
        private List<YBCXJBXX> Cases(int count)
        {
            List<YBCXJBXX> cases = Enumerable.Range(1, count).Select(i => new YBCXJBXX { ID = tag + i, AY = tag, XH = i.ToString(), ZFLB = i % 2 == 0 ? "偶" : "奇", CreatedDate = DateTime.Today }).ToList();
            BaseSV.SaveOrUpdateObjs(cases);
            return cases;
        }

        [Fact]
        public void BaseSVSavesWithANewCD_IDOnlyWhenEmpty()
        {
            // CD_ID is left unset, and the saved object comes back with a GUID in it. The later
            // Single() would throw if the second SaveOrUpdate had inserted a new row instead of
            // updating this one.
            JG_JGXW_PUNISH_ACTION fresh = (JG_JGXW_PUNISH_ACTION)BaseSV.SaveOrUpdate(new JG_JGXW_PUNISH_ACTION { RECORD_UNIQUE_IDENTITY = tag, CD_OPERATION = "I", DATA_CREATE_TIME = DateTime.Now, DATA_UP_TIME = DateTime.Now });
            Assert.True(Guid.TryParse(fresh.CD_ID, out _));
            fresh.CD_OPERATION = "U";
            BaseSV.SaveOrUpdate(fresh);
            Assert.Equal("U", BaseSV.GetAllByProperty<JG_JGXW_PUNISH_ACTION>("RECORD_UNIQUE_IDENTITY", tag).Single().CD_OPERATION);

            // Here CD_ID is already set, and the reload shows the given value is kept rather than
            // replaced.
            YBCXJBXX kept = (YBCXJBXX)BaseSV.SaveOrUpdate(new YBCXJBXX { ID = tag, CD_ID = "云端" + tag, CreatedDate = DateTime.Today });
            Assert.Equal("云端" + tag, BaseSV.FindById<YBCXJBXX>(kept.ID).CD_ID);
            // This overload names the entity type by its full type name instead of a generic
            // argument.
            YBCXJBXX named = (YBCXJBXX)BaseSV.SaveOrUpdate("NYZFModel.YBCXJBXX", new YBCXJBXX { AY = tag, CreatedDate = DateTime.Today });
            Assert.Equal(tag, BaseSV.FindById<YBCXJBXX>(named.ID).AY);
            // A missing ID yields null instead of an exception.
            Assert.Null(BaseSV.FindById<YBCXJBXX>("none" + tag));
        }

        [Fact]
        public void BaseSVQueriesDeletesAndChecks()
        {
            List<YBCXJBXX> cases = Cases(3);
            // Property/value pairs are ANDed. Among the three cases, only tag2 has XH "2" under
            // this AY.
            Assert.Equal(tag + "2", BaseSV.GetObjectByPropertyName<YBCXJBXX>("XH", "2", "AY", tag).ID);
            Assert.Equal(tag + "3", BaseSV.GetObjectByPropertyName<YBCXJBXX>("XH", "3", "AY", tag, "ZFLB", "奇").ID);
            Assert.Null(BaseSV.GetObjectByPropertyName<YBCXJBXX>("AY", "none"));
            Assert.Equal(3, BaseSV.GetAllByProperty<YBCXJBXX>("AY", tag).Count);
            // ZFLB "奇" matches the odd rows tag1 and tag3, so the count is 2. Adding XH "1" leaves
            // only tag1.
            Assert.Equal(2, BaseSV.GetAllByProperty<YBCXJBXX>("AY", tag, "ZFLB", "奇").Count);
            Assert.Single(BaseSV.GetAllByProperty<YBCXJBXX>("AY", tag, "ZFLB", "奇", "XH", "1"));
            // The final argument is the property to sort by, so XH descending gives 3, 2, 1. With
            // the 奇 filter it gives 3, 1.
            Assert.Equal(new[] { "3", "2", "1" }, BaseSV.GetAllByPropertyDesc<YBCXJBXX>("AY", tag, "XH").Select(c => c.XH));
            Assert.Equal(new[] { "3", "1" }, BaseSV.GetAllByPropertyDesc<YBCXJBXX>("AY", tag, "ZFLB", "奇", "XH").Select(c => c.XH));
            Assert.Equal(new[] { "1", "2", "3" }, BaseSV.GetAllByPropertyAsc<YBCXJBXX>("AY", tag, "XH").Select(c => c.XH));
            // The assertion expects the rows for both listed IDs, tag1 and tag3, returned in XH
            // order.
            Assert.Equal(new[] { "1", "3" }, BaseSV.GetAllByPropertyAsc<YBCXJBXX>("ID", tag + "1", tag + "3", "XH").Select(c => c.XH));
            Assert.Equal(3, BaseSV.GetAll<YBCXJBXX>().Count(c => c.AY == tag));
            // In the Hashtable form the ID entry excludes that row: AY=tag minus tag1 leaves XH 2
            // and 3. A null ID entry (next line) excludes nothing.
            Assert.Equal(new[] { "2", "3" }, BaseSV.GetAll<YBCXJBXX>(new Hashtable { { "AY", tag }, { "ID", tag + "1" } }).Select(c => c.XH).OrderBy(x => x));
            Assert.Equal(3, BaseSV.GetAll<YBCXJBXX>(new Hashtable { { "AY", tag }, { "ID", null } }).Count);
            // The first argument is an ID to leave out of the check. With null nothing is left
            // out. Leaving out tag1 still finds tag2 and tag3 by AY. For XH "1", tag1 is the only
            // match, so leaving it out gives false.
            Assert.True(BaseSV.CheckIsExist<YBCXJBXX>(null, "AY", tag));
            Assert.True(BaseSV.CheckIsExist<YBCXJBXX>(tag + "1", "AY", tag));
            Assert.False(BaseSV.CheckIsExist<YBCXJBXX>(tag + "1", "XH", "1"));
            // Runs the raw SQL and returns the maximum as a string.
            Assert.Equal("3", BaseSV.GetObjectMaxXH($"select max(xh) from ybcxjbxx where ay = '{tag}'"));

            // After deleting by ID (tag1) and by object (cases[1], tag2), only XH "3" remains.
            BaseSV.DeleteById<YBCXJBXX>(tag + "1");
            BaseSV.DeleteObjs(new[] { cases[1] });
            Assert.Equal(new[] { "3" }, BaseSV.GetAllByProperty<YBCXJBXX>("AY", tag).Select(c => c.XH));
        }

        [Fact]
        public void SaveOrUpdateAndDeleteObjsRollsBackOnFailure()
        {
            List<YBCXJBXX> cases = Cases(2);
            // The call saves a row with only AY set and deletes cases[0]. It throws, and the count
            // of 2 shows the delete was undone along with the failed save.
            Assert.ThrowsAny<Exception>(() => BaseSV.SaveOrUpdateAndDeleteObjs(new[] { new YBCXJBXX { AY = tag } }, new[] { cases[0] }));
            Assert.Equal(2, BaseSV.GetAllByProperty<YBCXJBXX>("AY", tag).Count);
            cases[1].ZFLB = "改";
            // The success path: updating one row and deleting the other in a single call leaves
            // only the changed row.
            BaseSV.SaveOrUpdateAndDeleteObjs(new[] { cases[1] }, new[] { cases[0] });
            Assert.Equal("改", BaseSV.GetAllByProperty<YBCXJBXX>("AY", tag).Single().ZFLB);
        }

        [Fact]
        public void DBBaseSvcServices()
        {
            DBBaseSvc svc = new DBBaseSvc();
            List<YBCXJBXX> cases = Cases(3);
            Assert.True(svc.CheckIsExist<YBCXJBXX>(null, "AY", tag));
            Assert.False(svc.CheckIsExist<YBCXJBXX>(tag + "1", "XH", "1"));
            Assert.Equal("2", svc.FindById<YBCXJBXX>(tag + "2").XH);
            Assert.Equal(tag + "3", svc.GetObjectByProperty<YBCXJBXX>("AY", tag, "XH", "3").ID);
            Assert.Null(svc.GetObjectByProperty<YBCXJBXX>("AY", "none"));
            // The second argument is a raw WHERE clause. With null, the whole table is counted, so
            // at least the three rows saved here.
            Assert.Equal(3, svc.GetResultsCount("YBCXJBXX", $"AY = '{tag}'"));
            Assert.True(svc.GetResultsCount("YBCXJBXX", null) >= 3);

            cases[0].ZFLB = "一";
            svc.SaveOrUpdate(cases[0]);
            cases[1].ZFLB = "二";
            Assert.True(svc.UpdateObjs(new[] { cases[1] }));
            // The first array is saved and the second deleted: tag4 is added and tag3 removed.
            Assert.True(svc.UpdateObjs(new[] { new YBCXJBXX { ID = tag + "4", AY = tag, XH = "4", CreatedDate = DateTime.Today } }, new[] { cases[2] }));
            // Ordered by XH, the rows are tag1 (一), tag2 (二) and tag4, whose ZFLB was never set
            // and reads as null.
            Assert.Equal(new[] { "一", "二", null }, svc.GetDataTable($"select * from ybcxjbxx where ay = '{tag}' order by xh").Rows.Cast<System.Data.DataRow>().Select(r => r["zflb"] as string));
            // A null argument gives false rather than an exception.
            Assert.False(svc.Delete(null));
            Assert.True(svc.Delete(cases[0]));
            Assert.True(svc.DeteteObjs(new[] { cases[1] }));
            svc.DeleteById<YBCXJBXX>(tag + "4");
            // PostgreSQL count(*) is bigint, so the boxed scalar is compared with a long.
            Assert.Equal(0L, svc.ExecuteScalar($"select count(*) from ybcxjbxx where ay = '{tag}'"));

            svc.ExecuteNonQuery($"insert into ybcxjbxx (id, ay, xh) values ('{tag}5', '{tag}', '5')");
            // The SQL deliberately spans CRLF line breaks with a leading space. The assertion
            // expects the helper to run it unchanged.
            Assert.Equal("5", svc.ExecuteSelect($"select xh\r\nfrom ybcxjbxx\r\n where ay = '{tag}'").Rows[0][0]);
        }

        [Fact]
        public void NHDBHelperRunsSqlAndSaves()
        {
            NHDBHelper.ExecuteNonQuery($"insert into ybcxjbxx (id, ay) values ('{tag}', '{tag}')");
            Assert.Equal(1L, NHDBHelper.ExecuteScalar($"select count(*) from ybcxjbxx where ay = '{tag}'"));
            Assert.Equal(tag, NHDBHelper.GetDataSet($"select ay from ybcxjbxx where id = '{tag}'").Tables[0].Rows[0][0]);
            NHDBHelper.SaveOrUpdate(new YBCXJBXX { ID = tag + "b", AY = tag, CreatedDate = DateTime.Today });
            Assert.Equal(2, NHDBHelper.GetDataTable($"select * from ybcxjbxx where ay = '{tag}'").Rows.Count);
        }
    }
}
