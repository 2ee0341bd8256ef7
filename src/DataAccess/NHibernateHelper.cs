/*
 * Builds one PostgreSQL NHibernate session factory in a static constructor the first time the
 * class is used. The connection string comes from ZJDBHelper.postgresqlConnection and the mappings
 * from the assemblies NYZFModel and HLWJGModel. That field must be set before any member here is
 * first touched, and later changes to it have no effect on the factory. GetCurrentSession hands
 * out sessions, and CloseSession closes the shared factory.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Cfg;
namespace DataAccess
{
    public class NHibernateHelper
    {
        /// <summary>
        /// Readonly and assigned only in the static constructor, so it cannot be rebuilt later.
        /// </summary>
        private static readonly ISessionFactory sessionFactory;

        static NHibernateHelper()
        {

            try
            {
                //读取配置文件
                //以前的方法使用的Configuration类采用对应的配置文件 配置文件一般为.cfg.xml 这里采用的是形成Dictionary<key value>的方法
                string datahost = ZJDBHelper.postgresqlConnection;

                Dictionary<String, String> properties = new Dictionary<string, string>();
                properties.Add("connection.driver_class", "NHibernate.Driver.NpgsqlDriver");
                properties.Add("dialect", "NHibernate.Dialect.PostgreSQL82Dialect");
                properties.Add("connection.connection_string", datahost);


                Configuration configuration = new Configuration() { Properties = properties };
                configuration.AddAssembly("NYZFModel");
                configuration.AddAssembly("HLWJGModel");
                sessionFactory = configuration.BuildSessionFactory();
            }
            catch (Exception)
            {
                // An exception escaping a static constructor surfaces to callers as
                // TypeInitializationException, and the type stays unusable for the rest of the
                // application domain.
                throw;
            }
        }

        /// <summary>
        /// 获取Session
        /// </summary>
        /// <returns></returns>
        public static ISession GetCurrentSession()
        {
            // Opens a new session on every call instead of returning a bound one; the caller owns
            // it and must dispose it.
            return sessionFactory.OpenSession();
        }


        /// <summary>
        /// 释放Session
        /// </summary>
        public static void CloseSession()
        {
            if (sessionFactory != null)
            {
                // Closes the shared factory for every caller; because the field is readonly, the
                // factory is never rebuilt afterwards.
                sessionFactory.Close();
            }
        }
    }

}
