/*
 * Static helpers that run SQL through OLE DB and map between result rows and plain objects by
 * reflection. Each call opens its own connection from the string it is given, or from
 * PubConstant.ConnectionString for GetMaxID and Exists, then runs its statement and closes the
 * connection in a finally block. Provider errors are rethrown as a plain Exception carrying only
 * the provider's message. Insert, Update and Delete build literal SQL text from an object: the
 * runtime type name is the table, public properties are the columns, and a property named
 * TypeName_ID is the key. GetList does the reverse and copies each column into the property of the
 * same name.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Elredex.Pipe.BaseBusiness
{
	/// <summary>
	/// OleDbHelper 的摘要说明。
	/// </summary>
	public abstract class DbHelperOleDb
	{
		/// <summary>
		/// The class is abstract, so this constructor runs only for derived types; every member is
		/// static and is called on the class itself.
		/// </summary>
		public DbHelperOleDb()
		{
		}
		#region 公用方法

        /// <summary>
        /// Returns one more than the current maximum of the column, or 1 when GetSingle yields
        /// null, as it does for an empty table where MAX returns NULL. Example: a highest value of
        /// 41 gives 42. The scalar is parsed with int.Parse, so the column must hold integral
        /// values.
        /// </summary>
        public static int GetMaxID(string FieldName, string TableName)
		{
			string strsql="select max("+FieldName+")+1 from "+TableName;
			object obj = GetSingle(strsql, PubConstant.ConnectionString);
			if (obj == null)
			{
				return 1;
			}
			else
			{
                return int.Parse(obj.ToString());
			}
		}
		/// <summary>
		/// True when the query's scalar result parses to a nonzero integer. A COUNT-style query
		/// returning 3 gives true; 0, no row or NULL gives false. A non-integer scalar makes
		/// int.Parse throw.
		/// </summary>
		public static bool Exists(string strSql)
		{
			object obj = GetSingle(strSql, PubConstant.ConnectionString);
			int cmdresult;
			// GetSingle already turns DBNull into null; both are treated as a count of zero.
			if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
			{
				cmdresult = 0;
			}
			else
			{
				cmdresult = int.Parse(obj.ToString());
			}
			if (cmdresult == 0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

        #endregion
        #region 执行简单SQL语句
		/// <summary>
		/// 执行SQL语句，返回影响的记录数
		/// </summary>
		/// <param name="SQLString">SQL语句</param>
		/// <returns>影响的记录数</returns>
		public static int ExecuteSql(string SQLString,string cnn)
		{
			
			using (OleDbConnection connection = new OleDbConnection(cnn))
			{
				using (OleDbCommand cmd = new OleDbCommand(SQLString,connection))
				{
					try
					{
						connection.Open();
						int rows=cmd.ExecuteNonQuery();
						return rows;
					}
					catch (OleDbException E)
					{					
						// Only the message is kept, so callers catch Exception rather than
						// OleDbException.
						throw new Exception(E.Message);
					}
					finally
					{
						cmd.Dispose();
						if (connection.State == ConnectionState.Open) connection.Close();
					}
				}
			}
		}

        /// <summary>
        /// Runs every entry of the list on one connection and one transaction, and commits only
        /// after the last entry succeeds. Each entry is turned into text with ToString, and entries
        /// whose trimmed text is one character or shorter are skipped.
        /// </summary>
        public static void ExecuteSqlTran(System.Collections.ArrayList SQLStringList,string connectionstring)
        {
            //声明为事务操作
            using (OleDbConnection conn = new OleDbConnection(connectionstring))
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand();
                cmd.Connection = conn;
                OleDbTransaction tx = conn.BeginTransaction();//事务
                cmd.Transaction = tx;

                try
                {
                    for (int i = 0; i < SQLStringList.Count; i++)
                    {
                        // At indexes 0, 1000, 2000 and so on, pending Windows Forms messages for
                        // the calling thread are pumped, so a long batch run from the UI thread
                        // lets the window keep processing messages.
                        if (i % 1000 == 0)
                        {
                            System.Windows.Forms.Application.DoEvents();
                        }
                        string strsql = SQLStringList[i].ToString();
                        if (strsql.Trim().Length > 1)
                        {
                            cmd.CommandText = strsql;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // Reached only when every statement has run, so a failure part-way leaves
                    // nothing committed.
                    tx.Commit();
                }
                catch (OleDbException E)
                {
                    // An OleDbException rolls back the whole batch before it is rethrown as a
                    // plain Exception.
                    tx.Rollback();
                    throw new Exception(E.Message);
                }
                finally
                {
                    cmd.Dispose();
                    if (conn.State == ConnectionState.Open) conn.Close();
                }
            }
        }

		/// <summary>
		/// 执行带一个存储过程参数的的SQL语句。
		/// </summary>
		/// <param name="SQLString">SQL语句</param>
        /// <param name="connectionstring">链接字符串</param>
        /// <param name="content">参数内容,比如一个字段是格式复杂的文章，有特殊符号，可以通过这个方式添加</param>
		/// <returns>影响的记录数</returns>
		public static int ExecuteSql(string SQLString,string content,string cnn)
		{
			using (OleDbConnection connection = new OleDbConnection(cnn))
			{
				OleDbCommand cmd = new OleDbCommand(SQLString,connection);
				OleDbParameter myParameter = new OleDbParameter("@content", OleDbType.VarChar);
				myParameter.Value = content;
				cmd.Parameters.Add(myParameter);
				try
				{
					connection.Open();
					int rows=cmd.ExecuteNonQuery();
					return rows;
				}
				catch (OleDbException E)
				{					
					throw new Exception(E.Message);
				}
				finally
				{
					cmd.Dispose();
					if (connection.State == ConnectionState.Open) connection.Close();
				}
			}
		}

		/// <summary>
		/// 返回第一行第一例
		/// </summary>
		/// <param name="SQLString"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
        public static object GetSingle(string SQLString, string conn)
        {
			using (OleDbConnection connection =new OleDbConnection(conn))
			{
				using (OleDbCommand cmd=new OleDbCommand(SQLString,connection))
				{
					try
					{
						connection.Open();
                        cmd.CommandTimeout = 180;
						object obj = cmd.ExecuteScalar();
						if (object.Equals(obj, null) || object.Equals(obj, System.DBNull.Value))
						{
							return null;
						}
						else
						{
							return obj;
						}
					}
					catch (OleDbException e)
					{					
						throw new Exception(e.Message);
					}
					finally
					{
						cmd.Dispose();
						if (connection.State == ConnectionState.Open) connection.Close();
					}
				}	
			}
		}


		/// <summary>
		/// 执行查询语句，返回DataSet
		/// </summary>
		/// <param name="SQLString">查询语句</param>
		/// <returns>DataSet</returns>
		public static DataSet Query(string SQLString, string connectionString)
		{
			using (OleDbConnection connection = new OleDbConnection(connectionString))
			{
				DataSet ds = new DataSet();
                OleDbDataAdapter command = null;
				try
				{
					connection.Open();
                       command = new OleDbDataAdapter(SQLString, connection);
					command.Fill(ds, "ds");
				}
				catch (OleDbException ex)
				{
					throw new Exception(ex.Message);
				}
                finally
                {
                    if (command != null) command.Dispose();
                    if (connection.State == ConnectionState.Open) connection.Close();
                }
				// Returned after cleanup; if Fill throws, the caller never receives a partly
				// filled set.
				return ds;
			}

		}

        /// <summary>
        /// Runs each Hashtable entry inside one transaction: the key is the SQL text and the value
        /// must be an OleDbParameter array or null. Hashtable enumeration does not follow insertion
        /// order, so statements must not depend on running in a set sequence.
        /// </summary>
        public static void ExecuteSqlTran(System.Collections.Hashtable SQLStringList, string cnn)
        {
            using (OleDbConnection conn = new OleDbConnection(cnn))
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand();
                try
                {
                    using (OleDbTransaction trans = conn.BeginTransaction())
                    {
                        try
                        {
                            foreach (DictionaryEntry myDE in SQLStringList)
                            {
                                string cmdText = myDE.Key.ToString();
                                // A value of any other type throws InvalidCastException here,
                                // which the inner catch turns into a rollback.
                                OleDbParameter[] cmdParms = (OleDbParameter[])myDE.Value;
                                PrepareCommand(cmd, conn, trans, cmdText, cmdParms);

                                int val = cmd.ExecuteNonQuery();
                                // Clears the shared command after each statement, so the next
                                // entry starts with an empty parameter collection and the
                                // parameter objects no longer belong to this command.
                                cmd.Parameters.Clear();
                            }

                            trans.Commit();
                        }
                        catch (System.Exception E)
                        {
                            // Any exception, not only a provider error, undoes every statement
                            // already run in this call.
                            trans.Rollback();
                            throw E;
                        }
                    }
                }
                catch (System.Exception E)
                {
                    throw E;
                }
                finally
                {
                    if (cmd != null) cmd.Dispose();
                    if (conn.State == ConnectionState.Open) conn.Close();

                }
            }

        }
        /// <summary>
        /// Makes the shared command ready for one statement. It opens the connection if needed,
        /// attaches the transaction only when one is given, marks the text as plain SQL and appends
        /// the parameters, so a null array adds none.
        /// </summary>
        private static void PrepareCommand(OleDbCommand cmd, OleDbConnection conn, OleDbTransaction trans, string cmdText, OleDbParameter[] cmdParms)
        {

            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;

            if (trans != null)
                cmd.Transaction = trans;

            cmd.CommandType = CommandType.Text;

            if (cmdParms != null)
            {
                foreach (OleDbParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
            }
        }
		#endregion
		#region 执行带参数的SQL语句

		/// <summary>
		/// SQL查询，返回集合
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="SQLString">查询语句</param>
		/// <param name="cnn">链接字符串</param>
		/// <returns>集合</returns>
		public static List<T> GetList<T>(string SQLString, string cnn)
		{
			Type entityType = typeof(T);
			
			List<T> objReturn = new List<T>();
			using (OleDbConnection connection = new OleDbConnection(cnn))
			{
				OleDbCommand cmd = new OleDbCommand(SQLString, connection);
				try
				{
					connection.Open();
					OleDbDataReader myReader = cmd.ExecuteReader();
					while (myReader.Read())
					{
						//根据类型动态创建
						T item = (T)(Activator.CreateInstance(entityType));
						for (int i = 0; i < myReader.FieldCount; i++)
						{
                            // NULL columns are skipped, so the property keeps whatever value T's
                            // constructor gave it.
                            if (myReader.GetValue(i) != DBNull.Value)
                            {
                                if (entityType.GetProperty(myReader.GetName(i)) == null) continue;
                                // A Guid property takes the column's text, uppercased, parsed into
                                // a Guid. The column must therefore hold GUID-formatted text or a
                                // Guid.
                                if (entityType.GetProperty(myReader.GetName(i)).PropertyType.FullName == typeof(System.Guid).FullName)
                                {
                                    entityType.GetProperty(myReader.GetName(i)).SetValue(item, new System.Guid(myReader.GetValue(i).ToString().ToUpper()), null);
                                }
                                else if (entityType.GetProperty(myReader.GetName(i)).PropertyType.FullName == typeof(int).FullName && myReader.GetFieldType(i).FullName == typeof(double).FullName)
                                {
                                    entityType.GetProperty(myReader.GetName(i)).SetValue(item, Convert.ToInt32(myReader.GetValue(i)), null);
                                }
                                else if (entityType.GetProperty(myReader.GetName(i)).PropertyType.FullName == typeof(int).FullName)
                                {
                                    entityType.GetProperty(myReader.GetName(i)).SetValue(item, Convert.ToInt32(myReader.GetValue(i)), null);
                                }
                                else if (entityType.GetProperty(myReader.GetName(i)).PropertyType.FullName == typeof(double).FullName && myReader.GetFieldType(i).FullName == typeof(decimal).FullName)
                                {
                                    entityType.GetProperty(myReader.GetName(i)).SetValue(item, Convert.ToDouble(myReader.GetValue(i)), null);
                                }
                                else
                                {
                                    // Any other pair is assigned as read, so the column's type
                                    // must already be assignable to the property type, or SetValue
                                    // throws ArgumentException.
                                    entityType.GetProperty(myReader.GetName(i)).SetValue(item, myReader.GetValue(i), null);
                                }
                            }
						}
						objReturn.Add(item);
					}
				}
				catch (OleDbException E)
				{
					throw new Exception(E.Message);
				}
				finally
				{
					if (cmd != null) cmd.Dispose();
					if (connection.State == ConnectionState.Open) connection.Close();
				}
				return objReturn;
			}
		}

		#region 插入
		/// <summary>
		/// 向数据库中插入数据
		/// </summary>
		/// <typeparam name="T">对象类型</typeparam>
		/// <param name="obj">对象</param>
		/// <returns></returns>
		public static int Insert<T>(T obj, string cnn)
		{
			string strSql=InsertSqlString<T>(obj);
			using (OleDbConnection connection = new OleDbConnection(cnn))
			{
				using (OleDbCommand cmd = new OleDbCommand(strSql.ToString(), connection))
				{
					try
					{
						connection.Open();
						int rows = cmd.ExecuteNonQuery();
						return rows;
					}
					catch (OleDbException E)
					{
						throw new Exception(E.Message);
					}
					finally
					{
						if (cmd != null) cmd.Dispose();
						if (connection.State == ConnectionState.Open) connection.Close();
					}
				}
			}
		}
		/// <summary>
		/// 根据对象生成插入语句
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static string InsertSqlString<T>(T obj)
		{
			Type entityType = obj.GetType();
            // The key column is the runtime type name plus _ID, compared case-insensitively with
            // each property name.
            string keyname = entityType.Name + "_ID";

            keyname = keyname.ToUpper();
			StringBuilder strSql=new StringBuilder(); 
			strSql.Append("INSERT INTO ");
			strSql.Append(entityType.Name+"(");
			PropertyInfo[] arrayPropertyInfo = entityType.GetProperties();           //获取T类型的所有属性
			foreach (PropertyInfo property in arrayPropertyInfo)
			{
                if (property.GetCustomAttributes(typeof(ReadOnlyAttribute), true).Length > 0 &&
                    ((ReadOnlyAttribute)property.GetCustomAttributes(typeof(ReadOnlyAttribute), true)[0]).IsReadOnly)
                {
                    continue;
                }
                strSql.Append(property.Name + ",");             //遍历所有属性,拼接相应的插入T类型Sql语句
            }
            // Drops the trailing comma left by the loop.
            strSql.Remove(strSql.Length - 1, 1);
			strSql.Append(" ) ");
			strSql.Append(" VALUES (");
			foreach (PropertyInfo property in arrayPropertyInfo)
			{
                if (property.GetCustomAttributes(typeof(ReadOnlyAttribute), true).Length > 0 &&
                    ((ReadOnlyAttribute)property.GetCustomAttributes(typeof(ReadOnlyAttribute), true)[0]).IsReadOnly)
                {
                    continue;
                }
                strSql.Append("#" + property.Name + "#,");    //便利所有属性，拼接sql动态文本，通过动态文本替换相应的对象属性值，以下同
            }
            strSql.Remove(strSql.Length - 1, 1);
			strSql.Append(")");


            foreach (PropertyInfo property in arrayPropertyInfo)
            {
                if (property.GetCustomAttributes(typeof(ReadOnlyAttribute), true).Length > 0 &&
                    ((ReadOnlyAttribute)property.GetCustomAttributes(typeof(ReadOnlyAttribute), true)[0]).IsReadOnly)
                {
                    continue;
                }
                if (property.PropertyType.FullName == typeof(int).FullName || property.PropertyType.FullName == typeof(double).FullName || property.PropertyType.FullName == typeof(decimal).FullName || property.PropertyType.FullName == typeof(float).FullName || property.PropertyType.FullName == typeof(float).FullName || property.PropertyType.FullName == typeof(int).FullName)
                {
                    // Numeric values are written unquoted with their ToString text. This leaves no
                    // token behind, so the replacement in the else branch below finds nothing for
                    // numeric properties.
                    strSql.Replace("#" + property.Name + "#", entityType.GetProperty(property.Name).GetValue(obj, null).ToString());
                }
                if (property.PropertyType.FullName == typeof(System.DateTime).FullName)
                {
                    // DateTime values go through their text and back, and are written quoted as
                    // yyyy-MM-dd HH:mm:ss.
                    strSql.Replace("#" + property.Name + "#", "'" + DateTime.Parse(entityType.GetProperty(property.Name).GetValue(obj, null).ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "'");
                }
                else
                {
                    // These two property names are handled like the key column. A present value is
                    // quoted; an empty value, or one equal to the literal compared below, gets a
                    // fresh Guid that is written both to the object and to the SQL in uppercase.
                    if (property.Name == "GDBHKZZBB_ID" || property.Name == "XZSJ_ID")
                    {
                        if ((!string.IsNullOrEmpty(entityType.GetProperty(property.Name).GetValue(obj, null).ToString())) &&
                            (entityType.GetProperty(property.Name).GetValue(obj, null).ToString() != "00000000-0000-0000-0000-000000000000"))
                        {
                            strSql.Replace("#" + property.Name + "#", "'" + entityType.GetProperty(property.Name).GetValue(obj, null).ToString().Replace("'", "''") + "'");
                        }
                        else
                        {
                            Guid guid = System.Guid.NewGuid();
                            entityType.GetProperty(property.Name).SetValue(obj, guid, null);
                            strSql.Replace("#" + property.Name + "#", "'" + guid.ToString().ToUpper() + "'");
                        }
                    }
                    else if (keyname == property.Name.ToUpper())
                    {
                        if ((!string.IsNullOrEmpty(entityType.GetProperty(property.Name).GetValue(obj, null).ToString())) &&
                            (entityType.GetProperty(property.Name).GetValue(obj, null).ToString() != "00000000-0000-0000-0000-000000000000"))
                        {
                            strSql.Replace("#" + property.Name + "#", "'" + entityType.GetProperty(property.Name).GetValue(obj, null).ToString().Replace("'", "''") + "'");
                        }
                        else
                        {
                            Guid guid = System.Guid.NewGuid();
                            entityType.GetProperty(property.Name).SetValue(obj, guid, null);
                            strSql.Replace("#" + property.Name + "#", "'" + guid.ToString().ToUpper() + "'");
                        }
                    }
                    else if (entityType.GetProperty(property.Name).GetValue(obj, null) == null)
                    {
                        // A null non-key value is written as an empty string literal, not as NULL.
                        strSql.Replace("#" + property.Name + "#", "''");
                    }
                    else
                    {
                        // Other values are quoted, with each single quote doubled, so O'Neil
                        // becomes 'O''Neil'.
                        strSql.Replace("#" + property.Name + "#", "'" + entityType.GetProperty(property.Name).GetValue(obj, null).ToString().Replace("'", "''") + "'");
                    }
                }
			}	// end foreach
			return strSql.ToString();
		}
		#endregion
		#region 修改
		/// <summary>
		/// Builds UPDATE Type SET col = value, ... WHERE KEY = 'VALUE' from the object's
		/// non-read-only properties and runs it, returning the row count, which is 0 when no row
		/// has that key. Values are formatted as in InsertSqlString, and the key column is left out
		/// of the SET list.
		/// </summary>
		public static int Update<T>(T obj,string cnn)
		{
			Type entityType = obj.GetType();
            string keyname = entityType.Name + "_ID";

            keyname = keyname.ToUpper();
            // This type name maps its key to XZSJ_ID and not to the name built from the type.
            if (keyname == "TDLYXZFLMJSJB_ID") keyname = "XZSJ_ID";

			StringBuilder strSql=new StringBuilder();
			strSql.Append("UPDATE ");
			strSql.Append(entityType.Name);
			strSql.Append(" SET ");
			PropertyInfo[] arrayPropertyInfo = entityType.GetProperties();
			foreach (PropertyInfo property in arrayPropertyInfo)
			{
                if (property.GetCustomAttributes(typeof(ReadOnlyAttribute), true).Length > 0 &&
                    ((ReadOnlyAttribute)property.GetCustomAttributes(typeof(ReadOnlyAttribute), true)[0]).IsReadOnly)
                {
                    continue;
                }
                if (keyname != property.Name.ToUpper()) strSql.Append(property.Name + " = #" + property.Name + "#,");
			}
		    strSql.Remove(strSql.Length - 1, 1);
            // The key property is looked up by its uppercased name, and GetProperty is
            // case-sensitive, so the property must be declared in uppercase, for example PIPE_ID.
            // The key value is uppercased before comparison, so stored keys must be uppercase too,
            // as the generated Guids are.
            strSql.Append(" WHERE " + keyname + "= '" + entityType.GetProperty(keyname).GetValue(obj, null).ToString().ToUpper().Replace("'", "''") + "'");

            foreach (PropertyInfo property in arrayPropertyInfo)
            {
                if (property.GetCustomAttributes(typeof(ReadOnlyAttribute), true).Length > 0 &&
                    ((ReadOnlyAttribute)property.GetCustomAttributes(typeof(ReadOnlyAttribute), true)[0]).IsReadOnly)
                {
                    continue;
                }
                // The key appears only in the WHERE clause, so its value is never rewritten.
                if (keyname == property.Name.ToUpper()) continue;
                if (property.PropertyType.FullName == typeof(int).FullName || property.PropertyType.FullName == typeof(double).FullName || property.PropertyType.FullName == typeof(decimal).FullName || property.PropertyType.FullName == typeof(float).FullName || property.PropertyType.FullName == typeof(float).FullName || property.PropertyType.FullName == typeof(int).FullName)
                {
                    strSql.Replace("#" + property.Name + "#", entityType.GetProperty(property.Name).GetValue(obj, null).ToString());
                }
                if (property.PropertyType.FullName == typeof(System.DateTime).FullName)
                {
                    strSql.Replace("#" + property.Name + "#", "'" + DateTime.Parse(entityType.GetProperty(property.Name).GetValue(obj, null).ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "'");
                }
                else
                {
                    if (entityType.GetProperty(property.Name).GetValue(obj, null) == null)
                    {
                        strSql.Replace("#" + property.Name + "#", "''");
                    }
                    else
                    {
                        strSql.Replace("#" + property.Name + "#", "'" + entityType.GetProperty(property.Name).GetValue(obj, null).ToString().Replace("'", "''") + "'");
                    }
                }
            }
			// The statement is fully built before any connection is opened, so a reflection or
			// formatting error never reaches the database.
			using (OleDbConnection connection=new OleDbConnection(cnn))
			{
				using (OleDbCommand cmd=new OleDbCommand(strSql.ToString(),connection))
				{
					try
					{
						connection.Open();
						int rows = cmd.ExecuteNonQuery();
						return rows;
					}
					catch (OleDbException E)
					{
						throw new Exception(E.Message);
					}
					finally
					{
						if (cmd != null) cmd.Dispose();
						if (connection.State == ConnectionState.Open) connection.Close();
					}
				}
			}
		}
		#endregion
		#region 删除
		/// <summary>
		/// Deletes the row whose key column equals the object's key value, uppercased and
		/// quote-escaped, and returns the count of rows removed. The key name follows the same
		/// rules as Update, including the XZSJ_ID mapping and the need for an uppercase property
		/// name.
		/// </summary>
		public static int Delete<T>(T obj,string cnn)
		{
			Type entityType = obj.GetType();
            string keyname = entityType.Name + "_ID";

            keyname = keyname.ToUpper();
            if (keyname == "TDLYXZFLMJSJB_ID") keyname = "XZSJ_ID";
			StringBuilder strSql=new StringBuilder();
			strSql.Append("DELETE FROM ");
			strSql.Append(entityType.Name);
            strSql.Append(" WHERE " + keyname + " = '" + entityType.GetProperty(keyname).GetValue(obj, null).ToString().ToUpper().Replace("'", "''") + "'");
			using (OleDbConnection connection=new OleDbConnection(cnn))
			{
				using (OleDbCommand cmd=new OleDbCommand(strSql.ToString(), connection))
				{
					try
					{
						connection.Open();
						int rows = cmd.ExecuteNonQuery();
						return rows;
					}
					catch (OleDbException E)
					{
						// Closing here before the rethrow leaves the connection closed, so the
						// state check in finally skips a second Close.
						connection.Close();
						throw new Exception(E.Message);
					}
					finally
					{
						if (cmd != null) cmd.Dispose();
						if (connection.State == ConnectionState.Open) connection.Close();
					}
				}
			}
		}
		#endregion
		#endregion
	}


    /// <summary>
    /// Five flags for how a statement's affected-row count decides whether later operations run.
    /// Members keep their declared order, so their integer values run from 0 to 4.
    /// </summary>
    public enum EffentNextType
    {
        /// <summary>
        /// 对影响行数为0不作任何判断
        /// </summary>
        None,

        /// <summary>
        /// 当影响行数为0时执后继承操作
        /// </summary>
        WhenHaveContine,

        /// <summary>
        /// 当影响行数为0时不执行后继承操作
        /// </summary>
        WhenNoHaveContine,

        /// <summary>
        /// 只有当影响的行数大于0时才执行后继承操作，主要用于update和delete
        /// </summary>
        ExcuteEffectRows,

        /// <summary>
        /// 引发一个事件(通过触发器触发的存储过程，一般是异常信息)
        /// </summary>
        SolicitationEvent
    } 

}
