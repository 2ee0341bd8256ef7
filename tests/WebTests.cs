/*
 * Tests TSController's actions by calling them directly with FormCollection input and unwrapping
 * each JsonResult into a BaseModel. Gateway is an IClassFixture, so xUnit starts one ZJGateway
 * program for the class and kills it when the class finishes. That program listens on port 8191
 * with the app ID and secret the controller uses. Push sends the form that HLWJGTS expects: type,
 * ajbh "A1", the type's own field with the payload, and any extra pairs. WrongSecretController
 * changes appSecret, so it covers the path where requesting the key fails. The tests check the
 * returned codes and messages, the rows the actions save through BaseSV and the PostgreSQL
 * helpers, and the error log.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using HLWJGCloud.Controllers;
using HLWJGCloudDB;
using HLWJGModel.ViewModel;
using Newtonsoft.Json;
using NYZFModel;
using QGHLWJGModel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 测试期间在本机运行的网关替身（端口与密钥同测试配置文件）
    /// </summary>
    public sealed class Gateway : IDisposable
    {
        /// <summary>
        /// The program starts when xUnit constructs the fixture, and Dispose kills it.
        /// </summary>
        private readonly Process process = Stores.Start("ZJGateway", "8191 test-app test-secret");

        public void Dispose() { process.Kill(); }
    }

    /// <summary>
    /// 网站（TSController）：以路由交给它的表单调用各个动作
    /// </summary>
    public class WebTests : IClassFixture<Gateway>
    {
        private readonly string tag = Stores.NewId();

        /// <summary>用错误的 appSecret 向网关取秘钥的控制器</summary>
        private class WrongSecretController : TSController
        {
            /// <summary>
            /// The gateway refuses the key request with this secret, so every action hits the
            /// key-failure message.
            /// </summary>
            public WrongSecretController() { appSecret = "wrong"; }
        }

        /// <summary>
        /// Expects a JsonResult whose Data is a BaseModel, and throws InvalidCastException for any
        /// other result.
        /// </summary>
        private static BaseModel Result(ActionResult result)
        {
            return (BaseModel)((JsonResult)result).Data;
        }

        /// <summary>
        /// Takes alternating keys and values: Form("token", "wrong") sets token=wrong. An odd count
        /// fails at pairs[i + 1].
        /// </summary>
        private static FormCollection Form(params string[] pairs)
        {
            FormCollection form = new FormCollection();
            for (int i = 0; i < pairs.Length; i += 2)
            {
                form[pairs[i]] = pairs[i + 1];
            }
            return form;
        }

        private static BaseModel Push(TSController controller, string type, string field, string payload, params string[] more)
        {
            return Result(controller.HLWJGTS(null, Form(new[] { "type", type, "ajbh", "A1", field, payload }.Concat(more).ToArray())));
        }

        [Theory]
        [InlineData("基础信息", "baseInfo")]
        [InlineData("事先告知信息", "informInfo")]
        [InlineData("处罚决定信息", "decisionInfo")]
        [InlineData("执行信息", "executeInfo")]
        [InlineData("结案信息", "caseClosedInfo")]
        public void EachPushTypeReachesItsOwnGatewayPath(string type, string field)
        {
            // Each type name paired with its field must get code "200" from the gateway.
            Assert.Equal("200", Push(new TSController(), type, field, "{\"ajbh\":\"A1\"}").code);
        }

        [Fact]
        public void BaseInfoSuccessSavesTheCaseSentAlong()
        {
            // The extra ybcxjbxx and jycxjbxx fields carry serialized cases. After a successful
            // push they are saved, and CD_ID is filled in along the way.
            Push(new TSController(), "基础信息", "baseInfo", "{}", "ybcxjbxx", JsonConvert.SerializeObject(new YBCXJBXX { ID = tag, AY = "经营假农药案" }));
            Push(new TSController(), "基础信息", "baseInfo", "{}", "jycxjbxx", JsonConvert.SerializeObject(new JYCXJBXX { ID = tag, WFXW = "经营劣种子" }));
            Assert.Equal("经营假农药案", BaseSV.FindById<YBCXJBXX>(tag).AY);
            Assert.Equal("经营劣种子", BaseSV.FindById<JYCXJBXX>(tag).WFXW);
            Assert.False(string.IsNullOrEmpty(BaseSV.FindById<YBCXJBXX>(tag).CD_ID));
        }

        [Fact]
        public void ARefusedSecretOrARejectedPayloadIsReportedAndLogged()
        {
            Assert.Equal("获取秘钥失败，请联系客服", Push(new WrongSecretController(), "基础信息", "baseInfo", "{}").msg);
            Assert.Equal("获取秘钥失败，请联系客服", Result(new WrongSecretController().GetCredit(null, Form("baseInfo", "x"))).msg);
            Assert.Equal("获取秘钥失败，请联系客服", Result(new WrongSecretController().UploadCase(null, Form("baseInfo", "x"))).msg);

            // A payload that is not JSON gives code "500". The case sent with it is not saved, and
            // the URL-escaped payload appears in that day's Error log file under Log.
            BaseModel rejected = Push(new TSController(), "执行信息", "executeInfo", "不是JSON" + tag, "ybcxjbxx", "{\"ID\":\"" + tag + "\"}");
            Assert.Equal("500", rejected.code);
            Assert.Null(BaseSV.GetObjectByPropertyName<YBCXJBXX>("ID", tag));
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "Error" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
            Assert.Contains(Uri.EscapeDataString("不是JSON" + tag), File.ReadAllText(log));
        }

        [Fact]
        public void UploadedCasesAnswerTheCreditQuery()
        {
            // The ajbh contains '+' and '&', so the check shows the value survives the trip to the
            // gateway and back into the credit reply. That reply is JSON with code "00".
            Assert.Equal("200", Result(new TSController().UploadCase(null, Form("baseInfo", "{\"ajbh\":\"" + tag + "+1&2\"}"))).code);
            string credit = Result(new TSController().GetCredit(null, Form("baseInfo", tag + "+1&2"))).msg;
            Assert.Contains(tag + "+1&2", credit);
            Assert.Equal("00", (string)Newtonsoft.Json.Linq.JObject.Parse(credit)["code"]);
        }

        [Fact]
        public void HubeiActionsRefuseAWrongToken()
        {
            TSController controller = new TSController();
            // Each Hubei action answers "验证失败" for a wrong token, and HuBeiJGSXList also does so
            // for no token.
            Assert.Equal("验证失败", Result(controller.HuBeiPunish(null, Form("token", "wrong", "model", "{}"))).msg);
            Assert.Equal("验证失败", Result(controller.HuBeiPunishEdit(tag, Form("token", "wrong"))).msg);
            Assert.Equal("验证失败", Result(controller.HuBeiJGSXList(null, Form())).msg);
        }

        [Fact]
        public void HubeiPunishInsertsThenUpdatesAndTheEditGivesTheLatest()
        {
            // Builds a punish record keyed by tag, with the operation given as 新增, 修改 or 删除.
            Func<string, BaseModel> punish = operation => Result(new TSController().HuBeiPunish(null, Form("token", "test-token", "model",
                JsonConvert.SerializeObject(new JG_JGXW_PUNISH_ACTION { RECORD_UNIQUE_IDENTITY = tag, CD_OPERATION = operation }))));
            // A delete before any insert is answered with a message and nothing is stored.
            Assert.Equal("此案件还没有推送过，不用删除", punish("删除").msg);
            Assert.Equal("推送成功", punish("新增").msg);
            System.Threading.Thread.Sleep(20);
            Assert.Equal("true", punish("修改").code);
            Assert.Equal(new[] { "I", "U" }, BaseSV.GetAllByPropertyAsc<JG_JGXW_PUNISH_ACTION>("RECORD_UNIQUE_IDENTITY", tag, "DATA_CREATE_TIME").Select(p => p.CD_OPERATION));

            // The edit action returns the latest record as JSON in data. Its operation, upload
            // status and UUID are U, U and the tag, and CD_TIME is a date without zero padding. An
            // unknown ID returns a record whose CD_ID is null.
            JG_JGXW_PUNISH_ACTION latest = JsonConvert.DeserializeObject<JG_JGXW_PUNISH_ACTION>(Result(new TSController().HuBeiPunishEdit(tag, Form("token", "test-token"))).data);
            Assert.Equal(new[] { "U", "U", tag }, new[] { latest.CD_OPERATION, latest.DATA_UP_STATUS, latest.DATA_UP_UUID });
            Assert.Matches(@"^\d{4}-\d{1,2}-\d{1,2}$", latest.CD_TIME);
            Assert.Null(JsonConvert.DeserializeObject<JG_JGXW_PUNISH_ACTION>(Result(new TSController().HuBeiPunishEdit("none", Form("token", "test-token"))).data).CD_ID);
        }

        [Fact]
        public void SupervisionItemsAreFilteredByTypeNameAndBasis()
        {
            // The four rows differ in one way each: tag1 is active type 1, tag2 is type 0 with a
            // different basis, tag3 has operation D, and tag4 has another department_id.
            foreach (string row in new[] { $"'{tag}1', 'I', '00000020', '1', '{tag}农药处罚', '《农药管理条例》'", $"'{tag}2', 'I', '00000020', '0', '{tag}农药检查', '《种子法》'",
                $"'{tag}3', 'D', '00000020', '1', '{tag}已删除', '《农药管理条例》'", $"'{tag}4', 'I', '00000099', '1', '{tag}外单位', '《农药管理条例》'" })
            {
                Stores.Pg("insert into jg_jgsx_publish_sun_detail (cd_id, cd_operation, department_id, administrative_type, subitem_name, set_gist) values (" + row + ")");
            }
            Func<string, string, string, string> list = (type, sxmc, sdyj) =>
                Result(new TSController().HuBeiJGSXList(null, Form("token", "test-token", "type", type, "sxmc", sxmc, "sdyj", sdyj))).data;
            Assert.Contains("<JGSXList>", list(null, tag, null));
            // Filtering by name alone lists tag1 and tag2. The D row and the other department's
            // row are left out.
            Assert.Equal(new[] { true, true, false, false }, new[] { "农药处罚", "农药检查", "已删除", "外单位" }.Select(n => list(null, tag, null).Contains(tag + n)));
            // Type "处罚" selects administrative_type 1, "检查" selects 0, and sdyj "种子" matches only
            // tag2's basis. "强制" lists none of this test's rows.
            Assert.Equal(new[] { true, false }, new[] { "农药处罚", "农药检查" }.Select(n => list("处罚", tag, null).Contains(tag + n)));
            Assert.Equal(new[] { false, true }, new[] { "农药处罚", "农药检查" }.Select(n => list("检查", tag, null).Contains(tag + n)));
            Assert.Equal(new[] { false, true }, new[] { "农药处罚", "农药检查" }.Select(n => list(null, tag, "种子").Contains(tag + n)));
            Assert.DoesNotContain(tag, list("强制", tag, null));
        }
    }
}
