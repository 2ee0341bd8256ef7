/*
 * Keeps its own static MySQL NHibernate session factory, separate from MySqlNHibernateHelper's but
 * built the same way from the ZJSJTSModel mappings. Because the state is separate, the two classes
 * can point at different databases at once. SetConnectionString must run before SaveOrUpdateObjs
 * or SaveObjs, and each of those writes its whole list in one transaction.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Cfg;
namespace DataAccess
{
    public class ZJNHDBHelperTS
    {
        /// <summary>
        /// Only stored here; nothing else in this class reads it after the factory is built.
        /// </summary>
        public static string connectionString;
        /// <summary>
        /// Null until SetConnectionString succeeds, and replaced on every later call.
        /// </summary>
        private static ISessionFactory sessionFactory;
        /// <summary>
        /// 重新设置连接字符串
        /// </summary>
        /// <param name="conn"></param>
        public static void SetConnectionString(string conn)
        {
            try
            {
                connectionString = conn;
                Dictionary<String, String> properties = new Dictionary<string, string>();
                properties.Add("connection.driver_class", "NHibernate.Driver.MySqlDataDriver");
                properties.Add("dialect", "NHibernate.Dialect.MySQLDialect");
                properties.Add("connection.connection_string", connectionString);
                properties.Add("show_sql", "false");

                // Keeps one connection per session until the session is disposed at the end of
                // each save method.
                properties.Add("connection.release_mode", "on_close");

                Configuration configuration = new Configuration() { Properties = properties };

                configuration.AddAssembly("ZJSJTSModel");

                sessionFactory = configuration.BuildSessionFactory();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns true only after commit; any failure rolls back the whole list and propagates, so
        /// false is never returned.
        /// </summary>
        public static bool SaveOrUpdateObjs(IList<object> objs)
        {
            try
            {
                using (ISession session = ZJNHDBHelperTS.sessionFactory.OpenSession())
                using (ITransaction transaction = session.BeginTransaction())
                {
                    try
                    {
                        foreach (object obj in objs)
                        {
                            // Each object becomes an insert or an update depending on whether
                            // NHibernate treats its identifier as unsaved.
                            session.SaveOrUpdate(obj);
                        }
                        transaction.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;

            }
        }
        /// <summary>
        /// Like SaveOrUpdateObjs, but every object is inserted as new.
        /// </summary>
        public static bool SaveObjs(IList<object> objs)
        {
            try
            {
                using (ISession session = ZJNHDBHelperTS.sessionFactory.OpenSession())

                using (ITransaction transaction = session.BeginTransaction())
                {
                    try
                    {
                        foreach (object obj in objs)
                        {
                            session.Save(obj);
                        }
                        transaction.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Undoes every Save already issued in this call before the exception
                        // leaves the method.
                        transaction.Rollback();
                        throw ex;
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;

            }
        }
    }
}
