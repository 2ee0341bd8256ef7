/*
 * Maps entities to a SQL Server Compact database through NHibernate, and also runs raw SQL against
 * the same database through ADO.NET. SetConnectionString must be called first: it stores the
 * connection string used by the ADO.NET methods and builds the single static session factory that
 * every NHibernate method depends on. Each NHibernate method opens its own session, runs one query
 * or one transaction, and closes the session before returning normally, so returned entities are
 * detached from any session. Criteria lookups that want one object take the first row of the list
 * and return null or default(T) when nothing matches.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using Configuration = NHibernate.Cfg.Configuration;

namespace BRIRATEC
{
    /// <summary>
    /// 数据访问帮助类，提供很多方法供外部调用操作数据库用
    /// </summary>
    public class NHDBHelper : IDisposable
    {

        //本地数据库数据连接字符串
        public static string connectionString;

        //用于创建数据库会话的工厂对象
        private static ISessionFactory sessionFactory;

        /// <summary>
        /// 设置数据库连接字符串，创建会话工厂对象
        /// </summary>
        /// <param name="conn"></param>
        public static void SetConnectionString(string conn)
        {
            // Any failure while building the factory is shown in a message box and then rethrown
            // unchanged. The caller still sees the exception, and sessionFactory keeps its earlier
            // value, which is null on the first call.
            try
            {
                connectionString = conn;
                // The configuration is built in code rather than read from a config file. It names
                // the SQL CE driver, the SQL CE dialect and the given connection string.
                Dictionary<string, string> properties = new Dictionary<string, string>();
                properties.Add("connection.driver_class", "NHibernate.Driver.SqlServerCeDriver");
                properties.Add("dialect", "NHibernate.Dialect.MsSqlCeDialect");
                properties.Add("connection.connection_string", connectionString);
                Configuration configuration = new Configuration()
                {
                    Properties = properties
                };
                // Loads the mapping resources embedded in the NYZFModel assembly. Every entity
                // type used by the methods below must be mapped there, or their session and
                // criteria calls fail.
                configuration.AddAssembly("NYZFModel");
                //创建会话工厂对象
                sessionFactory = configuration.BuildSessionFactory();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                throw;
            }
            
        }

        /// <summary>
        /// 保存方法
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Object SaveOrUpdate(Object obj)
        {
            //打开连接
            ISession iSession = sessionFactory.OpenSession();
            // The object must expose a public property named ID, or GetProperty returns null and
            // the check throws. A string ID that is null or empty gets a fresh Guid string before
            // SaveOrUpdate runs, so an entity with ID "" is stored under a new Guid key. Int IDs
            // are left untouched.
            using (ITransaction transaction = iSession.BeginTransaction())
            {
                // ID可能为int类型或者guid类型
                if (obj.GetType().GetProperty("ID").PropertyType == typeof(string) && string.IsNullOrEmpty(obj.GetType().GetProperty("ID").GetValue(obj, null) as string))
                {
                    //设置主键ID
                    obj.GetType().GetProperty("ID").SetValue(obj, System.Guid.NewGuid().ToString(), null);
                }
                iSession.SaveOrUpdate(obj);
                // Commit flushes the pending insert or update. If SaveOrUpdate or Commit throws,
                // the using block disposes the uncommitted transaction.
                transaction.Commit();
            }
            //关闭连接
            iSession.Close();
            // Returns the same instance, now carrying any Guid ID assigned above.
            return obj;
        }

        /// <summary>
        /// 保存方法
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Object Save(Object obj)
        {
            //打开连接
            ISession iSession = sessionFactory.OpenSession();
            // Uses the same ID preparation as SaveOrUpdate, but Save always schedules an insert.
            // Passing an object that is already stored therefore attempts a second insert with its
            // existing key.
            using (ITransaction transaction = iSession.BeginTransaction())
            {
                // ID可能为int类型或者guid类型
                if (obj.GetType().GetProperty("ID").PropertyType == typeof(string) && string.IsNullOrEmpty(obj.GetType().GetProperty("ID").GetValue(obj, null) as string))
                {
                    //设置主键ID
                    obj.GetType().GetProperty("ID").SetValue(obj, System.Guid.NewGuid().ToString(), null);
                }
                iSession.Save(obj);
                transaction.Commit();
            }
            //关闭连接
            iSession.Close();
            return obj;
        }

        public void Dispose()
        {
        }

        // 验证某条表中某个字段的唯一性
        // objId为空时，添加数据使用。
        public static bool CheckIsExist(string objId, string model, string field, string value)
        {
            // model and field are formatted straight into the HQL text, so they must be a mapped
            // entity name and one of its property names. Only objId and value are bound as
            // parameters.
            ISession iSession = sessionFactory.OpenSession();

            string sql = "";
            IQuery query = null;
            // When objId is set, for example while editing a row, that row is excluded so it
            // cannot clash with itself. For objId "A", field Name and value "x", the result is
            // true only when some other row also has Name "x".
            if (!string.IsNullOrEmpty(objId))
            {
                sql = string.Format("from {0} as p where p.ID != :objId and p.{1} = :value", model, field);
                query = iSession.CreateQuery(sql);
                query.SetString("objId", objId);
            }
            else
            {
                sql = string.Format("from {0} as p where p.{1} = :value", model, field);
                query = iSession.CreateQuery(sql);
            }
            // A null value is searched as the empty string, so rows whose field is NULL never
            // match.
            query.SetString("value", value ?? "");
            IList result = query.List();
            iSession.Close();

            // True means at least one row besides the excluded one already holds the value.
            if (result == null || result.Count == 0)
            {
                return false;
            }

            else
            {
                return true;
            }
        }

        //根据主键返回对象
        public static T FindById<T>(int Id)
        {
            T obj = default(T);
            ISession iSession = sessionFactory.OpenSession();
            // Unlike the string overload, this one uses Load, which expects the row to exist. The
            // string overload uses Get, which returns null when no row matches.
            obj = iSession.Load<T>(Id);
            iSession.Close();
            return obj;
        }

        //根据主键返回对象
        public static T FindById<T>(string Id)
        {
            // A null ID becomes the empty string before the lookup, so Get is never called with
            // null.
            Id = string.IsNullOrEmpty(Id) ? "" : Id;
            T obj = default(T);
            ISession iSession = sessionFactory.OpenSession();
            obj = iSession.Get<T>(Id);
            iSession.Close();
            return obj;
        }

        /// <summary>
        /// 验证锁网序列号是否可用
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        public static bool CheckSN(string Code)
        {           
            return true;
        }

        /// <summary>
        /// 根据属性名获取实体对象
        /// 返回符合条件的第一个对象
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T GetObjectByPropertyName<T>(string propertyName, object value)
        {
            T obj = default(T);
            ISession iSession = sessionFactory.OpenSession();
            // Adds one equality restriction on a mapped property of T. No ordering is added, so
            // with several matches the first row is whatever the database returns first; with
            // none, default(T) is returned.
            ICriteria criteria = iSession.CreateCriteria(typeof(T));
            criteria.Add(Expression.Eq(propertyName, value));
            IList<T> result = criteria.List<T>();
            //关闭连接
            iSession.Close();
            if (result == null || result.Count == 0)
            {
                obj = default(T);
            }
            else
            {
                obj = result[0];
            }
            return obj;
        }

        /// <summary>
        /// 根据两个属性名获取实体对象
        /// 返回符合条件的第一个对象
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T GetObjectByPropertyName<T>(string propertyName, object value, string propertyName1, object value1)
        {
            T obj = default(T);
            ISession iSession = sessionFactory.OpenSession();
            ICriteria criteria = iSession.CreateCriteria(typeof(T));
            // Both restrictions are ANDed, so only rows matching both property values qualify.
            criteria.Add(Expression.Eq(propertyName, value));
            criteria.Add(Expression.Eq(propertyName1, value1));
            IList<T> result = criteria.List<T>();
            //关闭连接
            iSession.Close();
            if (result == null || result.Count == 0)
            {
                obj = default(T);
            }
            else
            {
                obj = result[0];
            }
            return obj;
        }

        /// <summary>
        /// 根据两个属性名获取符合条件的对象数量
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int GetObjectCountByPropertyName<T>(string propertyName, object value, string propertyName1, object value1)
        {
            ISession iSession = sessionFactory.OpenSession();
            ICriteria criteria = iSession.CreateCriteria(typeof(T));
            criteria.Add(Expression.Eq(propertyName, value));
            criteria.Add(Expression.Eq(propertyName1, value1));
            // The count comes from loading every matching entity and counting the list, not from a
            // SQL COUNT.
            IList<T> result = criteria.List<T>();
            //关闭连接
            iSession.Close();
            return result.Count;
        }

        /// <summary>
        /// 根据属性名、值、类型对象
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        /// <param name="typeName"></param>
        /// <returns></returns>
        public static object GetObjectByPropertyName(string propertyName, object value, string typeName)
        {
            ISession iSession = sessionFactory.OpenSession();
            // typeName is resolved with Type.GetType, so it must be assembly-qualified unless the
            // type is in the calling assembly or mscorlib. The resolved type must also be mapped.
            ICriteria criteria = iSession.CreateCriteria(Type.GetType(typeName));
            criteria.Add(Expression.Eq(propertyName, value));
            IList<object> result = criteria.List<object>();
            iSession.Close();
            if (result == null || result.Count == 0)
            {
                return null;
            }
            return result[0];
        }


        /// <summary>
        /// 根据SQL语句返回XH对象
        /// </summary>
        /// <param name="sql">SQL命令</param>
        /// <returns></returns>
        public static object GetObjectMaxXH(string sql)
        {
            ISession iSession = sessionFactory.OpenSession();
            // The SQL runs as a native query. For a single-column select, each list element is
            // that column's value, so result[0] is the first row's value. Null is returned both
            // when no row comes back and when that value is NULL.
            IList result = iSession.CreateSQLQuery(sql).List();
            iSession.Close();
            if (result == null || result.Count == 0)
            {
                return null;
            }
            return result[0];
        }

        /// <summary>
        /// 根据时间范围返回实体对象
        /// 返回创建日期在该范围内的所有对象
        /// </summary>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        /// <returns></returns>
        public static IList<T> GetAllBetweenDate<T>(Object d1, Object d2)
        {
            ISession iSession = sessionFactory.OpenSession();
            ICriteria criteria = iSession.CreateCriteria(typeof(T));
            // Both bounds go through Convert.ToDateTime, so they may be DateTime values or date
            // strings, and a null bound becomes DateTime.MinValue. BETWEEN includes both ends, and
            // T must map a CreatedDate property.
            criteria.Add(Expression.Between("CreatedDate", Convert.ToDateTime(d1), Convert.ToDateTime(d2)));
            IList<T> result = criteria.List<T>();
            //关闭连接
            iSession.Close();
            return result;
        }

        /// <summary>
        /// 判断指定对象的多个字段组合是否在数据表中存在
        /// 多个自定组合使用Hashtable对象存储
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ht"></param>
        /// <returns></returns>
        public static bool CheckObjectIsExist<T>(Hashtable ht)
        {
            ISession iSession = sessionFactory.OpenSession();
            ICriteria criteria = iSession.CreateCriteria(typeof(T));
            //可以使用Hashtable对象传递多个字段
            foreach (DictionaryEntry s in ht)
            {
                // An ID entry becomes an exclusion so the check ignores the row being edited;
                // every other key is an ANDed equality. A null ID value excludes only rows whose
                // ID is the empty string. For example, {ID: "A", Name: "x"} returns true when a
                // row other than "A" has Name "x".
                if (s.Key.ToString() == "ID")
                {
                    if (s.Value == null)
                    {
                        criteria.Add(Expression.Not(Expression.Eq(s.Key.ToString(), "")));
                    }
                    else
                    {
                        criteria.Add(Expression.Not(Expression.Eq(s.Key.ToString(), s.Value)));
                    }
                }
                else
                {
                    criteria.Add(Expression.Eq(s.Key.ToString(), s.Value));
                }
            }
            IList<T> result = criteria.List<T>();
            //关闭连接
            iSession.Close();
            if (result == null || result.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 根据DocID得到单位对象
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Object GetObjectByDocID(string type, object value)
        {
            Object obj = null;
            ISession iSession = sessionFactory.OpenSession();
            // type is resolved with Type.GetType like GetObjectByPropertyName, and the entity must
            // map a DocID property. Only the first match is returned.
            ICriteria criteria = iSession.CreateCriteria(Type.GetType(type));
            criteria.Add(Expression.Eq("DocID", value));
            IList result = criteria.List();
            iSession.Close();
            if (result == null || result.Count == 0)
            {
                obj = null;
            }
            else
            {
                obj = result[0];
            }
            return obj;
        }

        /// <summary>
        /// 根据ID得到单位对象
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Object GetObjectByID(string type, object value)
        {
            Object obj = null;
            ISession iSession = sessionFactory.OpenSession();
            // Matches on the mapped ID property by criteria rather than by key lookup, so a value
            // of the wrong type for the ID fails at query time.
            ICriteria criteria = iSession.CreateCriteria(Type.GetType(type));
            criteria.Add(Expression.Eq("ID", value));
            IList result = criteria.List();
            iSession.Close();
            if (result == null || result.Count == 0)
            {
                obj = null;
            }
            else
            {
                obj = result[0];
            }
            return obj;
        }


        /// <summary>
        /// 获取所有实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static IList<T> GetAll<T>()
        {
            ISession iSession = sessionFactory.OpenSession();
            // Loads every row of T's table in one query, with no paging.
            IList<T> result = iSession.CreateCriteria(typeof(T)).List<T>();
            iSession.Close();
            return result;
        }

        /// <summary>
        /// 根据属性名属性值返回实体集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static IList<T> GetAll<T>(string propertyName, object value)
        {
            ISession iSession = sessionFactory.OpenSession();
            ICriteria criteria = iSession.CreateCriteria(typeof(T));
            criteria.Add(Expression.Eq(propertyName, value));
            IList<T> result = criteria.List<T>();
            iSession.Close();
            return result;
        }

        /// <summary>
        /// 根据某个模糊属性名返回实体列表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static IList<T> GetAllLikeValue<T>(string propertyName, string value)
        {
            ISession iSession = sessionFactory.OpenSession();
            // MatchMode.Anywhere wraps the value in wildcards on both sides, so "ab" matches any
            // value containing ab.
            ICriteria criteria = iSession.CreateCriteria(typeof(T));
            // 模糊查询
            criteria.Add(Expression.Like(propertyName, value, MatchMode.Anywhere));
            IList<T> result = criteria.List<T>();
            iSession.Close();
            return result;
        }

        /// <summary>
        /// 根据多个属性名属性值返回实体集合
        /// 用于主备单上报系统增删改
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyName1"></param>
        /// <param name="value1"></param>
        /// <param name="propertyName2"></param>
        /// <param name="value2"></param>
        /// <returns></returns>
        public static IList<T> GetAll<T>(string propertyName1, object value1, string propertyName2, object value2)
        {
            ISession iSession = sessionFactory.OpenSession();
            ICriteria criteria = iSession.CreateCriteria(typeof(T));
            criteria.Add(Expression.Eq(propertyName1, value1));
            criteria.Add(Expression.Eq(propertyName2, value2));
            IList<T> result = criteria.List<T>();
            iSession.Close();
            return result;
        }



        /// <summary>
        /// 根据条件查询多个属性，返回一组实体
        /// 传递多个属性使用HashTable对象传递
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="hashTable">“属性名”/对应的值</param>
        /// <returns></returns>
        public static IList<T> GetAllByProperty<T>(Hashtable hashtable)
        {
            ISession iSession = sessionFactory.OpenSession();
            ICriteria criteria = iSession.CreateCriteria(typeof(T));
            //可以根据多个查询条件进行查询
            foreach (DictionaryEntry s in hashtable)
            {
                // Each hashtable entry adds an ANDed equality on the property named by its key. An
                // empty hashtable adds none, so every row of T is returned.
                criteria.Add(Expression.Eq(s.Key.ToString(), s.Value));
            }
            IList<T> result = criteria.List<T>();
            iSession.Close();
            return result;
        }

        /// <summary>
        /// 根据条件查询单个属性，返回一个实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T GetObjectByProperty<T>(string propertyName, object value)
        {
            // Performs the same lookup as the single-property GetObjectByPropertyName; the catch
            // only passes the exception on to the caller.
            try
            {
                T t = default(T);
                ISession iSession = sessionFactory.OpenSession();
                ICriteria criteria = iSession.CreateCriteria(typeof(T));
                criteria.Add(Expression.Eq(propertyName, value));
                IList<T> result = criteria.List<T>();
                iSession.Close();
                if (result == null || result.Count == 0)
                {
                    t = default(T);
                }
                else
                {
                    t = result[0];
                }
                return t;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 通过属性查询多条数据（模糊查询）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="hashTable1"></param>
        /// <param name="hashTable2"></param>
        /// <returns></returns>
        public static IList<T> GetAllByProperty<T>(Hashtable hashtable1, Hashtable hashtable2)
        {
            ISession iSession = sessionFactory.OpenSession();
            ICriteria criteria = iSession.CreateCriteria(typeof(T));

            // Either table may be null. Entries in hashtable1 are exact matches and entries in
            // hashtable2 are substring matches, all ANDed together. With both null, every row of T
            // is returned.
            if (hashtable1 != null)
            {
                foreach (DictionaryEntry s in hashtable1)
                {
                    criteria.Add(Expression.Eq(s.Key.ToString(), s.Value));
                }
            }

            if (hashtable2 != null)
            {
                foreach (DictionaryEntry s in hashtable2)
                {
                    // Values in hashtable2 must not be null, because each is turned into a string
                    // for the LIKE pattern.
                    criteria.Add(Expression.Like(s.Key.ToString(), s.Value.ToString(), MatchMode.Anywhere));
                }
            }
            IList<T> result = criteria.List<T>();
            iSession.Close();

            return result;
        }

        /// <summary>
        /// 通过属性查询多条数据（模糊查询）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="hashTable1"></param>
        /// <param name="hashTable2"></param>
        /// <returns></returns>
        public static IList<T> GetAllByProperty<T>(Hashtable hashtable1, Hashtable hashtable2, bool isTZSB)
        {
            ISession iSession = sessionFactory.OpenSession();
            ICriteria criteria = iSession.CreateCriteria(typeof(T));

            if (hashtable1 != null)
            {
                foreach (DictionaryEntry s in hashtable1)
                {
                    criteria.Add(Expression.Eq(s.Key.ToString(), s.Value));
                }
            }

            if (hashtable2 != null)
            {
                foreach (DictionaryEntry s in hashtable2)
                {
                    criteria.Add(Expression.Like(s.Key.ToString(), s.Value.ToString(), MatchMode.Anywhere));
                }
            }

            // IsTZSB acts as a flag, and T must map that property. True keeps only rows with 1;
            // false keeps rows with 0 or NULL, so rows where the flag was never set count as
            // unflagged.
            if (isTZSB)
            {
                criteria.Add(Expression.Eq("IsTZSB", 1));
            }
            else
            {
                criteria.Add(Expression.Or(Expression.Eq("IsTZSB", 0), Expression.IsNull("IsTZSB")));
            }
            IList<T> result = criteria.List<T>();
            iSession.Close();

            return result;
        }

        /// <summary>
        /// 通过条件查询数据，返回表中符合条件的第一条数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="hashtable"></param>
        /// <returns></returns>
        public static T GetOneByProperty<T>(Hashtable hashtable)
        {
            ISession iSession = sessionFactory.OpenSession();
            ICriteria criteria = iSession.CreateCriteria(typeof(T));
            //可以根据多个查询条件进行查询
            foreach (DictionaryEntry s in hashtable)
            {
                // Uses the same ANDed equality filter as GetAllByProperty(Hashtable), but only the
                // first row is returned, or default(T) when nothing matches.
                criteria.Add(Expression.Eq(s.Key.ToString(), s.Value));
            }
            IList<T> result = criteria.List<T>();
            iSession.Close();
            if (result.Count > 0)
            {
                return result[0];
            }
            return default(T);
        }



        /// <summary>
        /// 更新或保存数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T SaveOrUpdate<T>(T obj)
        {
            // Unlike the non-generic SaveOrUpdate, no Guid ID is assigned here. The key must come
            // from the caller or from the mapping's ID generator.
            ISession iSession = sessionFactory.OpenSession();
            using (ITransaction transaction = iSession.BeginTransaction())
            {
                iSession.SaveOrUpdate(obj);
                transaction.Commit();
            }
            iSession.Close();
            return obj;
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T Save<T>(T obj)
        {
            // Save always schedules an insert, and no ID is assigned here, so the key must come
            // from the caller or from the mapping's generator.
            ISession iSession = sessionFactory.OpenSession();
            using (ITransaction transaction = iSession.BeginTransaction())
            {
                iSession.Save(obj);
                transaction.Commit();
            }
            iSession.Close();
            return obj;
        }

        /// <summary>
        /// 保存或者更新整个实体集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objs"></param>
        public static void SaveOrUpdateObjs<T>(IList<T> objs)
        {
            ISession iSession = sessionFactory.OpenSession();
            // All entities share one transaction. If any SaveOrUpdate throws before Commit, the
            // disposed transaction leaves none of them committed; otherwise all are written
            // together, in list order.
            using (ITransaction transaction = iSession.BeginTransaction())
            {
                //没有考虑到主外键之间的关系
                foreach (T o in objs)
                {
                    iSession.SaveOrUpdate(o);
                }
                transaction.Commit();
            }
            iSession.Close();
        }

        /// <summary>
        /// 删除某个实体对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        public static void Delete<T>(T obj)
        {
            // A null object returns at once, without opening a session.
            if (obj == null)
            {
                return;
            }
            ISession iSession = sessionFactory.OpenSession();
            using (ITransaction transaction = iSession.BeginTransaction())
            {
                iSession.Delete(obj);
                transaction.Commit();
            }
            iSession.Close();
        }

        /// <summary>
        /// 删除制定id的记录
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="id"></param>
        public static void DeleteById<T>(string id)
        {
            ISession iSession = sessionFactory.OpenSession();
            using (ITransaction transaction = iSession.BeginTransaction())
            {
                // Load gets the entity for the given string id so that Delete can remove it inside
                // the transaction. T's identifier must therefore be string-typed.
                iSession.Delete(iSession.Load<T>(id));
                transaction.Commit();
            }
            iSession.Close();
        }

        #region 数据库访问
        /// <summary>
        /// 执行SQL返回DataTable
        /// </summary>
        /// <param name="sqlString"></param>
        /// <returns></returns>
        public static DataTable ExecuteSelect(string sqlString)
        {
            SqlCeCommand command = null;
            DataTable data = null;
            try
            {
                // CR/LF pairs are removed rather than replaced with spaces. Each line of
                // multi-line SQL must end with a separator: "SELECT a\r\nFROM T" becomes "SELECT
                // aFROM T".
                sqlString = sqlString.Replace("\r\n", "");
                command = new SqlCeConnection(connectionString).CreateCommand();
                command.CommandType = CommandType.Text;//代表执行SQL
                command.CommandText = sqlString;
                // The connection is never opened here, so Fill opens it for the query and closes
                // it again afterward.
                SqlCeDataAdapter da = new SqlCeDataAdapter();
                da.SelectCommand = command;
                data = new DataTable();
                da.Fill(data);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return data;
        }
        #endregion

        #region 执行SQL返回确定结果
        /// <summary>
        /// 执行SQL返回确定结果
        /// </summary>
        /// <param name="sqlString"></param>
        /// <returns></returns>
        public static object ExecuteScalar(string sqlString)
        {
            // Behaves like DBHelper.ExecuteScalar: the result is null when no row returns and
            // DBNull.Value when the first cell is NULL.
            object data = null;
            try
            {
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

        /// <summary>
        /// 执行增删改查
        /// </summary>
        /// <param name="sql"></param>
        public static void ExecuteNonQuery(string sql)
        {
            // Declared outside the try so the finally block can close it whether the command
            // succeeds or throws.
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
                if (conn != null)
                {
                    // 关闭数据库
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// 执行BS协同过来sql数据
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <returns></returns>
        public static DataTable GetDataTable(string sql)
        {
            // 存储结果集对象
            DataTable dataTable = new DataTable();
            // 创建对象
            SqlCeCommand command = new SqlCeConnection(connectionString).CreateCommand();
            // 执行Sql语句
            command.CommandText = sql;
            // 数据持久性
            SqlCeDataAdapter sqlCeDataAdapter = new SqlCeDataAdapter(command);
            // 给数据持久性对象传值并把值给到结果集对象
            sqlCeDataAdapter.Fill(dataTable);
            // 返回结果集对象
            return dataTable;
        }

        /// <summary>
        /// Encodes the image as BMP into memory and copies the whole stream into an array of
        /// exactly its length.
        /// </summary>
        public static byte[] GetIMG(Image imgPhoto)
        {
            MemoryStream mstream = new MemoryStream();
            imgPhoto.Save(mstream, ImageFormat.Bmp);

            byte[] mybyte = new byte[mstream.Length];
            // Save leaves the stream position at the end, so it must be rewound to 0 before Read,
            // or Read returns no bytes.
            mstream.Position = 0;
            mstream.Read(mybyte, 0, mybyte.Length);
            mstream.Close();
            return mybyte;
        }

    }
}
