/*
 * Drives the DataAccess helpers against two databases. ZJNHDBHelperTS and MySqlNHibernateHelper
 * write FDS objects to MariaDB. ZJDBHelper runs SQL against PostgreSQL and saves entities there.
 * Stores gives both MariaDB helpers the same connection string, so rows written by one can be
 * counted and read by the other. Every test uses a fresh ID from Stores.NewId, which keeps its
 * rows apart in the shared tables. The main property checked is that a list save is
 * all-or-nothing: when one object fails, none of the list stays saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataAccess;
using NYZFModel;
using Xunit;
using ZJSJTSModel;

namespace Tests
{
    /// <summary>
    /// 交换库（MariaDB）与省级库（PostgreSQL）：DataAccess
    /// </summary>
    public class ExchangeTests
    {
        /// <summary>
        /// Forces the Stores static constructor, which sets every helper's connection string before
        /// a test runs.
        /// </summary>
        public ExchangeTests() { Stores.Init(); }

        /// <summary>
        /// Returns the first element of the query's result list. Callers pass it through
        /// Convert.ToInt64 because the boxed numeric type comes from the driver.
        /// </summary>
        private static object Count(string table, string id)
        {
            return MySqlNHibernateHelper.ExecuteSqlQuery($"select count(*) from {table} where CASEID = '{id}'")[0];
        }

        [Fact]
        public void SaveExchangeObjectsToMariaDB()
        {
            string id = Stores.NewId();
            Assert.True(ZJNHDBHelperTS.SaveObjs(new List<object> { new FDSCASE { CASEID = id, CASENAME = "经营假农药案", CASEREGTIME = new DateTime(2024, 3, 1) } }));
            // The FDSCASE with the same CASEID is updated to the new name, and an FDSPARTY is
            // saved in the same list.
            Assert.True(ZJNHDBHelperTS.SaveOrUpdateObjs(new List<object> { new FDSCASE { CASEID = id, CASENAME = "改名案" }, new FDSPARTY { SOURCEKEY = id, CASEID = id } }));
            Assert.True(MySqlNHibernateHelper.SaveObjs(new List<object> { new FDSNODECASE { CASEID = id, NODENAME = "立案" } }));
            Assert.True(MySqlNHibernateHelper.SaveOrUpdateObjs(new List<object> { new FDSNODECASE { CASEID = id, NODENAME = "立案2" } }));
            Assert.Equal("改名案", MySqlNHibernateHelper.GetDataTable($"select CASENAME from FDSCASE where CASEID = '{id}'").Rows[0][0]);
            Assert.Equal("立案2", MySqlNHibernateHelper.GetDataTable($"select NODENAME from FDSNODECASE where CASEID = '{id}'").Rows[0][0]);
            Assert.Equal(1L, Convert.ToInt64(Count("FDSPARTY", id)));
        }

        [Fact]
        public void AFailingObjectRollsTheWholeListBack()
        {
            // Each of the four list-saving delegates gets a new ID. The second FDSCASE has no
            // CASEID, so the call throws, and the count of 0 shows the first object was rolled
            // back too.
            foreach (Func<IList<object>, bool> save in new Func<IList<object>, bool>[] { ZJNHDBHelperTS.SaveObjs, ZJNHDBHelperTS.SaveOrUpdateObjs, MySqlNHibernateHelper.SaveObjs, MySqlNHibernateHelper.SaveOrUpdateObjs })
            {
                string id = Stores.NewId();
                Assert.ThrowsAny<Exception>(() => save(new List<object> { new FDSCASE { CASEID = id }, new FDSCASE() }));
                Assert.Equal(0L, Convert.ToInt64(Count("FDSCASE", id)));
            }
        }

        [Fact]
        public void ExecuteSqlQueryGivesEveryRow()
        {
            // One list element per result row, so the two-row union gives two values. A query with
            // no matches gives an empty list, not null.
            List<object> rows = MySqlNHibernateHelper.ExecuteSqlQuery("select 1 union all select 2");
            Assert.Equal(new long[] { 1, 2 }, rows.Select(Convert.ToInt64));
            Assert.Empty(MySqlNHibernateHelper.ExecuteSqlQuery("select CASEID from FDSCASE where CASEID = 'none'"));
        }

        [Fact]
        public void PostgreSqlThroughZJDBHelper()
        {
            string id = Stores.NewId();
            // Save reports whether any row was affected: the insert gives true and an update
            // matching nothing gives false. The uppercase column names are quoted because
            // PostgreSQL folds unquoted identifiers to lowercase.
            Assert.True(ZJDBHelper.Save($"insert into fds_power (\"POWERID\", code, \"YSCONTENT\") values ('{id}', 'C1', '经营假农药')"));
            Assert.False(ZJDBHelper.Save("update fds_power set code = 'x' where \"POWERID\" = 'none'"));
            Assert.Equal("C1", ZJDBHelper.GetDataTable($"select * from fds_power where \"POWERID\" = '{id}'").Rows[0]["code"]);
            // FindById takes a count query and reports whether the count is nonzero.
            Assert.True(ZJDBHelper.FindById($"select count(*) from fds_power where \"POWERID\" = '{id}'"));
            Assert.False(ZJDBHelper.FindById("select count(*) from fds_power where \"POWERID\" = 'none'"));
            // Reads the column aliased ajbh from the first row, and returns null when there is no
            // row.
            Assert.Equal("C1", ZJDBHelper.Findajbh($"select code as ajbh from fds_power where \"POWERID\" = '{id}'"));
            Assert.Null(ZJDBHelper.Findajbh("select code as ajbh from fds_power where \"POWERID\" = 'none'"));

            ZJDBHelper.SaveObjs(new List<object> { new YBCXJBXX { ID = id, AY = "经营假农药案", CreatedDate = DateTime.Today } });
            Assert.True(ZJDBHelper.FindById($"select count(*) from ybcxjbxx where id = '{id}' and ay = '经营假农药案'"));
            Assert.ThrowsAny<Exception>(() => ZJDBHelper.SaveObjs(new List<object> { new YBCXJBXX { ID = id + "b" }, new YBCXJBXX { ID = id } }));
            Assert.False(ZJDBHelper.FindById($"select count(*) from ybcxjbxx where id = '{id}b'"));
        }
    }
}
