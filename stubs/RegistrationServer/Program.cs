// 替身（stand-in）：注册服务器（授权服务器）无法获得。本程序在 127.0.0.1 上提供 IPCService，
// 对每一次调用（注册、升级为付费版、获取更新信息）都以 SOAP 错误拒绝：它从不授权、注册或升级任何东西。
// 用法：mono RegistrationServer.exe [端口，默认 8092]
using System;
using System.ServiceModel;
using System.Threading;
using TorreFen;

namespace RegistrationServer
{
    /// <summary>
    /// 注册服务：一律拒绝
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class RefusingPCService : IPCService
    {
        private const string Refusal = "注册被拒绝：本注册服务器替身不授予任何注册或授权。";

        public string RegisterClient(string requestCode) { throw new FaultException(Refusal); }

        public string UpdateClientToPayVersion(string requestCode) { throw new FaultException(Refusal); }

        public string[] GetUpdateInfo(string requestCode) { throw new FaultException(Refusal); }
    }

    public class Program
    {
        public static void Main(string[] args)
        {
            string address = "http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8092") + "/PCService";
            ServiceHost host = new ServiceHost(typeof(RefusingPCService));
            host.AddServiceEndpoint(typeof(IPCService), new BasicHttpBinding(), address);
            host.Open();
            Console.WriteLine("注册服务器替身：" + address);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
