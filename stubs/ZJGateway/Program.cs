// 替身（stand-in）：浙江政务服务网关（interface.zjzwfw.gov.cn）无法获得。本程序在 127.0.0.1 上提供
// 网关的同名路径，真实地完成网关的那一部分工作：按 appKey 与 appSecret 签名颁发请求秘钥，校验每个
// 数据请求的签名，检查推送内容是否为 JSON，保存上传的案件，并按条件查询已保存的记录。
// 用法：mono ZJGateway.exe 端口 appKey appSecret
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZJGateway
{
    public class Program
    {
        /// <summary>推送路径与其数据字段</summary>
        private static readonly Dictionary<string, string> PushFields = new Dictionary<string, string>
        {
            { "/gateway/api/001003001/dataSharing/E5BeGhl3e4jPUbd8.htm", "baseInfo" },
            { "/gateway/api/001003001/dataSharing/Af5fA3wf55nzOf2e.htm", "informInfo" },
            { "/gateway/api/001003001/dataSharing/2Yt9eL497ZdbM0bf.htm", "decisionInfo" },
            { "/gateway/api/001003001/dataSharing/ydz5c15I5aVW4ru2.htm", "executeInfo" },
            { "/gateway/api/001003001/dataSharing/U0odx61fHvb6Jc1f.htm", "caseClosedInfo" },
        };
        private const string RefreshPath = "/gateway/app/refreshTokenByKey.htm";
        private const string UploadPath = "/gateway/api/001003002/dataSharing/4n6U35NU18fg49a5.htm";
        private const string CreditPath = "/gateway/api/001003002/dataSharing/cGt284g4hG3CRfd3.htm";

        private static string appKey, appSecret;
        private static readonly HashSet<string> secrets = new HashSet<string>();
        private static readonly List<string> uploads = new List<string>();

        public static void Main(string[] args)
        {
            appKey = args[1];
            appSecret = args[2];
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("网关替身：http://127.0.0.1:" + args[0] + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                byte[] answer = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Answer(context.Request.Url.AbsolutePath, HttpUtility.ParseQueryString(body))));
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// 按路径处理一个请求
        /// </summary>
        private static object Answer(string path, NameValueCollection form)
        {
            if (form["appKey"] != appKey)
            {
                return new { code = "13", msg = "appKey不存在" };
            }
            if (path == RefreshPath)
            {
                if (form["sign"] != MD5(appKey + appSecret + form["requestTime"]))
                {
                    return new { code = "14", msg = "签名错误" };
                }
                string secret = Guid.NewGuid().ToString("N");
                lock (secrets) secrets.Add(secret);
                return new { code = "00", msg = "成功", datas = new { requestSecret = secret } };
            }
            bool signed;
            lock (secrets) signed = secrets.Any(s => form["sign"] == MD5(appKey + s + form["requestTime"]));
            if (!signed)
            {
                return new { code = "14", msg = "签名错误" };
            }
            if (PushFields.ContainsKey(path))
            {
                bool isJson = false;
                try { isJson = form[PushFields[path]] != null && JToken.Parse(form[PushFields[path]]) != null; } catch (JsonException) { }
                object inner = isJson ? new { code = "200", msg = "推送成功" } : new { code = "500", msg = PushFields[path] + "不是有效的JSON" };
                return new { code = "00", msg = "成功", datas = JsonConvert.SerializeObject(inner) };
            }
            if (path == UploadPath)
            {
                lock (uploads) uploads.Add(form["datas"]);
                return new { code = "00", msg = "上传成功" };
            }
            if (path == CreditPath)
            {
                string condition = form["condition"] ?? "";
                lock (uploads) return new { code = "00", msg = "成功", datas = uploads.Where(u => u != null && u.Contains(condition)).ToArray() };
            }
            return new { code = "404", msg = "接口不存在" };
        }

        private static string MD5(string text)
        {
            using (MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLower();
            }
        }
    }
}
