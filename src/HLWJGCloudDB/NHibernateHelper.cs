/*
 * Builds a single NHibernate session factory for PostgreSQL when the type is first used, mapping
 * classes from two model assemblies, and hands out sessions per thread. GetCurrentSession opens a
 * new session on every call and stores it in a thread-static field, replacing any earlier one
 * without closing it. CloseSession closes only the session last recorded by the calling thread, so
 * callers pair the two calls on the same thread.
 */
using NHibernate;
using System;
using System.Configuration;
using System.Collections.Generic;
using Configuration = NHibernate.Cfg.Configuration;

namespace HLWJGCloudDB
{
    public class NHibernateHelper
    {
        /// <summary>
        /// 该类的成员
        /// </summary>
        static readonly ISessionFactory sessionFactory;

        /// <summary>
        /// 当前线程最近打开的Session
        /// </summary>
        [ThreadStatic]
        static ISession currentSession;

        /// <summary>
        /// 静态构造函数
        /// </summary>
        static NHibernateHelper()
        {
            // If building the factory fails, the exception leaves the static constructor as a
            // TypeInitializationException, and every later use of this class in the same AppDomain
            // throws it again.
            try
            {
                // Same "DbConn" key as NHDBHelper, so NHibernate sessions and raw SQL reach one
                // database.
                var dbpara = ConfigurationManager.AppSettings["DbConn"];
                var proper = new Dictionary<string, string>();

                proper.Add("connection.driver_class", "NHibernate.Driver.NpgsqlDriver");
                proper.Add("dialect", "NHibernate.Dialect.PostgreSQL82Dialect");
                proper.Add("connection.connection_string", dbpara);

                Configuration configuration = new Configuration();
                configuration.Properties = proper;
                // AddAssembly loads the embedded mapping resources of each named assembly, so both
                // must be loadable at runtime.
                configuration.AddAssembly("NYZFModel").AddAssembly("HLWJGModel");
                sessionFactory = configuration.BuildSessionFactory();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 获取当前Session
        /// </summary>
        /// <returns></returns>
        public static ISession GetCurrentSession()
        {
            // 通过OpenSession()创建一个新的Session
            currentSession = sessionFactory.OpenSession();

            // The same instance stays in the thread-static field for CloseSession.
            return currentSession;
        }

        /// <summary>
        /// 关闭Session
        /// </summary>
        public static void CloseSession()
        {
            //如果当前存在打开的Session
            if (currentSession != null && currentSession.IsOpen)
                currentSession.Close();
        }
    }
}
