/*
 * Wraps NHibernate and raw Npgsql access to a PostgreSQL database behind one set of generic
 * helpers for lookups, existence checks, counts, saves and deletes. Each method takes the shared
 * current session from NHibernateHelper, runs one query or one transaction, and calls
 * NHibernateHelper.CloseSession in its finally block, so no session outlives a call. Entities
 * therefore come back detached, and lazy associations that were not loaded cannot be fetched
 * through the closed session. Most lookups also filter on the ABC property and some on DWID, so
 * callers must pass these values to scope results. The raw SQL methods reuse the session's
 * connection as an NpgsqlConnection.
 */
namespace HLWJGCloudDB {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using NHibernate;
    using NHibernate.Criterion;
    using System.Data;
    using Npgsql;

    /// <summary>
    /// Holds no fields; all state lives in the session that NHibernateHelper manages.
    /// </summary>
    public class DBBaseSvc {
        
        /// <summary>
        /// 取得DataTable
        /// </summary>
        public DataTable GetDataTable(string sql) {
            try {
                DataTable dt = new DataTable();
                // Borrows the ADO.NET connection already opened by the current NHibernate session
                // instead of opening a new one, so the query runs on the same connection that
                // CloseSession releases in finally.
                NpgsqlConnection sn = NHibernateHelper.GetCurrentSession().Connection as NpgsqlConnection;
                NpgsqlCommand cmd = sn.CreateCommand();
                cmd.CommandText = sql;
                NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(cmd);
                // Fill adds one column per result column and one row per result row; an empty
                // result gives a table with columns but no rows.
                adapter.Fill(dt);
                return dt;
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }
        
        /// <summary>
        /// Does nothing: each method already closes its session in its own finally block, so there
        /// is nothing left to release.
        /// </summary>
        public void Dispose() {
        }

        /// <summary>
        /// 检查是否存在(field)
        /// </summary>
        /// <typeparam name="T">检查的实体类型</typeparam>
        /// <param name="field">字段</param>
        /// <param name="value">值</param>
        /// <returns>存在则返回True，反之False</returns>
        public bool CheckIsExist<T>(string objId, string field, string value) {
            try {
                ISession session = NHibernateHelper.GetCurrentSession();
                string hql = "";
                // A non-empty objId means an existing record is being edited, so the query leaves
                // that record out; otherwise every record of T is counted.
                if (!string.IsNullOrEmpty(objId)) {
                    //排除自己写的这条
                    hql = string.Format("select count(*) from {0} as p where p.ID != '{1}' and p.{2} = '{3}'", typeof(T).Name, EscapeHql(objId), field, EscapeHql(value));
                } else {
                    hql = string.Format("select count(*) from {0} as p where p.{1} = '{2}'", typeof(T).Name, field, EscapeHql(value));
                }
                // 查询 
                dynamic obj = session.CreateQuery(hql).UniqueResult();
                // obj is dynamic, so this comparison is resolved at run time against whatever
                // numeric type the count query returns; any count above zero means the value is
                // already taken.
                if (obj == 0) {
                    return false;
                }
                return true;
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// Same check as the overload above, but the count is limited to rows whose DWID equals
        /// dwid, so the same value may exist under another DWID without being reported.
        /// </summary>
        public bool CheckIsExist<T>(string objId, string field, string value,string dwid) {
            try {
                ISession session = NHibernateHelper.GetCurrentSession();
                string hql = "";
                if (!string.IsNullOrEmpty(objId)) {
                    //排除自己写的这条
                    hql = string.Format("select count(*) from {0} as p where p.ID != '{1}' and p.{2} = '{3}' and p.DWID ='{4}'", typeof(T).Name, EscapeHql(objId), field, EscapeHql(value), EscapeHql(dwid));
                } else {
                    hql = string.Format("select count(*) from {0} as p where p.{1} = '{2}' and p.DWID = '{3}'", typeof(T).Name, field, EscapeHql(value), EscapeHql(dwid));
                }
                // 查询 
                dynamic obj = session.CreateQuery(hql).UniqueResult();
                if (obj == 0) {
                    return false;
                }
                return true;
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// 通过Id查询单个实体
        /// </summary>
        /// <typeparam name="T">实体类型</typeparam>
        /// <param name="Id">实体Id</param>
        /// <returns>查询的单个对象</returns>
        public T FindById<T>(int Id) {
            try {
                T t = default(T);
                ISession session = NHibernateHelper.GetCurrentSession();
                // Get returns null when no row has this identifier, and default(T) for value types
                // is never reached through it; the int overload fits entities whose identifier is
                // mapped as an integer.
                t = session.Get<T>(Id);
                return t;
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// Same as the int overload, for entities whose identifier is mapped as a string; the id
        /// type must match the mapping or NHibernate rejects it.
        /// </summary>
        public T FindById<T>(string Id) {
            try {
                T t = default(T);
                ISession session = NHibernateHelper.GetCurrentSession();
                t = session.Get<T>(Id);
                return t;
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// 根据给定的两个属性和值查询第一个对象
        /// </summary>
        /// <typeparam name="T">实体类型</typeparam>
        /// <returns>查询出来的单个对象</returns>
        public T GetObjectByProperty<T>(string propertyName1, object value1, string propertyName2, object value2) {
            try {
                T t = default(T);
                ISession session = NHibernateHelper.GetCurrentSession();
                // Both restrictions are combined with AND, so an object is returned only when both
                // properties match.
                ICriteria criteria = session.CreateCriteria(typeof(T));
                criteria.Add(Restrictions.Eq(propertyName1, value1));
                criteria.Add(Restrictions.Eq(propertyName2, value2));
                IList<T> ts = criteria.List<T>();
                if (ts == null || ts.Count == 0) {
                    t = default(T);
                } else {
                    // No order is set, so when several rows match, which one comes first is up to
                    // the database.
                    t = ts[0];
                }
                return t;
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// Single-property form of the lookup above: returns the first match or default(T), which
        /// is null for entity classes.
        /// </summary>
        public T GetObjectByProperty<T>(string propertyName, object value) {
            try {
                T t = default(T);
                ISession session = NHibernateHelper.GetCurrentSession();
                ICriteria criteria = session.CreateCriteria(typeof(T));
                criteria.Add(Restrictions.Eq(propertyName, value));
                IList<T> ts = criteria.List<T>();
                if (ts == null || ts.Count == 0) {
                    t = default(T);
                } else {
                    t = ts[0];
                }
                return t;
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// 查询创建日期在指定区间内、指定DWID和ZFLB的类型为<T>的实体
        /// </summary>
        /// <typeparam name="T">实体类型</typeparam>
        /// <returns>符合条件的实体集合</returns>
        public IList<T> GetAllBetweenDate<T>(object d1, object d2, string dwid, string zflb) {
            try {
                IList<T> list = null;
                ISession session = NHibernateHelper.GetCurrentSession();
                ICriteria criteria = session.CreateCriteria(typeof(T));
                // Between is inclusive at both ends, so records created exactly at d1 or d2 are
                // included. Convert.ToDateTime turns a null bound into DateTime.MinValue and
                // throws on a string it cannot parse.
                criteria.Add(Restrictions.Between("CreatedDate", Convert.ToDateTime(d1), Convert.ToDateTime(d2)));
                criteria.Add(Restrictions.Eq("DWID", dwid));
                criteria.Add(Restrictions.Eq("ZFLB", zflb));
                list = criteria.List<T>();
                return list;
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// Each Hashtable key is a property name and each value is the value it must equal, always
        /// under the given ABC. The key "ID" is treated differently: it excludes the record with
        /// that ID, so an edited record does not count as a duplicate of itself.
        /// </summary>
        public bool CheckObjectIsExist<T>(Hashtable ht, string abc) {
            try {
                ISession session = NHibernateHelper.GetCurrentSession();
                ICriteria criteria = session.CreateCriteria(typeof(T));
                criteria.Add(Restrictions.Eq("ABC", abc));
                // All conditions are joined with AND, so the Hashtable's unspecified iteration
                // order does not change the result. For example, {ID: "5", Code: "X"} with abc "A"
                // returns true only if another record with Code X and ABC A exists whose ID is not
                // 5.
                foreach (DictionaryEntry item in ht) {
                    if (item.Key.ToString() == "ID") {
                        if (item.Value == null) {
                            // A null ID stands for a new record, so the condition becomes ID not
                            // equal to the empty string, which still allows every record with a
                            // non-empty ID.
                            criteria.Add(Restrictions.Not(Restrictions.Eq(item.Key.ToString(), "")));
                        } else {
                            criteria.Add(Restrictions.Not(Restrictions.Eq(item.Key.ToString(), item.Value)));
                        }
                    } else {
                        criteria.Add(Restrictions.Eq(item.Key.ToString(), item.Value));
                    }
                }
                IList<T> list = criteria.List<T>();
                if (list == null || list.Count == 0) {
                    return false;
                }
                return true;
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// type is resolved with Type.GetType, which needs an assembly-qualified name unless the
        /// type lives in the calling assembly or mscorlib. The result is the first entity with this
        /// DocID and ABC, or null when none match.
        /// </summary>
        public Object GetObjectByDocID(string type, object value, string abc) {
            try {
                object o = null;
                ISession session = NHibernateHelper.GetCurrentSession();
                ICriteria criteria = session.CreateCriteria(Type.GetType(type));
                criteria.Add(Restrictions.Eq("DocID", value));
                criteria.Add(Restrictions.Eq("ABC", abc));
                IList list = criteria.List();
                if (list == null || list.Count == 0) {
                    o = null;
                } else {
                    o = list[0];
                }
                return o;
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// Same as GetObjectByDocID but matches on the ID property; the ABC condition still
        /// applies, so an ID that exists only under another ABC gives null.
        /// </summary>
        public Object GetObjectByID(string type, object value, string abc) {
            try {
                object o = null;
                ISession session = NHibernateHelper.GetCurrentSession();
                ICriteria criteria = session.CreateCriteria(Type.GetType(type));
                criteria.Add(Restrictions.Eq("ID", value));
                criteria.Add(Restrictions.Eq("ABC", abc));
                IList list = criteria.List();
                if (list == null || list.Count == 0) {
                    o = null;
                } else {
                    o = list[0];
                }
                return o;
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// 除了分公司表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public IList<T> GetAll<T>(string abc) {
            // Returns every entity of T whose ABC equals abc; this works only for types that map
            // an ABC property.
            try {
                ISession session = NHibernateHelper.GetCurrentSession();
                ICriteria criteria = session.CreateCriteria(typeof(T));
                criteria.Add(Restrictions.Eq("ABC", abc));
                IList<T> list = criteria.List<T>();
                return list;
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// Adds one equality condition on propertyName to the ABC filter; an empty match gives an
        /// empty list.
        /// </summary>
        public IList<T> GetAll<T>(string propertyName, object value, string abc) {
            try {
                ISession session = NHibernateHelper.GetCurrentSession();
                ICriteria criteria = session.CreateCriteria(typeof(T));
                criteria.Add(Restrictions.Eq(propertyName, value));
                criteria.Add(Restrictions.Eq("ABC", abc));
                IList<T> list = criteria.List<T>();
                return list;
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// 查询出指定单号单据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public IList<T> GetAllByDocNO<T>(string value, string abc) {
            // A document number can have many rows (for example detail lines), so all rows with
            // this DocNO and ABC are returned in database order.
            try {
                ISession session = NHibernateHelper.GetCurrentSession();
                ICriteria criteria = session.CreateCriteria(typeof(T));
                criteria.Add(Restrictions.Eq("DocNO", value));
                criteria.Add(Restrictions.Eq("ABC", abc));
                IList<T> list = criteria.List<T>();
                return list;
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }

        }

        /// <summary>
        /// Same query as GetAllByDocNO, sorted ascending by the property named in order.
        /// </summary>
        public IList<T> GetAllByDocNOAsc<T>(string value, string order, string abc) {
            try {
                ISession session = NHibernateHelper.GetCurrentSession();
                ICriteria criteria = session.CreateCriteria(typeof(T));
                criteria.Add(Restrictions.Eq("DocNO", value));
                criteria.Add(Restrictions.Eq("ABC", abc));
                criteria.AddOrder(Order.Asc(order));
                IList<T> list = criteria.List<T>();
                return list;
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// Same query as GetAllByDocNO, sorted descending by the property named in order.
        /// </summary>
        public IList<T> GetAllByDocNODesc<T>(string value, string order, string abc) {
            try {
                ISession session = NHibernateHelper.GetCurrentSession();
                ICriteria criteria = session.CreateCriteria(typeof(T));
                criteria.Add(Restrictions.Eq("DocNO", value));
                criteria.Add(Restrictions.Eq("ABC", abc));
                criteria.AddOrder(Order.Desc(order));
                IList<T> list = criteria.List<T>();
                return list;
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// 保存或更新实体类(暂时不明白是如何区分是保存或者更新的)
        /// </summary>
        /// <param name="obj">实体类对象</param>
        /// <returns>保存后的实体类对象</returns>
        public object SaveOrUpdate(dynamic obj) {
            try {
                ISession session = NHibernateHelper.GetCurrentSession();

                using (ITransaction tx = session.BeginTransaction()) {
                    try {
                        // NHibernate chooses insert or update from the entity's identifier and its
                        // mapped unsaved-value: a transient identifier leads to an insert, any
                        // other to an update. obj is returned after commit, so a generated
                        // identifier is already set on it.
                        session.SaveOrUpdate(obj);

                        tx.Commit();
                        return obj;
                    } catch (Exception err) {
                        // On any failure the transaction is rolled back before the exception goes
                        // to the caller, so nothing from this call is saved.
                        tx.Rollback();
                        throw err;
                    }
                }
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// 更新实体类对象集合
        /// </summary>
        /// <param name="objs">实体类对象集合</param>
        /// <returns>成功返回True</returns>
        public bool UpdateObjs(dynamic objs) {
            try {
                ISession session = NHibernateHelper.GetCurrentSession();
                using (ITransaction tx = session.BeginTransaction()) {
                    try {
                        // All objects are saved in one transaction, so one failing object rolls
                        // back every other object in the collection. objs is dynamic and only
                        // needs to be enumerable.
                        foreach (var obj in objs) {
                            session.SaveOrUpdate(obj);
                        }

                        tx.Commit();
                        return true;
                    } catch (Exception err) {
                        tx.Rollback();
                        throw err;
                    }
                }
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// 更新和删除实体
        /// </summary>
        /// <returns>成功返回True</returns>
        public bool UpdateObjs(dynamic saveAndUpdateObjs, dynamic deleteObjs) {
            try {
                ISession session = NHibernateHelper.GetCurrentSession();
                using (ITransaction tx = session.BeginTransaction()) {
                    try {
                        // Deletions and saves share one transaction; if any delete or save fails,
                        // none of them take effect.
                        foreach (var obj in deleteObjs) {
                            session.Delete(obj);
                        }
                        foreach (var obj in saveAndUpdateObjs) {
                            session.SaveOrUpdate(obj);
                        }
                        tx.Commit();
                        return true;
                    } catch (Exception err) {
                        tx.Rollback();
                        throw err;
                    }
                }
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// 删除实体类
        /// </summary>
        /// <param name="obj">实体类对象</param>
        /// <returns>删除成功返回True，对象为空返回False</returns>
        public bool Delete(dynamic obj) {
            try {
                // A null argument returns false without opening a transaction; the finally block
                // still calls CloseSession.
                if (obj == null) {
                    return false;
                }
                ISession session = NHibernateHelper.GetCurrentSession();
                using (ITransaction tx = session.BeginTransaction()) {
                    try {
                        session.Delete(obj);
                        tx.Commit();
                        return true;
                    } catch (Exception err) {
                        tx.Rollback();
                        throw err;
                    }
                }
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// 删除实体类对象集合
        /// </summary>
        /// <param name="objs">实体类对象集合</param>
        /// <returns>成功返回True</returns>
        public bool DeteteObjs(IList objs) {
            try {
                ISession session = NHibernateHelper.GetCurrentSession();
                using (ITransaction tx = session.BeginTransaction()) {
                    try {
                        // Every object in the list is deleted in one transaction; an empty list
                        // commits an empty transaction and still returns true.
                        foreach (var obj in objs) {
                            session.Delete(obj);
                        }
                        tx.Commit();
                        return true;
                    } catch (Exception err) {
                        tx.Rollback();
                        throw err;
                    }
                }
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// 删除实体类在数据库中对应的记录(暂时不明白这种删除的方式)
        /// </summary>
        /// <typeparam name="T">实体类类型</typeparam>
        /// <param name="id">实体类编号Id</param>
        public void DeleteById<T>(string id) {
            try {
                ISession session = NHibernateHelper.GetCurrentSession();
                using (ITransaction tx = session.BeginTransaction()) {
                    try {
                        // Load gives an instance for id, possibly an uninitialized proxy, without
                        // a separate fetch; Delete then schedules removal of that row, which is
                        // carried out on commit.
                        session.Delete(session.Load<T>(id));
                        tx.Commit();
                    } catch (Exception err) {
                        tx.Rollback();
                        throw err;
                    }
                }
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        public bool DeleteByDocNO(dynamic doc, string docItemName, string docNO) {
            try {
                ISession session = NHibernateHelper.GetCurrentSession();
                using (ITransaction tx = session.BeginTransaction()) {
                    try {
                        // Deletes every entity of the type named by docItemName that matches the
                        // document number and the ABC value read from doc at run time, then
                        // deletes doc itself. Both deletes share one transaction, so the detail
                        // lines and the document are removed together or not at all.
                        session.Delete(string.Format("from {0} where DocNO='{1}' and ABC='{2}'", docItemName, EscapeHql(docNO), EscapeHql(Convert.ToString((object)doc.ABC))));
                        session.Delete(doc);
                        tx.Commit();
                        return true;
                    } catch (Exception err) {
                        tx.Rollback();
                        throw err;
                    }
                }
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// 单据:删除单据明细表及本体的数据,保存事物表
        /// </summary>
        public bool DeleteByDocNO(dynamic doc, string docItemName, string docNO, dynamic saveModels) {
            try {
                ISession session = NHibernateHelper.GetCurrentSession();
                using (ITransaction tx = session.BeginTransaction()) {
                    try {
                        // Same two deletes as the overload above; the objects in saveModels are
                        // then saved or updated in the same transaction, so the deletes and the
                        // saves commit or roll back as one unit.
                        session.Delete(string.Format("from {0} where DocNO='{1}' and ABC='{2}'", docItemName, EscapeHql(docNO), EscapeHql(Convert.ToString((object)doc.ABC))));
                        session.Delete(doc);

                        foreach (var obj in saveModels) {
                            session.SaveOrUpdate(obj);
                        }
                        tx.Commit();
                        return true;
                    } catch (Exception err) {
                        tx.Rollback();
                        throw err;
                    }
                }
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        public DataTable ExecuteSelect(string sqlString) {
            NpgsqlConnection cn = null;
            NpgsqlCommand cmd = null;
            NpgsqlDataAdapter adapter = null;
            DataTable dt = null;
            try {
                // Windows line breaks in the SQL text become single spaces before the text is run.
                sqlString = sqlString.Replace("\r\n", " ");
                cn = NHibernateHelper.GetCurrentSession().Connection as NpgsqlConnection;
                cmd = cn.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = sqlString;
                adapter = new NpgsqlDataAdapter();
                adapter.SelectCommand = cmd;
                dt = new DataTable();
                // dt stays null only if an exception is thrown, and then it is never returned; a
                // query with no rows gives an empty table.
                adapter.Fill(dt);
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
            return dt;
        }

        public object ExecuteScalar(string sqlString) {
            NpgsqlCommand cmd = null;
            object obj = null;
            try {
                NpgsqlConnection sn = NHibernateHelper.GetCurrentSession().Connection as NpgsqlConnection;
                cmd = sn.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = sqlString;
                // ExecuteScalar returns the first column of the first row, null when there are no
                // rows, and DBNull.Value when that cell is SQL NULL.
                obj = cmd.ExecuteScalar();
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
            return obj;
        }

        public void ExecuteNonQuery(string sql) {
            NpgsqlConnection cn = null;
            try {
                cn = NHibernateHelper.GetCurrentSession().Connection as NpgsqlConnection;
                NpgsqlCommand cmd = cn.CreateCommand();
                cmd.CommandText = sql;
                // The count of affected rows is dropped; callers learn of failure only through an
                // exception.
                cmd.ExecuteNonQuery();
            } catch (Exception err) {
                throw err;
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// 取得相关记录数
        /// </summary>
        public int GetResultsCount(string typeName, string whereSql) {

            // The session is taken before the try, but CloseSession still runs in the finally
            // block whether the query succeeds or throws.
            ISession session = NHibernateHelper.GetCurrentSession();
            try {
                string hql = string.Empty;
                if (!string.IsNullOrEmpty(whereSql)) {
                    // typeName is an HQL entity name and whereSql is appended after where as HQL,
                    // so it must use mapped property names rather than column names.
                    hql = string.Format("select count(*)  from {0} where {1}", typeName, whereSql);
                } else {
                    hql = string.Format("select count(*)  from {0}", typeName);
                }
                IQuery queryObj = session.CreateQuery(hql);
                IList list = queryObj.List();
                // The count is read through its string form: a result of 42 becomes "42" and then
                // 42. A count above int.MaxValue makes int.Parse throw an OverflowException.
                return int.Parse(list[0].ToString());
            } finally {
                NHibernateHelper.CloseSession();
            }
        }

        /// <summary>
        /// Doubles each single quote so the text stays inside a quoted HQL or SQL literal: a'b
        /// becomes a''b. Null stays null.
        /// </summary>
        private static string EscapeHql(string text) {
            return text == null ? null : text.Replace("'", "''");
        }

    }
}
