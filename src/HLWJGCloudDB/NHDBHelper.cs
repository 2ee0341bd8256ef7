/*
 * Runs raw SQL against PostgreSQL through Npgsql and returns the result as a DataSet, a DataTable,
 * a single value or nothing, and saves entities through NHibernate. Each ADO.NET method builds its
 * own connection from the shared static connection string, so no connection is shared between
 * calls. SaveOrUpdate gets a new session from NHibernateHelper, commits inside a transaction and
 * closes that thread's session in finally. Dispose does nothing, and every other member is static.
 */
using Npgsql;
using System;
using System.Configuration;
using System.Data;

namespace HLWJGCloudDB
{
    public class NHDBHelper : IDisposable
    {
        /// <summary>
        /// 获取连接字符串
        /// </summary>
        public static string connectionString = ConfigurationManager.AppSettings["DbConn"];

        public static DataSet GetDataSet(string sql)
        {
            NpgsqlConnection npgsqlConnection = new NpgsqlConnection(connectionString);

            NpgsqlCommand npgsqlCommand = npgsqlConnection.CreateCommand();

            npgsqlCommand.CommandText = sql;

            NpgsqlDataAdapter npgsqlDataAdapter = new NpgsqlDataAdapter(npgsqlCommand);

            DataSet dataSet = new DataSet();

            // Fill opens a closed connection itself and closes it again afterwards, which is why
            // there is no Open call here; a batch of several SELECT statements gives one table per
            // result set.
            npgsqlDataAdapter.Fill(dataSet);

            return dataSet;
        }

        /// <summary>
        /// 执行SQL返回DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataTable GetDataTable(string sql)
        {
            DataTable dt = new DataTable();

            NpgsqlConnection npgsqlConnection = new NpgsqlConnection(connectionString);

            NpgsqlCommand npgsqlCommand = npgsqlConnection.CreateCommand();

            npgsqlCommand.CommandText = sql;

            NpgsqlDataAdapter npgsqlDataAdapter = new NpgsqlDataAdapter(npgsqlCommand);

            // Filling a single DataTable keeps only the first result set of the SQL.
            npgsqlDataAdapter.Fill(dt);

            return dt;
        }

        /// <summary>
        /// 执行SQL
        /// </summary>
        /// <param name="sql"></param>
        public static void ExecuteNonQuery(string sql)
        {
            NpgsqlConnection npgsqlConnection = null;
            try
            {
                npgsqlConnection = new NpgsqlConnection(connectionString);

                NpgsqlCommand npgsqlCommand = npgsqlConnection.CreateCommand();

                npgsqlCommand.CommandText = sql;

                // Unlike the adapter's Fill, ExecuteNonQuery needs an already open connection, so
                // Open is called explicitly and the finally block closes it whether execution
                // succeeds or throws.
                npgsqlConnection.Open();

                npgsqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The connection is still null here if its constructor threw, so the check skips
                // Close in that case.
                if (npgsqlConnection != null)
                {
                    npgsqlConnection.Close();
                }
            }
        }

        /// <summary>
        /// 执行sql语句，返回第一行第一列的值
        /// </summary>
        /// <param name="sqlString"></param>
        /// <returns></returns>
        public static object ExecuteScalar(string sqlString)
        {
            NpgsqlCommand cmd = null;

            object result = null;

            try
            {
                using (var conn = new NpgsqlConnection(connectionString))
                {
                    cmd = conn.CreateCommand();

                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = sqlString;

                    conn.Open();

                    // Gives the first column of the first row; it is null when the query returns
                    // no rows and DBNull.Value when that cell is SQL NULL.
                    result = cmd.ExecuteScalar();

                    conn.Close();
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return result;
        }

        /// <summary>
        /// 保存或者更新
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static object SaveOrUpdate(object obj)
        {
            try
            {
                // Opens a fresh session and records it as the calling thread's current session,
                // which the finally block later closes.
                var currentSession = NHibernateHelper.GetCurrentSession();

                // Commit flushes the pending SaveOrUpdate; on any failure the transaction is
                // rolled back and the exception rethrown, and the using block disposes the
                // transaction before finally closes the session.
                using (var transaction = currentSession.BeginTransaction())
                {
                    try
                    {
                        //保存或者更新
                        currentSession.SaveOrUpdate(obj);

                        //事务提交
                        transaction.Commit();

                        //返回当前对象
                        return obj;
                    }
                    catch (Exception er)
                    {
                        //事务回滚
                        transaction.Rollback();

                        //异常抛出
                        throw er;
                    }
                }
            }
            catch (Exception e)
            {
                //异常抛出
                throw e;
            }
            finally
            {
                //NHibernate异常关闭连接
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// The class has no instance state, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
