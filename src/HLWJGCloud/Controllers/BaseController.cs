/*
 * Shared base for the site's MVC controllers. It fetches a request secret from the gateway, signs
 * later requests with that secret, posts URL-encoded forms, appends to daily log files and
 * compares a token with configuration. requestSecret is per-instance state that only GetMY sets,
 * so GetMY must succeed on the same controller instance before GetSign yields a usable signature.
 * PostData can send gateway URLs to another host named by the GatewayAddress setting.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web.Mvc;
using HLWJGCloudDB;
using Newtonsoft.Json.Linq;

namespace HLWJGCloud.Controllers
{
    /// <summary>
    /// 控制器基类：网关秘钥与签名、数据提交、日志、令牌验证
    /// </summary>
    public class BaseController : Controller
    {
        /// <summary>
        /// 浙江政务网关的固定地址
        /// </summary>
        private const string GatewayHost = "https://interface.zjzwfw.gov.cn";

        /// <summary>
        /// 应用key
        /// </summary>
        protected string appKey = ConfigurationManager.AppSettings["appKey"];

        /// <summary>
        /// 应用密钥
        /// </summary>
        protected string appSecret = ConfigurationManager.AppSettings["appSecret"];

        /// <summary>
        /// 网关颁发的请求秘钥
        /// </summary>
        protected string requestSecret;

        /// <summary>
        /// 用appKey和appSecret向网关获取请求秘钥
        /// </summary>
        /// <returns>获取成功返回true</returns>
        protected bool GetMY()
        {
            // The time is in Unix milliseconds. The same value goes into both the signature and
            // the requestTime field, so the gateway can recompute MD5(appKey + appSecret +
            // requestTime) and compare.
            long time = CreditSV.ConvertDataTimeToLong(DateTime.Now);
            string res = PostData(GatewayHost + "/gateway/app/refreshTokenByKey.htm",
                $"appKey={appKey}&sign={MD5(appKey + appSecret + time)}&requestTime={time}");
            // A reply that is not JSON makes JObject.Parse throw, and WebException from PostData
            // also reaches the caller unhandled.
            JObject json = JObject.Parse(res);
            if ((string)json["code"] != "00")
            {
                return false;
            }
            // The method returns true only when the code is "00" and the issued secret is
            // non-empty; that secret is what GetSign later mixes in.
            requestSecret = (string)json["datas"]["requestSecret"];
            return !string.IsNullOrEmpty(requestSecret);
        }

        /// <summary>
        /// 请求签名：MD5(appKey + 请求秘钥 + 请求时间)
        /// </summary>
        protected string GetSign(long requestTime)
        {
            // requestTime must be the same value that is sent in the request form, and GetMY must
            // have run first on this instance.
            return MD5(appKey + requestSecret + requestTime);
        }

        /// <summary>
        /// 以表单（UTF-8）POST数据，返回响应内容
        /// </summary>
        protected string PostData(string url, string form)
        {
            string gateway = ConfigurationManager.AppSettings["GatewayAddress"];
            if (!string.IsNullOrEmpty(gateway))
            {
                // Only URLs containing the fixed host are rewritten; the path is kept, and any
                // other URL is posted unchanged.
                url = url.Replace(GatewayHost, gateway);
            }
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                // UploadString sends a POST; a non-success HTTP status raises WebException.
                return client.UploadString(url, form);
            }
        }

        /// <summary>
        /// 写信息日志
        /// </summary>
        protected void WriteInfo(string msg)
        {
            Write("Info", msg);
        }

        /// <summary>
        /// 写错误日志
        /// </summary>
        protected void WriteLog(string msg)
        {
            Write("Error", msg);
        }

        /// <summary>
        /// 同一时刻只让一个请求写日志文件
        /// </summary>
        private static readonly object LogLock = new object();

        /// <summary>
        /// 日志写入网站目录下的 Log 文件夹
        /// </summary>
        private static void Write(string kind, string msg)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            // CreateDirectory does nothing when the folder already exists, so it is safe to call
            // on every write.
            Directory.CreateDirectory(dir);
            lock (LogLock)
            {
                // The file name is the kind followed by yyyyMMdd, which gives one Info file and
                // one Error file per day. The static lock serialises writers across all controller
                // instances in this process, but not across other processes.
                System.IO.File.AppendAllText(Path.Combine(dir, kind + DateTime.Now.ToString("yyyyMMdd") + ".txt"),
                    DateTime.Now + " " + msg + Environment.NewLine);
            }
        }

        /// <summary>
        /// 验证令牌
        /// </summary>
        protected bool CheckToken(string token)
        {
            // A missing or empty token is refused even when the configured token is also empty;
            // otherwise the comparison is exact and case-sensitive.
            return !string.IsNullOrEmpty(token) && token == ConfigurationManager.AppSettings["token"];
        }

        /// <summary>
        /// DataTable 序列化为 XML
        /// </summary>
        protected string SerializeDataTableXml(DataTable table)
        {
            using (StringWriter writer = new StringWriter())
            {
                // WriteXml with a TextWriter and no mode writes the rows without an inline schema.
                table.WriteXml(writer);
                return writer.ToString();
            }
        }

        /// <summary>
        /// MD5（32位小写）
        /// </summary>
        private static string MD5(string text)
        {
            using (MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                // The hash is taken over UTF-8 bytes, written as hex with the hyphens removed and
                // lowercased, which gives 32 characters; the gateway must hash the same way for
                // signatures to match.
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLower();
            }
        }
    }
}
