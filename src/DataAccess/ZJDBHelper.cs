/*
 * Runs raw SQL against PostgreSQL through Npgsql using the static postgresqlConnection, and each
 * method opens and disposes its own connection. GetDataTable returns a result set, Save reports
 * whether any row was affected, FindById tests whether a scalar result is positive, and Findajbh
 * reads the ajbh column. SaveObjs goes through NHibernateHelper instead, whose factory reads the
 * same field once, so it must be set before the first call to SaveObjs.
 */
using System;
using System.Data;
using Npgsql;
using NHibernate;

namespace DataAccess
{
    public class ZJDBHelper
    {
        #region 数据库连接字符串变量
        /// <summary>
        /// Read on every ADO.NET call in this class, but read only once by NHibernateHelper's
        /// static constructor, so changing it later affects only the methods here.
        /// </summary>
        public static string postgresqlConnection;
        #endregion

        /// <summary>
        /// sql语句查询返回datatable
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataTable GetDataTable(string sql)
        {
            try
            {
                DataTable dt = new DataTable();
                using (NpgsqlConnection conn = new NpgsqlConnection(postgresqlConnection))
                {
                    NpgsqlCommand comm = conn.CreateCommand();
                    conn.Open();
                    comm.CommandText = sql;
                    NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(comm);
                    // Fill adds one row per record and takes its column names from the query
                    // result.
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
        /// sql语句方法用于insert update 操作
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static bool Save(string sql)
        {
            //判断是否插入成功
            Boolean flag = false;
            using (NpgsqlConnection conn = new NpgsqlConnection(postgresqlConnection))
            {
                conn.Open();
                NpgsqlCommand comm = conn.CreateCommand();
                comm.CommandText = sql;

                // ExecuteNonQuery returns the affected row count: an UPDATE matching 0 rows gives
                // false, and one matching 3 rows gives true.
                if (comm.ExecuteNonQuery() > 0)
                {
                    flag = true;
                }
                conn.Close();
            }
            return flag;
        }

        //根据ajbh查询出ajxx
        public static bool FindById(string sql)
        {
            //判断是否查询到数据
            Boolean flag = false;
            using (NpgsqlConnection conn = new NpgsqlConnection(postgresqlConnection))
            {
                conn.Open();
                NpgsqlCommand comm = conn.CreateCommand();
                comm.CommandText = sql;
                // ExecuteScalar reads the first column of the first row, and Convert.ToInt32 turns
                // a missing row (null) into 0. For example, a count of 2 gives true, and no row
                // gives false.
                if (Convert.ToInt32(comm.ExecuteScalar()) > 0)
                {
                    flag = true;
                }
                conn.Close();
            }
            return flag;
        }


        //查询ajbh;
        public static string Findajbh(string sql)
        {
            string ajbh = null;
            using (NpgsqlConnection conn = new NpgsqlConnection(postgresqlConnection))
            {
                conn.Open();
                NpgsqlCommand comm = conn.CreateCommand();
                comm.CommandText = sql;
                NpgsqlDataReader dr = comm.ExecuteReader();
                while(dr.Read())
                {
                    // Overwritten on each row, so the last row's ajbh is returned; with no rows
                    // the result stays null.
                    ajbh = dr["ajbh"].ToString();

                }
                dr.Close();
                conn.Close();
            }
            return ajbh;

        }
        //插入对象型数据
        public static void SaveObjs(dynamic objs)
        {
            //这个方法是用来实现:将对象中的数据保存到数据库
            //1.首先我们先创建Session
            //2.判断创建的session是否为空
            //3.保存,要求我们能保存任何一个类型对象,那么就要通过object类型来进行数据的传输(是否使用泛型呢???? 采用object也能达到保存所有数据类型的目的,而且object也不需要指定类型,随便传值/?????
            using (ISession session = NHibernateHelper.GetCurrentSession())
            {
                using (ITransaction transaction = session.BeginTransaction())
                {
                    try
                    {
                        foreach(var obj in objs)
                        {
                            session.Save(obj);
                        }

                        transaction.Commit();
                    }
                    catch (Exception e)
                    {
                        transaction.Rollback();
                        throw e;
                    }
                }
                // Closes the session explicitly before the using block disposes it.
                session.Close();
            }
        }
    }
}
