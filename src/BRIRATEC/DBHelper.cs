/*
 * Runs raw SQL text against a SQL Server Compact database through ADO.NET, using the static
 * connection string that callers must assign before any call. Each method builds its own
 * connection from that string, so no connection is shared between calls. GetDataSet fills a
 * DataSet through a data adapter, ExecuteNonQuery runs a command that returns no rows, and
 * ExecuteScalar returns the first column of the first row. Provider exceptions are passed on to
 * the caller.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace BRIRATEC
{
    /// <summary>
    /// 数据库访问帮助类，用于执行sql语句，如查询，增加，删除，修改等
    /// </summary>
    public class DBHelper:IDisposable
    {
        //本地数据库数据连接字符串
        public static string connectionString;


        /// <summary>
        /// 使用sql语句返回数据集
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataSet GetDataSet(string sql)
        {
            // 创建对象
            SqlCeCommand command = new SqlCeConnection(connectionString).CreateCommand();
            // 执行Sql语句
            command.CommandText = sql;
            // 数据持久性
            SqlCeDataAdapter sqlCeDataAdapter = new SqlCeDataAdapter(command);
            // 存储结果集对象
            DataSet dataSet = new DataSet();
            // 给数据持久性对象传值并把值给到结果集对象
            sqlCeDataAdapter.Fill(dataSet);
            // 返回结果集对象
            return dataSet;
        }

        /// <summary>
        /// 执行增删改查
        /// </summary>
        /// <param name="sql"></param>
        public static void ExecuteNonQuery(string sql)
        {
            // Declared outside the try so the finally block can still reach it and close it when
            // opening or executing fails.
            SqlCeConnection conn = null;
            try
            {
                // 创建一个数据库对象
                conn = new SqlCeConnection(connectionString);
                // 创建一个指令
                SqlCeCommand command = conn.CreateCommand();
                // 执行Sql语句
                command.CommandText = sql;
                // 打开数据库
                conn.Open();
                // 执行增删改查
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Null only if the connection constructor itself threw; otherwise the connection
                // is closed on both success and failure.
                if (conn != null)
                {
                    // 关闭数据库
                    conn.Close();
                }
            }
        }

        #region 执行SQL返回确定结果
        /// <summary>
        /// 执行SQL返回确定结果
        /// </summary>
        /// <param name="sqlString"></param>
        /// <returns></returns>
        public static object ExecuteScalar(string sqlString)
        {
            // Stays null when the query returns no rows, since ExecuteScalar gives null for an
            // empty result and DBNull.Value when the first cell is NULL.
            object data = null;
            try
            {
                // The using block disposes the connection even if ExecuteScalar throws, so the
                // explicit Close inside it only runs on success.
                using (SqlCeConnection con = new SqlCeConnection(connectionString))
                {
                    SqlCeCommand command = con.CreateCommand();
                    command.CommandType = CommandType.Text;//代表执行SQL
                    command.CommandText = sqlString;
                    con.Open();
                    data = command.ExecuteScalar();
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return data;
        }
        #endregion
        public void Dispose()
        {
            
        }
    }
}
