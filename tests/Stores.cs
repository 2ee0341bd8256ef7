/*
 * Sets up the databases every test class uses. The static constructor creates a local store file
 * under a new GUID name, runs db/local.sql on it, and then points each helper at its database.
 * Init is empty, but calling it forces that constructor to run. Both pools hold one connection and
 * the databases are shared, so the assembly attribute turns off parallel test runs. Start launches
 * a helper program and returns only after it writes its first line.
 */
using System;
using System.Diagnostics;
using System.IO;
using BRIRATEC;
using DataAccess;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// 测试用的数据库：新建的本地案件库文件、PostgreSQL 与 MariaDB（run.sh 已启动并建表）
    /// </summary>
    public static class Stores
    {
        /// <summary>连接池只有一个连接：哪次调用不还连接，下一次调用就取不到连接而失败</summary>
        public const string Postgres = "Server=127.0.0.1;Port=5432;Database=hlwjg;User Id=hlwjg;Password=hlwjg;Maximum Pool Size=1;Timeout=5;";
        /// <summary>
        /// As with Postgres, the pool has one connection.
        /// </summary>
        public const string Exchange = "Server=127.0.0.1;Port=3306;Database=zjsjts;Uid=hlwjg;Pwd=hlwjg;CharSet=utf8mb4;SslMode=None;Maximum Pool Size=1;Connection Timeout=5;";
        public static readonly string Root = FindRoot();
        public static readonly string LocalStore = Path.Combine(Path.GetTempPath(), "hlwjg-test-" + Guid.NewGuid().ToString("N") + ".sdf");

        static Stores()
        {
            DBHelper.connectionString = "Data Source=" + LocalStore;
            // The schema must exist before NHDBHelper is given the same connection string.
            DBHelper.ExecuteNonQuery(File.ReadAllText(Path.Combine(Root, "db/local.sql")));
            NHDBHelper.SetConnectionString(DBHelper.connectionString);
            ZJDBHelper.postgresqlConnection = Postgres;
            ZJNHDBHelperTS.SetConnectionString(Exchange);
            MySqlNHibernateHelper.SetConnectionString(Exchange);
        }

        /// <summary>确保静态构造已执行</summary>
        public static void Init() { }

        public static string NewId() { return Guid.NewGuid().ToString("N"); }

        /// <summary>在 PostgreSQL 上执行一条 SQL</summary>
        public static void Pg(string sql) { Init(); ZJDBHelper.Save(sql); }

        /// <summary>在后台启动一个替身程序，测试结束时结束它</summary>
        public static Process Start(string project, string args)
        {
            // Runs the project's built executable under mono. The single ReadLine blocks until the
            // program writes its first line, which tests take as the signal that it is listening.
            Process p = Process.Start(new ProcessStartInfo("mono", Path.Combine(Root, "stubs", project, "bin/Debug/net48", project + ".exe") + " " + args)
            { UseShellExecute = false, RedirectStandardOutput = true });
            p.StandardOutput.ReadLine();
            return p;
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries until the folder holding HLWJG.slnx is found.
            // TrimEnd('/') makes GetDirectoryName drop a whole directory instead of just the
            // trailing separator.
            while (!File.Exists(Path.Combine(dir, "HLWJG.slnx")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return dir;
        }
    }
}
