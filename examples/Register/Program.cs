/*
 * Sends the first command-line argument to RegisterClient on a PCServiceClient and prints the
 * reply with exit code 0; a FaultException instead prints its message and returns 1.
 */
using System;
using System.ServiceModel;
using TorreFen;

namespace Register
{
    /// <summary>
    /// 示例：用命令行给出的申请码向注册服务器注册，打印回答或拒绝
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            PCServiceClient client = new PCServiceClient("IPCService");
            try
            {
                // With no arguments an empty string is sent; exceptions other than FaultException
                // are not caught here.
                Console.WriteLine(client.RegisterClient(args.Length > 0 ? args[0] : ""));
                return 0;
            }
            catch (FaultException ex)
            {
                Console.WriteLine("拒绝：" + ex.Message);
                return 1;
            }
        }
    }
}
