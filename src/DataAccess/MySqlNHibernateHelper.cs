/*
 * Holds a static MySQL-backed NHibernate session factory that SetConnectionString builds from the
 * given connection string and the mappings in assembly ZJSJTSModel. ExecuteSqlQuery,
 * SaveOrUpdateObjs and SaveObjs all open their sessions from that factory, so SetConnectionString
 * must run first. GetDataTable goes around NHibernate and opens a plain MySqlConnection from the
 * stored connectionString. Both static fields are shared by every caller, and calling
 * SetConnectionString again replaces them.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Cfg;
namespace DataAccess
{
    public class MySqlNHibernateHelper
    {
        /// <summary>
        /// Set by SetConnectionString and read by GetDataTable; assigning it directly does not
        /// rebuild sessionFactory.
        /// </summary>
        public static string connectionString;
        /// <summary>
        /// Null until SetConnectionString succeeds, so the session-based methods throw
        /// NullReferenceException if called before it.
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
                // The string is stored before the factory is built, so if BuildSessionFactory
                // throws, GetDataTable already uses the new string while sessionFactory keeps its
                // previous value, or null.
                connectionString = conn;
                Dictionary<String, String> properties = new Dictionary<string, string>();
                properties.Add("connection.driver_class", "NHibernate.Driver.MySqlDataDriver");
                properties.Add("dialect", "NHibernate.Dialect.MySQLDialect");
                properties.Add("connection.connection_string", connectionString);
                properties.Add("show_sql", "false");

                // on_close keeps one ADO.NET connection for the session's whole life and releases
                // it only when the session is closed or disposed.
                properties.Add("connection.release_mode", "on_close");

                Configuration configuration = new Configuration() { Properties = properties };

                // Loads the mapping files embedded in the assembly named ZJSJTSModel, which must
                // be resolvable by that name at run time.
                configuration.AddAssembly("ZJSJTSModel");

                sessionFactory = configuration.BuildSessionFactory();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //执行sql语句查询方法
        public static List<object> ExecuteSqlQuery(string sql)
        {
            // Each call opens and disposes its own session, so nothing from the query stays
            // attached to a live session.
            using (ISession session = MySqlNHibernateHelper.sessionFactory.OpenSession())
            {
                // CreateSQLQuery runs the SQL without entity mapping, and List returns a
                // non-generic IList; holding it as dynamic defers the check of the return type to
                // run time.
                dynamic result = session.CreateSQLQuery(sql).List();
                return result;
            }
        }


        /// <summary>
        /// Every object goes through one transaction: either all commit and true is returned, or
        /// the first exception rolls back everything and propagates, so false is never returned; an
        /// empty list commits nothing and returns true.
        /// </summary>
        public static bool SaveOrUpdateObjs(IList<object> objs)
        {
            try
            {
                using (ISession session = MySqlNHibernateHelper.sessionFactory.OpenSession())
                using (ITransaction transaction = session.BeginTransaction())
                {
                    try
                    {
                        foreach (object obj in objs)
                        {
                            // SaveOrUpdate inserts objects NHibernate treats as transient and
                            // updates those whose identifier marks them as already persisted.
                            session.SaveOrUpdate(obj);
                        }
                        transaction.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Rollback runs here, before the using blocks dispose the transaction and
                        // the session.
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
        /// 执行查询
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static System.Data.DataTable GetDataTable(string sql)
        {
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                // Needs only connectionString, not the session factory, and opens a new connection
                // for each call.
                using (MySql.Data.MySqlClient.MySqlConnection conn = new MySql.Data.MySqlClient.MySqlConnection(connectionString))
                {
                    MySql.Data.MySqlClient.MySqlCommand comm = conn.CreateCommand();
                    conn.Open();
                    comm.CommandText = sql;
                    MySql.Data.MySqlClient.MySqlDataAdapter adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(comm);
                    // Fill builds the columns from the result schema and adds one row per record;
                    // a query with no rows still yields the columns with zero rows.
                    adapter.Fill(dt);
                    conn.Close();
                }
                return dt;

            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// Same flow as SaveOrUpdateObjs, but Save always treats each object as new and issues an
        /// insert for it.
        /// </summary>
        public static bool SaveObjs(IList<object> objs)
        {
            try
            {
                using (ISession session = MySqlNHibernateHelper.sessionFactory.OpenSession())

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
