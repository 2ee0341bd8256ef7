/*
 * Starts the RegistrationServer program on port 8192 and calls three PCServiceClient operations
 * over BasicHttpBinding. Each call must fail with a FaultException whose message contains "注册被拒绝".
 * The finally block kills the server even when an assertion fails.
 */
using System;
using System.ServiceModel;
using TorreFen;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 注册客户端（TorreFen）对注册服务器替身：每个调用都被拒绝
    /// </summary>
    public class RegistrationTests
    {
        [Fact]
        public void EveryCallReachesTheServerAndIsRefused()
        {
            var server = Stores.Start("RegistrationServer", "8192");
            try
            {
                PCServiceClient client = new PCServiceClient(new BasicHttpBinding(), new EndpointAddress("http://127.0.0.1:8192/PCService"));
                foreach (Action call in new Action[] { () => client.RegisterClient("码"), () => client.UpdateClientToPayVersion("码"), () => client.GetUpdateInfo("码") })
                {
                    Assert.Contains("注册被拒绝", Assert.ThrowsAny<FaultException>(call).Message);
                }
            }
            finally
            {
                server.Kill();
            }
        }
    }
}
