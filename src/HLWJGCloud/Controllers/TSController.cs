/*
 * Forwards case records to remote provincial data-sharing endpoints and serves a second,
 * token-checked set of actions that store punishment records and list supervision items from the
 * local database. Each provincial action first calls GetMY, then signs a timestamp with GetSign
 * and sends requestTime, sign and appKey with one URL-escaped payload through PostData. The
 * token-checked actions call CheckToken before doing any work, and then read or write through
 * BaseSV or NHDBHelper. Every action returns a BaseModel as JSON, and failures are written with
 * WriteLog and reported in the same shape.
 */
using HLWJGCloudDB;
using HLWJGModel;
using HLWJGModel.ViewModel;
using Newtonsoft.Json;
using System;
using System.Web.Mvc;

namespace HLWJGCloud.Controllers
{
    /// <summary>
    /// Every action takes its input from posted form fields, and reports failure through the code
    /// and msg fields of a BaseModel rather than through HTTP status codes.
    /// </summary>
    public class TSController : BaseController
    {
        /// <summary>
        /// 省内推送
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult HLWJGTS(string id, FormCollection collection)
        {
            BaseModel jresult = new BaseModel();
            // Any exception in this block is logged and returned as code "error", so the caller
            // always receives a BaseModel.
            try
            {
                // type picks the remote endpoint and the form field to send, and ajbh is used only
                // in the success log.
                var type = collection["type"];
                var ajbh = collection["ajbh"];
                string parameInfo = "";
                string res = "";
                string url1 = "https://interface.zjzwfw.gov.cn/gateway/api/001003001/dataSharing/E5BeGhl3e4jPUbd8.htm";
                string url2 = "https://interface.zjzwfw.gov.cn/gateway/api/001003001/dataSharing/Af5fA3wf55nzOf2e.htm";
                string url3 = "https://interface.zjzwfw.gov.cn/gateway/api/001003001/dataSharing/2Yt9eL497ZdbM0bf.htm";
                string url4 = "https://interface.zjzwfw.gov.cn/gateway/api/001003001/dataSharing/ydz5c15I5aVW4ru2.htm";
                string url5 = "https://interface.zjzwfw.gov.cn/gateway/api/001003001/dataSharing/U0odx61fHvb6Jc1f.htm";
                // GetSign is called only after GetMY succeeds, so a failed key lookup skips the
                // request and falls through to the "error" branch below.
                if (GetMY())
                {
                    // The same time value is sent as requestTime and is also the input to the
                    // signature, so the two match within one request.
                    long time = CreditSV.ConvertDataTimeToLong(System.DateTime.Now);
                    string sign = GetSign(time);
                    // The five type checks are independent ifs on distinct literals, so at most
                    // one matches; if none matches, no request is sent and res stays empty.
                    if (type == "基础信息")
                    {
                        string baseInfo = collection["baseInfo"];

                        parameInfo = $"requestTime={time}";
                        parameInfo += $"&sign={sign}";
                        parameInfo += $"&appKey={appKey}";
                        // The payload is URL-escaped because parameInfo is sent as a form-encoded
                        // string in which & and = would otherwise split the value.
                        parameInfo += $"&baseInfo={Uri.EscapeDataString(baseInfo)}";
                        res = PostData(url1, parameInfo);
                    }
                    if (type == "事先告知信息")
                    {
                        string informInfo = collection["informInfo"];
                        parameInfo = $"requestTime={time}";
                        parameInfo += $"&sign={sign}";
                        parameInfo += $"&appKey={appKey}";
                        parameInfo += $"&informInfo={Uri.EscapeDataString(informInfo)}";
                        res = PostData(url2, parameInfo);
                    }
                    if (type == "处罚决定信息")
                    {
                        string decisionInfo = collection["decisionInfo"];
                        parameInfo = $"requestTime={time}";
                        parameInfo += $"&sign={sign}";
                        parameInfo += $"&appKey={appKey}";
                        parameInfo += $"&decisionInfo={Uri.EscapeDataString(decisionInfo)}";
                        res = PostData(url3, parameInfo);
                    }
                    if (type == "执行信息")
                    {
                        string executeInfo = collection["executeInfo"];
                        parameInfo = $"requestTime={time}";
                        parameInfo += $"&sign={sign}";
                        parameInfo += $"&appKey={appKey}";
                        parameInfo += $"&executeInfo={Uri.EscapeDataString(executeInfo)}";
                        res = PostData(url4, parameInfo);
                    }
                    if (type == "结案信息")
                    {
                        string caseClosedInfo = collection["caseClosedInfo"];
                        parameInfo = $"requestTime={time}";
                        parameInfo += $"&sign={sign}";
                        parameInfo += $"&appKey={appKey}";
                        parameInfo += $"&caseClosedInfo={Uri.EscapeDataString(caseClosedInfo)}";
                        res = PostData(url5, parameInfo);
                    }

                    // Two layers of response are read: when the outer code is "00", its datas
                    // field holds a second JSON BaseModel, and that inner result replaces jresult
                    // and decides success below.
                    jresult = JsonConvert.DeserializeObject<BaseModel>(res);
                    if (jresult.code == "00")
                    {
                        jresult = JsonConvert.DeserializeObject<BaseModel>(jresult.datas);
                    }
                }
                else
                {
                    jresult.code = "error";
                    jresult.msg = "获取秘钥失败，请联系客服";
                }
                // Only an inner code of "200" counts as a successful push; any other outer or
                // inner code reaches the final else and logs the type, the parameters sent and the
                // raw response.
                if (jresult.code == "200")
                {
                    WriteInfo("推送成功：" + ajbh + "。" + type + "。");
                    // After a successful push of base info, a local copy of the record is also
                    // saved; ybcxjbxx takes precedence, and jycxjbxx is read only when ybcxjbxx is
                    // empty.
                    if (type == "基础信息")
                    {
                        var ybcxjbxx = collection["ybcxjbxx"];
                        var jycxjbxx = collection["jycxjbxx"];
                        if (!string.IsNullOrEmpty(ybcxjbxx))
                        {
                            var model = JsonConvert.DeserializeObject<NYZFModel.YBCXJBXX>(ybcxjbxx);
                            // A record is saved only if it deserializes and has a non-empty ID, so
                            // a payload without an ID is pushed remotely but never stored locally.
                            if (model != null && !string.IsNullOrEmpty(model.ID))
                            {
                                BaseSV.SaveOrUpdate(model);
                            }
                        }
                        else if (!string.IsNullOrEmpty(jycxjbxx))
                        {
                            var model = JsonConvert.DeserializeObject<NYZFModel.JYCXJBXX>(jycxjbxx);
                            if (model != null && !string.IsNullOrEmpty(model.ID))
                            {
                                BaseSV.SaveOrUpdate(model);
                            }
                        }
                    }

                }
                else if (jresult.code == "error")
                {
                    WriteLog("获取秘钥失败。");
                }
                else
                {
                    WriteLog("推送信息：" + type + "\r\n参数：" + parameInfo + "\r\n返回结果：" + res);
                }
                return Json(jresult);
            }
            catch (Exception ex)
            {
                WriteLog(ex.ToString());
                jresult.code = "error";
                jresult.msg = DateTime.Now + " 推送失败，请联系客服";
                return Json(jresult);
            }
        }
        /// <summary>
        /// 省内获取信用信息
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult GetCredit(string id, FormCollection collection)
        {
            BaseModel jresult = new BaseModel();
            try
            {
                string str = collection["baseInfo"];
                if (GetMY())
                {
                    long time = CreditSV.ConvertDataTimeToLong(System.DateTime.Now);
                    string sign = GetSign(time);
                    string parameInfo = $"requestTime={time}";
                    parameInfo += $"&sign={sign}";
                    parameInfo += $"&appKey={appKey}";
                    // A missing baseInfo field is sent as an empty condition instead of throwing
                    // on a null escape.
                    parameInfo += $"&condition={Uri.EscapeDataString(str ?? "")}";
                    string url = "https://interface.zjzwfw.gov.cn/gateway/api/001003002/dataSharing/cGt284g4hG3CRfd3.htm";
                    string res = PostData(url, parameInfo);
                    // Code "200" only means that the request returned; the remote answer is not
                    // parsed and is passed back unchanged in msg for the caller to interpret.
                    jresult.code = "200";
                    jresult.msg = res;
                }
                else
                {
                    jresult.code = "error";
                    jresult.msg = "获取秘钥失败，请联系客服";
                }
                return Json(jresult);
            }
            catch (Exception ex)
            {
                WriteLog(ex.ToString());
                jresult.code = "error";
                jresult.msg = DateTime.Now + " 推送失败，请联系客服";
                jresult.msg = ex.ToString();
                return Json(jresult);
            }
        }
        /// <summary>
        /// 省内上传案件
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult UploadCase(string id, FormCollection collection)
        {
            BaseModel jresult = new BaseModel();
            try
            {
                string str = collection["baseInfo"];
                if (GetMY())
                {
                    long time = CreditSV.ConvertDataTimeToLong(System.DateTime.Now);
                    string sign = GetSign(time);
                    string parameInfo = $"requestTime={time}";
                    parameInfo += $"&sign={sign}";
                    parameInfo += $"&appKey={appKey}";
                    parameInfo += $"&datas={Uri.EscapeDataString(str ?? "")}";
                    string url = "https://interface.zjzwfw.gov.cn/gateway/api/001003002/dataSharing/4n6U35NU18fg49a5.htm";
                    string res = PostData(url, parameInfo);
                    jresult.code = "200";
                    jresult.msg = res;
                }
                else
                {
                    jresult.code = "error";
                    jresult.msg = "获取秘钥失败，请联系客服";
                }
                return Json(jresult);
            }
            catch (Exception ex)
            {
                WriteLog(ex.ToString());
                jresult.code = "error";
                jresult.msg = DateTime.Now + " 推送失败，请联系客服";
                jresult.msg = ex.ToString();
                return Json(jresult);
            }
        }
        /// <summary>
        /// 湖北处罚信息推送
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult HuBeiPunish(string id, FormCollection collection)
        {
            BaseModel jresult = new BaseModel();
            jresult.code = "false";
            try
            {
                var str = collection["model"];
                var token = collection["token"];
                if (!CheckToken(token))
                {
                    jresult.msg = "验证失败";
                    return Json(jresult);
                }

                // If model is null, the property read on the next line throws, and the catch block
                // returns the "false" result.
                var model = JsonConvert.DeserializeObject<QGHLWJGModel.JG_JGXW_PUNISH_ACTION>(str);
                // Existing rows with the same RECORD_UNIQUE_IDENTITY decide between insert and
                // update below.
                var list = BaseSV.GetAllByProperty<QGHLWJGModel.JG_JGXW_PUNISH_ACTION>("RECORD_UNIQUE_IDENTITY", model.RECORD_UNIQUE_IDENTITY);
                // CD_BATCH is the eight-digit current date followed by a fixed 00001, so every
                // record saved on the same day gets the same batch value.
                model.CD_BATCH = System.DateTime.Now.ToString("yyyyMMdd")+"00001";
                // Removing the hyphens from a GUID leaves 32 hex characters.
                model.CD_ID = System.Guid.NewGuid().ToString().Replace("-", "");
                // "yyyy-M-d" gives no leading zeros, so a ninth day of a third month is written
                // with single digits for both month and day.
                model.CD_TIME = System.DateTime.Now.ToString("yyyy-M-d");
                // With no earlier row, a delete request is refused, because there is nothing to
                // delete, and any other operation becomes "I".
                if (list == null || list.Count == 0)
                {
                    if (model.CD_OPERATION == "删除")
                    {
                        jresult.msg = "此案件还没有推送过，不用删除";
                        return Json(jresult);
                    }
                    else
                    {
                        model.CD_OPERATION = "I";
                    }   
                }
                else
                {
                    // With an earlier row, any non-delete operation becomes "U", while a delete
                    // request keeps its original value, which is then copied into DATA_UP_STATUS.
                    if (model.CD_OPERATION != "删除")
                    {
                        model.CD_OPERATION = "U";
                    }
                }
                model.DATA_CREATE_TIME = System.DateTime.Now;
                // Creation and update times are set from one DateTime.Now read so that they are
                // equal.
                model.DATA_UP_TIME = model.DATA_CREATE_TIME;
                model.DATA_UP_STATUS = model.CD_OPERATION;
                // DATA_UP_UUID repeats the record identity, which ties the saved row to the lookup
                // key used above.
                model.DATA_UP_UUID = model.RECORD_UNIQUE_IDENTITY;
                BaseSV.SaveOrUpdate(model);
                jresult.code = "true";
                jresult.msg = "推送成功";
                return Json(jresult);
            }
            catch (Exception ex)
            {
                WriteLog(ex.ToString());
                jresult.msg = DateTime.Now + " 推送失败，请联系客服";
                return Json(jresult);
            }
        }
        /// <summary>
        /// 湖北本地垂直系统推送修改并回填
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult HuBeiPunishEdit(string id, FormCollection collection)
        {
            BaseModel jresult = new BaseModel();
            jresult.code = "false";
            try
            {
                var token = collection["token"];
                if (!CheckToken(token))
                {
                    jresult.msg = "验证失败";
                    return Json(jresult);
                }

                QGHLWJGModel.JG_JGXW_PUNISH_ACTION model = new QGHLWJGModel.JG_JGXW_PUNISH_ACTION();

                // The rows are fetched with DATA_CREATE_TIME passed as the sort property, and the
                // first row returned is the one sent back.
                var list = BaseSV.GetAllByPropertyDesc<QGHLWJGModel.JG_JGXW_PUNISH_ACTION>("RECORD_UNIQUE_IDENTITY", id, "DATA_CREATE_TIME");
                if (list!=null&&list.Count>0)
                {
                    model = list[0];
                }
                // When no row matches, a blank model is still serialized with code "true", so
                // callers must check its fields rather than the code.
                jresult.code = "true";
                jresult.data = JsonConvert.SerializeObject(model);
                return Json(jresult);
            }
            catch (Exception ex)
            {
                WriteLog(ex.ToString());
                jresult.msg = DateTime.Now + " 获取推送信息失败，请联系客服";
                return Json(jresult);
            }
        }
        /// <summary>
        /// 湖北监管事项列表
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult HuBeiJGSXList(string id, FormCollection collection)
        {
            BaseModel jresult = new BaseModel();
            jresult.code = "false";
            try
            {
                var token = collection["token"];
                var sxmc = collection["sxmc"];
                var sdyj = collection["sdyj"];
                var type = collection["type"];
                if (!CheckToken(token))
                {
                    jresult.msg = "验证失败";
                    return Json(jresult);
                }

                // The base filter drops rows marked 'D' and restricts the results to one fixed
                // department_id.
                string sql = "select * from jg_jgsx_publish_sun_detail where cd_operation !='D' and department_id='00000020'";
                if (!string.IsNullOrEmpty(type))
                {
                    // Each of the four type names maps to an administrative_type code, such as
                    // "检查" to '0'; any other non-empty type adds no filter.
                    switch (type)
                    {
                        case "处罚":
                            sql += " and administrative_type='1'";
                            break;
                        case "检查":
                            sql += " and administrative_type='0'";
                            break;
                        case "强制":
                            sql += " and administrative_type='2'";
                            break;
                        case "其他":
                            sql += " and administrative_type='3'";
                            break;
                    }
                }
                if (!string.IsNullOrEmpty(sxmc))
                {
                    // The LIKE pattern wraps the escaped text in %, so it matches item names that
                    // contain sxmc anywhere.
                    sql += string.Format(" and subitem_name like '%{0}%'", EscapeSqlValue(sxmc));
                }
                if (!string.IsNullOrEmpty(sdyj))
                {
                    sql += string.Format(" and set_gist like '%{0}%'", EscapeSqlValue(sdyj));
                }
                // limit 100 caps the rows returned, whatever the filters allow.
                sql += " limit 100";
                var table = NHDBHelper.GetDataTable(sql);
                // The table is given a fixed name before it is serialized to XML.
                table.TableName = "JGSXList";
                jresult.code = "true";
                jresult.data = SerializeDataTableXml(table);
                return Json(jresult);
            }
            catch (Exception ex)
            {
                WriteLog(ex.ToString());
                jresult.msg = DateTime.Now + " 获取监管事项信息失败，请联系客服";
                return Json(jresult);
            }
        }

        /// <summary>
        /// Doubles each backslash and each single quote so the value can sit inside a single-quoted
        /// SQL literal; for example, O'Brien becomes O''Brien and a\b becomes a\\b. Callers pass
        /// only non-empty strings, because a null value would throw on Replace.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
