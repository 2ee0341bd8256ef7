/*
 * Exercises BRIRATEC's DBHelper and NHDBHelper against the local case store, a file that Stores
 * creates fresh for each test run. Each test creates its own rows under a new ID or tag, because
 * every test in the run writes to the same file. Party saves a CheckObject and returns it, and the
 * ID Save assigns is then used for the existence and delete checks. The tests cover ID assignment,
 * equality and LIKE filters, the IsTZSB switch, checks that leave out a given ID, raw SQL, and
 * converting an image to bytes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using BRIRATEC;
using NYZFModel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 本地案件库（TORROVIKData，SQL Server Compact 替身）
    /// </summary>
    public class LocalStoreTests
    {
        /// <summary>
        /// Forces the Stores static constructor, which runs the schema script and points both
        /// helpers at the file.
        /// </summary>
        public LocalStoreTests() { Stores.Init(); }

        /// <summary>
        /// Every party gets DXLB "个人". tzsb is stored as IsTZSB, and leaving it out stores null.
        /// </summary>
        private static CheckObject Party(string name, int? tzsb = null)
        {
            return (CheckObject)NHDBHelper.Save((object)new CheckObject { QYMDMC = name, DXLB = "个人", IsTZSB = tzsb });
        }

        [Fact]
        public void RawSqlOnTheLocalStore()
        {
            string id = Stores.NewId();
            DBHelper.ExecuteNonQuery($"insert into BDWXX (ID, ZZMC) values ('{id}', '县农业局')");
            // Converts with Convert.ToInt64 because the boxed type of count(*) depends on the
            // provider.
            Assert.Equal(1L, Convert.ToInt64(DBHelper.ExecuteScalar($"select count(*) from BDWXX where ID = '{id}'")));
            Assert.Equal("县农业局", DBHelper.GetDataSet($"select ZZMC from BDWXX where ID = '{id}'").Tables[0].Rows[0]["ZZMC"]);
        }

        [Fact]
        public void SaveGivesANewGuidOnlyWhenTheIdIsEmpty()
        {
            YBCXJBXX fresh = (YBCXJBXX)NHDBHelper.SaveOrUpdate((object)new YBCXJBXX { AY = "案由一", CreatedDate = new DateTime(2020, 5, 6) });
            Assert.True(Guid.TryParse(fresh.ID, out _));
            YBCXJBXX given = (YBCXJBXX)NHDBHelper.Save((object)new YBCXJBXX { ID = "given-" + Stores.NewId() });
            Assert.StartsWith("given-", given.ID);

            fresh.AY = "案由二";
            // Updating only AY leaves the earlier CreatedDate (2020-05-06) in place, as the reload
            // checks.
            NHDBHelper.SaveOrUpdate((object)fresh);
            NHDBHelper.SaveOrUpdateObjs(new[] { new WFQK { ID = Stores.NewId(), NO = "批量" }, new WFQK { ID = Stores.NewId(), NO = "批量" } });
            YBCXJBXX loaded = NHDBHelper.FindById<YBCXJBXX>(fresh.ID);
            Assert.Equal("案由二", loaded.AY);
            Assert.Equal(new DateTime(2020, 5, 6), loaded.CreatedDate);
            // Expects exactly the two WFQK rows saved in one batch above, so no other test in the
            // run may use NO "批量".
            Assert.Equal(2, NHDBHelper.GetAll<WFQK>("NO", "批量").Count);
        }

        [Fact]
        public void FindAndQueryEntities()
        {
            string tag = Stores.NewId();
            ZFWS ws = (ZFWS)NHDBHelper.Save((object)new ZFWS { DocID = tag, WSMC = "立案审批表", WSNR = "内容" + tag, CreatedDate = new DateTime(2021, 3, 1) });
            NHDBHelper.Save((object)new ZFWS { DocID = tag, WSMC = "决定书", CreatedDate = new DateTime(2021, 4, 1) });

            // Two rows share this DocID, and the assertion expects the first saved, ws.
            Assert.Equal(ws.ID, NHDBHelper.GetObjectByPropertyName<ZFWS>("DocID", tag).ID);
            Assert.Equal("决定书", NHDBHelper.GetObjectByPropertyName<ZFWS>("DocID", tag, "WSMC", "决定书").WSMC);
            Assert.Null(NHDBHelper.GetObjectByPropertyName<ZFWS>("DocID", "none", "WSMC", "决定书"));
            // These overloads name the type with an assembly-qualified string instead of a generic
            // argument.
            Assert.Equal(ws.ID, ((ZFWS)NHDBHelper.GetObjectByPropertyName("WSNR", "内容" + tag, "NYZFModel.ZFWS, NYZFModel")).ID);
            Assert.Equal(ws.ID, NHDBHelper.GetObjectByProperty<ZFWS>("WSNR", "内容" + tag).ID);
            Assert.Equal(ws.ID, ((ZFWS)NHDBHelper.GetObjectByID("NYZFModel.ZFWS, NYZFModel", ws.ID)).ID);
            Assert.Equal(tag, ((ZFWS)NHDBHelper.GetObjectByDocID("NYZFModel.ZFWS, NYZFModel", tag)).DocID);
            Assert.True(NHDBHelper.GetAll<ZFWS>().Count >= 2);
            Assert.Equal(2, NHDBHelper.GetAll<ZFWS>("DocID", tag).Count);
            Assert.Single(NHDBHelper.GetAll<ZFWS>("DocID", tag, "WSMC", "立案审批表"));
            // Only ws has a WSNR containing the tag, so the LIKE match on WSNR returns one row.
            Assert.Single(NHDBHelper.GetAllLikeValue<ZFWS>("WSNR", tag));
            Assert.Equal(2, NHDBHelper.GetAllByProperty<ZFWS>(new Hashtable { { "DocID", tag } }).Count);
            // The second Hashtable matches by LIKE: "审批" is contained in "立案审批表" but not in "决定书".
            Assert.Single(NHDBHelper.GetAllByProperty<ZFWS>(new Hashtable { { "DocID", tag } }, new Hashtable { { "WSMC", "审批" } }));
            Assert.Equal("决定书", NHDBHelper.GetOneByProperty<ZFWS>(new Hashtable { { "DocID", tag }, { "WSMC", "决定书" } }).WSMC);
            Assert.Null(NHDBHelper.GetOneByProperty<ZFWS>(new Hashtable { { "DocID", "none" } }));
            // The date range 2021-03-15 to 2021-04-15 includes the 2021-04-01 document but not the
            // one from 2021-03-01.
            Assert.Single(NHDBHelper.GetAllBetweenDate<ZFWS>("2021-03-15", "2021-04-15"), w => w.DocID == tag);
            Assert.Equal(1, NHDBHelper.GetObjectCountByPropertyName<ZFWS>("DocID", tag, "WSMC", "决定书"));
        }

        [Fact]
        public void TheIsTZSBSwitchSplitsSpecialEquipmentFromTheRest()
        {
            string tag = Stores.NewId();
            Party(tag + "甲", 1);
            Party(tag + "乙", 0);
            Party(tag + "丙");
            Hashtable like = new Hashtable { { "QYMDMC", tag } };
            // The third argument selects on IsTZSB: true gives only the row with 1, false gives
            // the rows with 0 and with null. The first Hashtable is for exact matches and may be
            // null. The second is a LIKE filter on the name tag.
            Assert.Equal(new[] { tag + "甲" }, NHDBHelper.GetAllByProperty<CheckObject>(null, like, true).Select(c => c.QYMDMC));
            Assert.Equal(new[] { tag + "乙", tag + "丙" }, NHDBHelper.GetAllByProperty<CheckObject>(null, like, false).Select(c => c.QYMDMC).OrderByDescending(n => n));
            Assert.Equal(3, NHDBHelper.GetAllByProperty<CheckObject>(new Hashtable { { "DXLB", "个人" } }, like).Count);
        }

        [Fact]
        public void ExistenceChecksLeaveOutTheObjectBeingEdited()
        {
            string name = Stores.NewId();
            CheckObject party = Party(name);
            Assert.True(NHDBHelper.CheckIsExist(null, "CheckObject", "QYMDMC", name));
            Assert.False(NHDBHelper.CheckIsExist(party.ID, "CheckObject", "QYMDMC", name));
            Assert.False(NHDBHelper.CheckIsExist(null, "CheckObject", "QYMDMC", null));
            // In the Hashtable form, the ID entry plays the same left-out role, and null leaves
            // nothing out.
            Assert.True(NHDBHelper.CheckObjectIsExist<CheckObject>(new Hashtable { { "QYMDMC", name }, { "ID", null } }));
            Assert.False(NHDBHelper.CheckObjectIsExist<CheckObject>(new Hashtable { { "QYMDMC", name }, { "ID", party.ID } }));
            Party(name);
            Assert.True(NHDBHelper.CheckIsExist(party.ID, "CheckObject", "QYMDMC", name));
        }

        [Fact]
        public void DeleteRemovesTheRecordAndIgnoresNull()
        {
            CheckObject one = Party(Stores.NewId());
            CheckObject two = Party(Stores.NewId());
            // A null object is ignored rather than throwing.
            NHDBHelper.Delete<CheckObject>(null);
            NHDBHelper.Delete(one);
            NHDBHelper.DeleteById<CheckObject>(two.ID);
            Assert.Null(NHDBHelper.FindById<CheckObject>(one.ID));
            Assert.Null(NHDBHelper.FindById<CheckObject>(two.ID));
        }

        [Fact]
        public void RawSqlThroughTheHelper()
        {
            string tag = Stores.NewId();
            NHDBHelper.ExecuteNonQuery($"insert into WFQK (ID, NO, FGYJ) values ('{tag}', '7', '{tag}')");
            NHDBHelper.ExecuteNonQuery($"insert into WFQK (ID, NO, FGYJ) values ('{tag}b', '9', '{tag}')");
            // The SQL contains CRLF line breaks. The assertion expects both rows for the tag.
            Assert.Equal(2, NHDBHelper.ExecuteSelect($"select * from WFQK\r\n where FGYJ = '{tag}'").Rows.Count);
            Assert.Equal(2L, Convert.ToInt64(NHDBHelper.ExecuteScalar($"select count(*) from WFQK where FGYJ = '{tag}'")));
            // NO is a string column here, and both calls expect "9" from the rows "7" and "9".
            Assert.Equal("9", NHDBHelper.GetDataTable($"select max(NO) as XH from WFQK where FGYJ = '{tag}'").Rows[0]["XH"]);
            Assert.Equal("9", NHDBHelper.GetObjectMaxXH($"select max(NO) from WFQK where FGYJ = '{tag}'"));
        }

        [Fact]
        public void GetIMGGivesBitmapBytes()
        {
            // The bytes start with the BMP signature "BM", and decoding them again gives back the
            // 4-pixel width.
            byte[] bytes = NHDBHelper.GetIMG(new Bitmap(4, 3));
            Assert.Equal("BM", new string(new[] { (char)bytes[0], (char)bytes[1] }));
            Assert.Equal(4, new Bitmap(new System.IO.MemoryStream(bytes)).Width);
        }
    }
}
