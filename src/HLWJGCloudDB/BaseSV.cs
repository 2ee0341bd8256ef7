/*
 * Static helpers that run NHibernate persistence and lookups for mapped entity objects. Each
 * method gets a session from NHibernateHelper, builds a criteria, HQL or SQL query or opens a
 * transaction, and closes the session before returning, so every call stands alone and no session
 * state carries over between calls. Writes assign a GUID string identifier through reflection when
 * it is empty; batch writes commit or roll back as one unit. Reads return detached objects,
 * default(T) or lists, and the CheckIsExist overloads count conflicting rows to test a value for
 * uniqueness.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using System.Collections;

namespace HLWJGCloudDB
{
    /// <summary>
    /// Holds no fields, so all state lives in the per-call session and in the objects the caller
    /// passes.
    /// </summary>
    public class BaseSV
    {
        /// <summary>
        /// 保存或更新对象
        /// </summary>
        /// <param name="obj">对象</param>
        public static object SaveOrUpdate(object obj)
        {
            ISession session = NHibernateHelper.GetCurrentSession();
            using (ITransaction transaction = session.BeginTransaction())
            {
                // The object must expose a public property named CD_ID, or GetProperty returns
                // null and this line throws; a value that is not a string also reads as null
                // through "as" and counts as empty.
                string CD_ID = obj.GetType().GetProperty("CD_ID").GetValue(obj, null) as string;
                if (string.IsNullOrEmpty(CD_ID))
                {
                    // An empty key gets a new GUID string before persisting, so the caller gets
                    // back the same instance with its new key already filled in.
                    obj.GetType().GetProperty("CD_ID").SetValue(obj, Guid.NewGuid().ToString()); //新建
                }
                // SaveOrUpdate only registers the object; the SQL runs when Commit flushes the
                // session on the next line.
                session.SaveOrUpdate(obj);
                transaction.Commit();
            }
            session.Close();
            return obj;
        }
        /// <summary>
        /// 保存或更新对象
        /// </summary>
        /// <param name="obj">对象</param>
        public static object SaveOrUpdate(string tableName, object obj)
        {
            ISession session = NHibernateHelper.GetCurrentSession();
            using (ITransaction transaction = session.BeginTransaction())
            {
                // Same key handling as the overload above, but the key property here is named ID
                // instead of CD_ID.
                string ID = obj.GetType().GetProperty("ID").GetValue(obj, null) as string;
                if (string.IsNullOrEmpty(ID))
                {
                    obj.GetType().GetProperty("ID").SetValue(obj, Guid.NewGuid().ToString()); //新建
                }
                // The name overload makes NHibernate use the mapping registered under tableName
                // instead of the one found from the object's CLR type.
                session.SaveOrUpdate(tableName, obj);
                transaction.Commit();
            }
            session.Close();
            return obj;
        }
        /// <summary>
        /// 批量保存或更新对象
        /// </summary>
        /// <param name="objs">对象集合</param>
        public static void SaveOrUpdateObjs(object objs)
        {
            ISession session = NHibernateHelper.GetCurrentSession();
            using (ITransaction transaction = session.BeginTransaction())
            {
                try
                {
                    // Casting to dynamic lets any enumerable (list, array) be passed as object; a
                    // value that cannot be enumerated fails at runtime inside the try, so it is
                    // rolled back like any other error.
                    foreach (dynamic obj in (dynamic)objs)
                    {
                        session.SaveOrUpdate(obj);
                    }
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // Rollback means none of the objects is persisted if any one fails, e.g. with
                    // three items and a failure on the second, the first is not written either.
                    transaction.Rollback();
                    throw ex;
                }

            }
            session.Close();
        }

        /// <summary>
        ///批量保存更新和删除 
        /// </summary>
        /// <param name="saveModels"></param>
        /// <param name="delModels"></param>
        public static void SaveOrUpdateAndDeleteObjs(object saveModels, object delModels)
        {
            ISession session = NHibernateHelper.GetCurrentSession();
            using (ITransaction transaction = session.BeginTransaction())
            {
                try
                {
                    // Deletions are registered with the session before the saves, and both commit
                    // together in one transaction, so either every delete and save takes effect or
                    // none does.
                    foreach (dynamic model in (dynamic)delModels)
                    {
                        session.Delete(model);
                    }
                    foreach (dynamic model in (dynamic)saveModels)
                    {
                        session.SaveOrUpdate(model);
                    }
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    throw ex;
                }
            }
            session.Close();
        }

        /// <summary>
        /// 通过业务对象属性取得对应对象的唯一数据
        /// </summary>
        /// <typeparam name="T">业务数据对象模型的类型</typeparam>
        /// <param name="propertyName">属性名称</param>
        /// <param name="value">属性值</param>
        /// <returns>返回业务对象</returns>
        public static T GetObjectByPropertyName<T>(string propertyName, Object value)
        {
            T model = default(T);
            ISession session = NHibernateHelper.GetCurrentSession();
            // Criteria are built on the mapped class of T, so propertyName must be a mapped
            // property name, not a column name.
            ICriteria criteria = session.CreateCriteria(typeof(T));
            criteria.Add(Restrictions.Eq(propertyName, value));
            IList<T> modelList = criteria.List<T>();
            session.Close();
            // No match gives default(T), which is null for entity classes; several matches give
            // the first row without an error, and with no ordering that row is whatever the
            // database returns first.
            if (modelList == null || modelList.Count == 0)
            {
                model = default(T);
            }
            else
            {
                model = modelList[0];
            }
            return model;

        }
        /// <summary>
        /// 通过业务对象属性取得对应对象的唯一数据
        /// </summary>
        /// <typeparam name="T">业务数据对象模型的类型</typeparam>
        /// <param name="propertyName">属性名称</param>
        /// <param name="value">属性值</param>
        /// <returns>返回业务对象</returns>
        public static T GetObjectByPropertyName<T>(string propertyName, Object value, string propertyName1, Object value1)
        {
            T model = default(T);
            ISession session = NHibernateHelper.GetCurrentSession();
            ICriteria criteria = session.CreateCriteria(typeof(T));
            // Both restrictions are combined with AND, e.g. ("Name","x","DWID","1") matches only
            // rows where both hold.
            criteria.Add(Restrictions.Eq(propertyName, value));
            criteria.Add(Restrictions.Eq(propertyName1, value1));
            IList<T> modelList = criteria.List<T>();
            session.Close();
            if (modelList == null || modelList.Count == 0)
            {
                model = default(T);
            }
            else
            {
                model = modelList[0];
            }
            return model;
        }
        /// <summary>
        /// 通过业务对象属性取得对应对象的唯一数据
        /// </summary>
        /// <typeparam name="T">业务数据对象模型的类型</typeparam>
        /// <param name="propertyName">属性名称</param>
        /// <param name="value">属性值</param>
        /// <returns>返回业务对象</returns>
        public static T GetObjectByPropertyName<T>(string propertyName, Object value, string propertyName1, Object value1, string propertyName2, Object value2)
        {
            T model = default(T);
            ISession session = NHibernateHelper.GetCurrentSession();
            ICriteria criteria = session.CreateCriteria(typeof(T));
            // Three equality restrictions, all combined with AND; the first row or default(T) is
            // returned as in the overloads above.
            criteria.Add(Restrictions.Eq(propertyName, value));
            criteria.Add(Restrictions.Eq(propertyName1, value1));
            criteria.Add(Restrictions.Eq(propertyName2, value2));
            IList<T> modelList = criteria.List<T>();
            session.Close();
            if (modelList == null || modelList.Count == 0)
            {
                model = default(T);
            }
            else
            {
                model = modelList[0];
            }
            return model;
        }
        /// <summary>
        /// 通过ID查找对象
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="Id">对应对象的Id</param>
        /// <returns>返回对象</returns>
        public static T FindById<T>(string Id)
        {
            T model = default(T);
            ISession session = NHibernateHelper.GetCurrentSession();
            // Get returns null when no row has this identifier, so callers must check for null.
            model = session.Get<T>(Id);
            session.Close();
            return model;
        }
        /// <summary>
        /// 通过ID删除对象
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="id">对应对象的Id</param>
        public static void DeleteById<T>(string id)
        {
            ISession session = NHibernateHelper.GetCurrentSession();
            using (ITransaction transaction = session.BeginTransaction())
            {
                // Load returns a reference for the identifier without a null result, so this
                // method has no not-found branch; the delete is sent when Commit flushes.
                session.Delete(session.Load<T>(id));
                transaction.Commit();
            }
            session.Close();
        }
        /// <summary>
        /// 获取全部数据
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <returns>对象集合</returns>
        public static IList<T> GetAll<T>()
        {
            IList<T> list = null;
            ISession session = NHibernateHelper.GetCurrentSession();
            // With no restrictions added, this loads every row of T's table into memory.
            ICriteria criteria = session.CreateCriteria(typeof(T));
            list = criteria.List<T>();
            session.Close();
            return list;
        }
        /// <summary>
        /// 通过业务对象属性查询业务数据对象集合
        /// </summary>
        /// <typeparam name="T">业务数据对象的类型</typeparam>
        /// <param name="propertyName">属性名称</param>
        /// <param name="value">属性值</param>
        /// <returns>返回模型业务数据对象的集合</returns>
        public static IList<T> GetAllByProperty<T>(string propertyName, Object value)
        {
            IList<T> list = null;
            ISession session = NHibernateHelper.GetCurrentSession();
            ICriteria criteria = session.CreateCriteria(typeof(T));
            // Returns every match rather than the first; an empty list, not null, when nothing
            // matches.
            criteria.Add(Restrictions.Eq(propertyName, value));
            list = criteria.List<T>();
            session.Close();
            return list;
        }
        /// <summary>
        /// 通过业务对象属性查询业务数据对象集合
        /// </summary>
        /// <typeparam name="T">业务数据对象的类型</typeparam>
        /// <param name="propertyName">属性名称</param>
        /// <param name="value">属性值</param>
        /// <returns>返回模型业务数据对象的集合</returns>
        public static IList<T> GetAllByPropertyDesc<T>(string propertyName, Object value, string orderBy)
        {
            IList<T> list = null;
            ISession session = NHibernateHelper.GetCurrentSession();
            ICriteria criteria = session.CreateCriteria(typeof(T));
            criteria.Add(Restrictions.Eq(propertyName, value));
            // orderBy names a mapped property, and rows come back with the largest value first.
            criteria.AddOrder(Order.Desc(orderBy));
            list = criteria.List<T>();
            session.Close();
            return list;
        }
        /// <summary>
        /// 通过业务对象属性查询业务数据对象集合
        /// </summary>
        /// <typeparam name="T">业务数据对象的类型</typeparam>
        /// <param name="propertyName">属性名称</param>
        /// <param name="value">属性值</param>
        /// <returns>返回模型业务数据对象的集合</returns>
        public static IList<T> GetAllByPropertyDesc<T>(string propertyName, Object value, string propertyName1, Object value1, string orderBy)
        {
            IList<T> list = null;
            ISession session = NHibernateHelper.GetCurrentSession();
            ICriteria criteria = session.CreateCriteria(typeof(T));
            criteria.Add(Restrictions.Eq(propertyName, value));
            criteria.Add(Restrictions.Eq(propertyName1, value1));
            // Both equality filters apply with AND, then the rows are sorted descending by
            // orderBy.
            criteria.AddOrder(Order.Desc(orderBy));
            list = criteria.List<T>();
            session.Close();
            return list;
        }
        /// <summary>
        /// 通过业务对象属性查询业务数据对象集合
        /// </summary>
        /// <typeparam name="T">业务数据对象的类型</typeparam>
        /// <param name="propertyName">属性名称</param>
        /// <param name="value">属性值</param>
        /// <returns>返回模型业务数据对象的集合</returns>
        public static IList<T> GetAllByPropertyAsc<T>(string propertyName, Object value, string orderBy)
        {
            IList<T> list = null;
            ISession session = NHibernateHelper.GetCurrentSession();
            ICriteria criteria = session.CreateCriteria(typeof(T));
            criteria.Add(Restrictions.Eq(propertyName, value));
            // Same filter as GetAllByProperty, sorted with the smallest orderBy value first.
            criteria.AddOrder(Order.Asc(orderBy));
            list = criteria.List<T>();
            session.Close();
            return list;
        }

        /// <summary>
        /// 通过业务对象属性查询业务数据对象集合
        /// </summary>
        /// <typeparam name="T">业务数据对象的类型</typeparam>
        /// <param name="propertyName">属性名称</param>
        /// <param name="value">属性值</param>
        /// <returns>返回模型业务数据对象的集合</returns>
        public static IList<T> GetAllByPropertyAsc<T>(string propertyName, Object value, Object value1, string orderBy)
        {
            IList<T> list = null;
            ISession session = NHibernateHelper.GetCurrentSession();
            ICriteria criteria = session.CreateCriteria(typeof(T));
            // Both values test the same property joined by OR, e.g. ("Status","1","2","XH")
            // returns rows with Status 1 or 2, sorted by XH ascending.
            criteria.Add(Restrictions.Or(Restrictions.Eq(propertyName, value), Restrictions.Eq(propertyName, value1)));
            criteria.AddOrder(Order.Asc(orderBy));
            list = criteria.List<T>();
            session.Close();
            return list;
        }
        /// <summary>
        /// 通过业务对象属性查询业务数据对象集合
        /// </summary>
        /// <typeparam name="T">业务数据对象的类型</typeparam>
        /// <param name="propertyName">属性名称</param>
        /// <param name="value">属性值</param>
        /// <returns>返回模型业务数据对象的集合</returns>
        public static IList<T> GetAllByProperty<T>(string propertyName, Object value, string propertyName1, Object value1)
        {
            IList<T> list = null;
            ISession session = NHibernateHelper.GetCurrentSession();
            ICriteria criteria = session.CreateCriteria(typeof(T));
            // Both filters are ANDed; no ordering is applied.
            criteria.Add(Restrictions.Eq(propertyName, value));
            criteria.Add(Restrictions.Eq(propertyName1, value1));
            list = criteria.List<T>();
            session.Close();
            return list;
        }
        /// <summary>
        /// 通过业务对象属性查询业务数据对象集合
        /// </summary>
        /// <typeparam name="T">业务数据对象的类型</typeparam>
        /// <param name="propertyName">属性名称</param>
        /// <param name="value">属性值</param>
        /// <returns>返回模型业务数据对象的集合</returns>
        public static IList<T> GetAllByProperty<T>(string propertyName, Object value, string propertyName1, Object value1, string propertyName2, Object value2)
        {
            IList<T> list = null;
            ISession session = NHibernateHelper.GetCurrentSession();
            ICriteria criteria = session.CreateCriteria(typeof(T));
            // All three filters are ANDed; no ordering is applied.
            criteria.Add(Restrictions.Eq(propertyName, value));
            criteria.Add(Restrictions.Eq(propertyName1, value1));
            criteria.Add(Restrictions.Eq(propertyName2, value2));
            list = criteria.List<T>();
            session.Close();
            return list;
        }


        /// <summary>
        /// 批量删除对象
        /// </summary>
        /// <param name="objs">对象集合</param>
        public static void DeleteObjs(object objs)
        {
            ISession session = NHibernateHelper.GetCurrentSession();
            using (ITransaction transaction = session.BeginTransaction())
            {
                try
                {
                    // Same dynamic enumeration as SaveOrUpdateObjs; each element must be a mapped
                    // entity the session can delete.
                    foreach (dynamic obj in (dynamic)objs)
                    {
                        session.Delete(obj);
                    }
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // A failure on any element rolls back every delete in the batch before the
                    // exception is thrown again.
                    transaction.Rollback();
                    throw ex;
                }
            }
            session.Close();
        }

        /// <summary>
        /// 执行SQL语句取得结果的第一个值
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>第一个值，无结果时返回null</returns>
        public static object GetObjectMaxXH(string sql)
        {
            ISession session = NHibernateHelper.GetCurrentSession();
            // The text runs as native SQL, so table and column names are those of the database,
            // not of the mapped classes.
            ISQLQuery q = session.CreateSQLQuery(sql);
            // For a query that selects one column each row is a scalar value; with several columns
            // each row is an object array.
            IList list = q.List();

            session.Close();
            // Only the first row is returned, so with "select max(XH) from T" it is that single
            // value; a query with no rows yields null.
            if (list == null || list.Count == 0)
            {
                return null;
            }
            else
            {
                return list[0];
            }
        }

        /// <summary>
        /// 通过Hashtable查询条件Key,Value查询集合
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="ht">查询条件Key,Value，ID特殊处理</param>
        /// <returns>返回对象集合</returns>
        public static IList<T> GetAll<T>(Hashtable ht)
        {
            ISession session = NHibernateHelper.GetCurrentSession();
            ICriteria criteria = session.CreateCriteria(typeof(T));
            // Every key becomes an equality restriction ANDed with the rest, so the Hashtable's
            // unordered enumeration does not change the result.
            foreach (DictionaryEntry de in ht)
            {
                // An "ID" key is reversed into an exclusion, e.g. {"ID":"a1","Name":"x"} finds
                // rows with Name x whose ID is not a1.
                if (de.Key.ToString() == "ID")
                {
                    // A null ID value turns into "ID is not an empty string".
                    if (de.Value == null)
                        criteria.Add(Restrictions.Not(Restrictions.Eq(de.Key.ToString(), "")));
                    else
                        criteria.Add(Restrictions.Not(Restrictions.Eq(de.Key.ToString(), de.Value)));
                }
                else
                    criteria.Add(Restrictions.Eq(de.Key.ToString(), de.Value));
            }
            IList<T> modelList = criteria.List<T>();
            session.Close();
            return modelList;
        }

        /// <summary>
        /// 通过某字段判断值value在指定表中的属性field是否存在
        /// </summary>
        /// <typeparam name="T">业务数据对象的类型</typeparam>
        /// <param name="objId">要修改对象的ID</param>
        /// <param name="field">指定修改表中判断的字段属性</param>
        /// <param name="value">要修改的字段值</param>
        /// <returns>true 存在 false 不存在</returns>
        public static bool CheckIsExist<T>(string objId, string field, string value)
        {
            try
            {
                ISession session = NHibernateHelper.GetCurrentSession();
                string hql = "";
                IQuery query;
                if (!string.IsNullOrEmpty(objId))
                {
                    // The entity class name and field are inserted into the HQL text, so field
                    // must be a mapped property of T; the values themselves are passed as
                    // parameters.
                    hql = string.Format("select count(*) from {0} as p where p.ID != :objId and p.{1} = :value", typeof(T).Name, field);
                    query = session.CreateQuery(hql);
                    // With a non-empty objId the record being edited is excluded, so it does not
                    // conflict with its own current value.
                    query.SetString("objId", objId);
                }
                else
                {
                    hql = string.Format("select count(*) from {0} as p where p.{1} = :value", typeof(T).Name, field);
                    query = session.CreateQuery(hql);
                }
                // A null value is bound as an empty string, so it counts rows whose field is ""
                // rather than rows where it is null.
                query.SetString("value", value ?? "");

                // count(*) comes back as a boxed number; dynamic lets it compare with 0 whatever
                // numeric type the query returns.
                dynamic result = query.UniqueResult();
                // Zero means no other row holds the value; e.g. editing record A with Name x while
                // record B also has Name x gives a count of 1 and returns true.
                if (result == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The finally block closes through the helper, so the session is closed whether
                // the query returns or throws.
                NHibernateHelper.CloseSession();
            }
        }


        /// <summary>
        /// 通过某字段判断值value在指定表中的属性field是否存在
        /// </summary>
        /// <typeparam name="T">业务数据对象的类型</typeparam>
        /// <param name="objId">要修改对象的ID</param>
        /// <param name="field">指定修改表中判断的字段属性</param>
        /// <param name="value">要修改的字段值</param>
        /// <returns>true 存在 false 不存在</returns>
        public static bool CheckIsExist<T>(string objId, string field, string value,string dwid)
        {
            try
            {
                ISession session = NHibernateHelper.GetCurrentSession();
                string hql = "";
                IQuery query;
                if (!string.IsNullOrEmpty(objId))
                {
                    // Same count as the two-argument overload, narrowed to rows whose DWID equals
                    // dwid.
                    hql = string.Format("select count(*) from {0} as p where p.ID != :objId and p.{1} = :value and p.DWID = :dwid", typeof(T).Name, field);
                    query = session.CreateQuery(hql);
                    query.SetString("objId", objId);
                }
                else
                {
                    hql = string.Format("select count(*) from {0} as p where p.{1} = :value and p.DWID = :dwid", typeof(T).Name, field);
                    query = session.CreateQuery(hql);
                }
                query.SetString("value", value ?? "");
                // A null dwid is bound as "", so the check then covers only rows with an empty
                // DWID, not every DWID.
                query.SetString("dwid", dwid ?? "");

                // Any non-zero count means the value is taken within this DWID; the result is read
                // the same way as in the first overload.
                dynamic result = query.UniqueResult();
                if (result == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                NHibernateHelper.CloseSession();
            }
        }


        /// <summary>
        /// 通过某字段判断值value在指定表中的属性field是否存在
        /// </summary>
        /// <typeparam name="T">业务数据对象的类型</typeparam>
        /// <param name="objId">要修改对象的ID</param>
        /// <param name="field">指定修改表中判断的字段属性</param>
        /// <param name="value">要修改的字段值</param>
        /// <returns>true 存在 false 不存在</returns>
        public static bool CheckIsExist<T>(string objId, string field, string value, string dwid,string department)
        {
            try
            {
                ISession session = NHibernateHelper.GetCurrentSession();
                string hql = "";
                IQuery query;
                if (!string.IsNullOrEmpty(objId))
                {
                    // Narrows the check to rows that match both DWID and Department as well as the
                    // field value.
                    hql = string.Format("select count(*) from {0} as p where p.ID != :objId and p.{1} = :value and p.DWID = :dwid and p.Department = :department", typeof(T).Name, field);
                    query = session.CreateQuery(hql);
                    query.SetString("objId", objId);
                }
                else
                {
                    hql = string.Format("select count(*) from {0} as p where p.{1} = :value and p.DWID = :dwid and p.Department = :department", typeof(T).Name, field);
                    query = session.CreateQuery(hql);
                }
                query.SetString("value", value ?? "");
                query.SetString("dwid", dwid ?? "");
                // Null dwid and department are each bound as "", which limits the count to rows
                // whose columns hold empty strings.
                query.SetString("department", department ?? "");

                // The count is read as in the other overloads: zero returns false, any other
                // number returns true.
                dynamic result = query.UniqueResult();
                if (result == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The helper closes the session here as well, on both the success path and the
                // exception path.
                NHibernateHelper.CloseSession();
            }
        }
    }
}
