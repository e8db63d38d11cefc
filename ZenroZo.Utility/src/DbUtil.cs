/*
 * Wraps one shared Oracle connection behind helpers for the application: queries into readers,
 * tables and data sets, scalar and non-query calls, a multi-statement transaction, BLOB read and
 * write, server-time strings and time-window filter text, ini settings, a separate SDE connection,
 * and an Excel-to-Oracle import. The connection is static and is supplied only through SetOraCon.
 * Each helper that uses it reopens it when it is closed, but none creates it. The import path is
 * ImportExcel, which loads Sheet1 into a DataSet, then ExportInfo, which hands it to Do; Do calls
 * GetSqlString and PrepareCommand for every row inside one transaction. Many helpers show a
 * DevExpress message box and return null, false or -1 instead of throwing.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using ComStructEnumLib;
namespace ZenroZo.Utility
{
	/// <summary>
	/// 数据库引擎
	/// </summary>
	public class DbUtil
	{

		/// <summary>
		/// The constructor is public, so instances besides GetInstance can exist. They all share
		/// the static MyConnection, but each keeps its own command, transaction and
		/// connection-string fields.
		/// </summary>
		public DbUtil()
		{


		}
		
		/// <summary>
		/// Shared instance created when the class is first used. Its instance fields persist
		/// between calls.
		/// </summary>
		public static readonly DbUtil GetInstance = new DbUtil(); 
		/// <summary>
		/// Static, so every DbUtil instance uses the same connection. Nothing here creates it;
		/// until SetOraCon is called it stays null, and the reopen checks leave it null.
		/// </summary>
		private static OracleConnection  MyConnection;
		/// <summary>
		/// SDE OracleDatabase 的连接字符串
		/// </summary>
		private string sDEConnectionString;

		/// <summary>
		/// OracleDatabase 的连接字符串
		/// </summary>
		private string dbPathString;
		/// <summary>
		/// Each helper replaces this with a new command and disposes it in its finally block, so
		/// its value between calls is a disposed command.
		/// </summary>
		private OracleCommand MyCommand=new OracleCommand();
		/// <summary>
		/// Holds the last transaction begun by GetDBTable, GetDBDataSet, Command or StoreBlob.
		/// Command rolls back through this field on failure.
		/// </summary>
		private OracleTransaction MyTransaction=null;

		/// <summary>
		/// 供外部窗体使用数据库连接,这样可以提高速度
		/// </summary>
		/// <param name="con"></param>
		public void SetOraCon(OracleConnection con)
			
		{
			// From here on, all instances use this connection. GetFieldValue closes it and Do
			// closes and reopens it on failure, so the caller shares its open state with this
			// class.
			MyConnection=con;
		}
		/// <summary>
		/// 得到数据库连接
		/// </summary>
		public OracleConnection Connection
		{
			get
			{
				// Lazy reopen: a closed connection is opened again here. If SetOraCon was never
				// called, InitDBCon does nothing and the getter returns null.
				if(MyConnection==null || MyConnection.State==ConnectionState.Closed)
					InitDBCon();
				return MyConnection;
			}
		}

		/// <summary>
		/// OracleDatabase 的连接字符串
		/// </summary>
		public string ConnectionString
		{
			get
			{
				// Only stored and returned; no method here builds a connection from this string or
				// from SDEConnectionString.
				return dbPathString;
			}
			set
			{
				dbPathString = value;
			}
		}
        /// <summary>
        /// SDE OracleDatabase 的连接字符串
        /// </summary>
        public string SDEConnectionString
        {
			get
			{
				return sDEConnectionString;
			}
			set
			{
				sDEConnectionString = value;
			}
        }

		/// <summary>
		/// 初始化数据库连接
		/// </summary>
		private void InitDBCon()
		{
			
			// Opens only an existing connection that is Closed. A null connection, or one in any
			// other state such as Broken, is left unchanged.
			if(MyConnection!=null && MyConnection.State==ConnectionState.Closed)
				MyConnection.Open();


		}

		/// <summary>
		/// 打开数据库链接
		/// </summary>
		/// <param name="strConn">数据库字符串</param>
		/// <param name="bResult">true:成功；false:失败</param>
		/// <returns>OleDbConnection</returns>
		public OleDbConnection OpenDatabase(string strConn, out bool bResult)
		{
			OleDbConnection myCn=null;
			// bResult is set before the try, so every early return reports false.
			bResult = false;
			try
			{
				// Only OleDbException is caught below. An exception of another type, such as one
				// for a malformed connection string, propagates to the caller.
				myCn = new OleDbConnection(strConn);
				myCn.Open();
				// Lets pending UI messages run after the open, which may have blocked the message
				// loop.
				Application.DoEvents();
			}
			catch (OleDbException e)
			{
				XtraMessageBox.Show(e.Message, "提示",MessageBoxButtons.OK, MessageBoxIcon.Error);
				// On failure the caller gets null and bResult false, after the error has been
				// shown to the user.
				return null;
			}
			bResult = true;
			return myCn;
		}



		/// <summary>
		/// 根据传入的Sql语句来创建一个DataReader
		/// </summary>
		/// <param name="strSql">查询Sql语句</param>
		/// <returns>DataReader</returns>
		public OracleDataReader ExecuteReader(string strSql)
		{
			OracleDataReader iReader=null;
			try 
			{
				if(MyConnection==null || MyConnection.State==ConnectionState.Closed)
					InitDBCon();
				// The new command is not disposed here, because the reader it returns still
				// depends on it. The caller owns the reader and must close it.
				MyCommand=new OracleCommand(strSql,MyConnection);
				iReader=MyCommand.ExecuteReader();
			}
			catch(Exception ex)
			{
				XtraMessageBox.Show(ex.Message);
				// Any failure, including a null shared connection, ends here with a message box
				// and a null reader.
				return null;
			}
			return iReader;

		}
        
		/// <summary>
		/// 获取数据库数据集
		/// </summary>
		/// <param name="strSql">sql语句</param>
		/// <returns>dataTable</returns>
		public DataTable GetDBTable(string strSql)
		{
			if(MyConnection==null || MyConnection.State==ConnectionState.Closed)
				InitDBCon();

			try
			{
				MyCommand=new OracleCommand();
				MyCommand.Connection=MyConnection;
				// A transaction is begun and committed around building the adapter. The Fill below
				// runs after Commit, on the adapter's own command built from the SQL text and
				// connection.
				MyTransaction=MyConnection.BeginTransaction();
				MyCommand.Transaction=MyTransaction;
				MyCommand.CommandText=strSql;
				
				OracleDataAdapter myAdapter=new OracleDataAdapter(MyCommand.CommandText,MyCommand.Connection);
				MyTransaction.Commit();
                
				DataTable dTable=new DataTable();
				// Fill opens a closed connection itself and leaves it as it found it. Here the
				// connection is already open from the checks above.
				myAdapter.Fill(dTable);
				return dTable;
			}
			catch(Exception )
			{
				// Unlike GetDBDataSet, failures return null silently, so callers cannot tell an
				// error from a skipped query.
				return null;
			}
			finally
			{
				MyCommand.Dispose();
			}
		}

		/// <summary>
		/// 根据传入的Sql语句来创建一个数据集
		/// </summary>
		/// <param name="strSql">查询Sql语句</param>
		/// <param name="Name">表名</param>
		/// <returns>数据集</returns>
		public DataSet GetDBDataSet(string strSql,string Name)
		{
			if(MyConnection==null || MyConnection.State==ConnectionState.Closed)
				InitDBCon();

			try
			{
				MyCommand=new OracleCommand();
				MyCommand.Connection=MyConnection;
				MyTransaction=MyConnection.BeginTransaction();
				MyCommand.Transaction=MyTransaction;
				MyCommand.CommandText=strSql;
				
				OracleDataAdapter myAdapter=new OracleDataAdapter(MyCommand.CommandText,MyCommand.Connection);
				MyTransaction.Commit();
               
				DataSet dSet=new DataSet();

				// The filled table is named Name inside the set, so callers can find it with
				// dSet.Tables[Name].
				myAdapter.Fill(dSet,Name);
				return dSet;
			}
			catch(Exception ex)
			{
				// The failing SQL is appended to the message, so the user sees both the error and
				// the statement.
				XtraMessageBox.Show(ex.Message+":"+strSql,"提示信息");
				return null;
			}
			finally
			{
				MyCommand.Dispose();
			}

		}

		/// <summary>
		/// 根据传入的Sql语句来在数据库中执行
		/// </summary>
		/// <param name="strSql">执行的Sql语句</param>
        /// <returns>返回第一行第一列</returns>
		public object ExecuteScalar(string strSql)
		{
			if(MyConnection==null || MyConnection.State==ConnectionState.Closed)
				InitDBCon();

			try
			{
				MyCommand=new OracleCommand();
				MyCommand.Connection=MyConnection;
                MyCommand.CommandText = strSql;
                // Returns the first column of the first row. It is null when the query yields no
                // rows and DBNull.Value when that cell is NULL.
                object result = MyCommand.ExecuteScalar();
				return result;
			}
			catch(Exception ex)
			{
				XtraMessageBox.Show(ex.Message+":"+strSql,"提示信息");
				return null;
			}
			finally
			{
				MyCommand.Dispose();
			}
		}
        /// <summary>
        /// 根据传入的Sql语句来在数据库中执行
        /// </summary>
        /// <param name="strSql">执行的Sql语句</param>       
        /// <returns>-1 执行失败</returns>
        public int ExecuteSql(string strSql)
        {
            if (MyConnection == null || MyConnection.State == ConnectionState.Closed)
                InitDBCon();

            try
            {
                MyCommand = new OracleCommand();
                MyCommand.Connection = MyConnection;
                MyCommand.CommandText = strSql;
                // ExecuteNonQuery returns the affected row count, for example 3 for an update that
                // matches three rows.
                int result = MyCommand.ExecuteNonQuery();
                return result;
            }
            catch
            {
                // Any exception maps to -1 with no message shown.
                return -1;
            }
            finally
            {
                MyCommand.Dispose();
            }
        }
		/// <summary>
		/// 根据传入的ArrayList中的Sql语句执行事务
		/// </summary>
		/// <param name="list">包含Sql语句的ArrayList</param>
		/// <returns>执行成功返回true,失败为false</returns>
		public bool Command(ArrayList list)
		{
			// Runs every statement in list on one command inside one transaction, so either all of
			// them take effect or, after an exception, none do.
			if(MyConnection==null || MyConnection.State==ConnectionState.Closed)
				InitDBCon();

			try
			{
				MyCommand=new OracleCommand();
				MyTransaction=MyConnection.BeginTransaction();
				MyCommand.Connection=MyConnection;
				MyCommand.Transaction=MyTransaction;
				// Elements are cast to string. A non-string element throws InvalidCastException,
				// which rolls back the statements already run. An empty list commits an empty
				// transaction and returns true.
				foreach(string Sql in list)
				{
					MyCommand.CommandText=Sql;
					MyCommand.ExecuteNonQuery();
				}
				MyTransaction.Commit();
				return true;
			}
			catch(Exception ex)
			{
				// Rolls back through the field set by BeginTransaction above. If BeginTransaction
				// itself threw, this field still holds the previous transaction.
				MyTransaction.Rollback();
				XtraMessageBox.Show(ex.Message,"提示信息");
				return false;
			}
			finally
			{
				MyCommand.Dispose();
			}

		}

		/// <summary>
		/// 根据选择位置和数据库中的字段存储Blob值
		/// </summary>
		/// <param name="strSql">取出Blob值的Sql语句</param>
		/// <param name="location">取出的字段位置：0,1,2</param>
		/// <param name="data">要存储的真正二进制值</param>
		/// <returns>成功存储返回true,失败为false</returns>
		public bool StoreBlob(string strSql,int location,byte[] data)
		{
			if(MyConnection==null || MyConnection.State==ConnectionState.Closed)
				InitDBCon();

			OracleDataReader iReader=null;
			try
			{
				MyCommand=new OracleCommand();
				MyCommand.Connection=MyConnection;
				// The LOB is written through the reader's row, so the select must run inside this
				// transaction for the write to be committed with it.
				MyTransaction=MyConnection.BeginTransaction();
				MyCommand.Transaction=MyTransaction;
				MyCommand.CommandText=strSql;
				iReader=MyCommand.ExecuteReader();
				// Only the first row is used. If the query returns no rows, Read returns false and
				// GetOracleLob throws, which takes the catch path.
				iReader.Read();
				// location is the zero-based column index in the select list, for example 1 for
				// the second selected column.
				OracleLob myLob=iReader.GetOracleLob(location);
				// Writes all of data from the LOB's current position, which is its start for a
				// freshly read locator.
				myLob.Write(data,0,data.Length);
				// The commit is what makes the LOB write permanent. On failure the reader is
				// closed and the open transaction is rolled back.
				MyTransaction.Commit();
				iReader.Close();
				return true;
			}
			catch(Exception ex)
			{
				if(iReader!=null && !iReader.IsClosed)
					iReader.Close();
				if(MyCommand.Transaction!=null)
				{
					try { MyCommand.Transaction.Rollback(); }
					catch(Exception) { }
				}
				XtraMessageBox.Show(ex.Message+":"+strSql,"提示信息");
				return false;
			}
			finally
			{
				MyCommand.Dispose();
			}
		}


		/// <summary>
		/// 读取Blob数据
		/// </summary>
		/// <param name="strSql">查询语句</param>
		/// <returns></returns>
		public byte[] ReadBlob(string strSql)
		{
			if(MyConnection==null || MyConnection.State==ConnectionState.Closed)
				InitDBCon();

			try
			{
				MyCommand=new OracleCommand();
				MyCommand.Connection=MyConnection;
				MyCommand.CommandText=strSql;
				OracleDataReader iReader=MyCommand.ExecuteReader();
				iReader.Read();
				// GetBytes with a null buffer returns the field's total length, which sizes the
				// array. For a 2048-byte BLOB, re has length 2048, and the second call copies all
				// of it.
				byte[] re=new byte[iReader.GetBytes(0,0,null,0,int.MaxValue)];
				iReader.GetBytes(0,0,re,0,re.Length);
				iReader.Close();
				return re;
			}
			catch(Exception )
			{
				// Any failure, including no row or a NULL value in the first column, returns null
				// silently.
				return null;
			}
			finally
			{
				MyCommand.Dispose();
			}
		}

		/// <summary>
		/// 根据指定的字段名获取值，本程序为读取sde图层中的Fid
		/// </summary>
		/// <param name="FieldName">字段名称</param>
		/// <param name="strSql">选择Sql</param>
		/// <returns>ArrayList</returns>
		public ArrayList GetFieldValue(string FieldName,string strSql)
		{
			ArrayList alist=new ArrayList();
			if(MyConnection==null || MyConnection.State==ConnectionState.Closed)
				InitDBCon();
			try
			{
				MyCommand=new OracleCommand();
				MyCommand.Connection=MyConnection;              
				MyCommand.CommandText=strSql;				
				OracleDataReader iReader=MyCommand.ExecuteReader();
				// Only non-NULL values of FieldName are collected, in row order. A query with no
				// rows yields an empty list rather than null.
				if(iReader.HasRows)
				{
					while(iReader.Read())
					{
						// GetOrdinal throws if FieldName is not in the select list. That exception
						// lands in the catch, which returns the list built so far.
						if(iReader.IsDBNull(iReader.GetOrdinal(FieldName))==false)
							alist.Add(iReader.GetValue(iReader.GetOrdinal(FieldName)));
					}
					
				}
                
				return alist;
			}
			catch(Exception ex)
			{
				XtraMessageBox.Show(ex.Message+":"+strSql,"提示信息");
				return alist;
			}
			finally
			{
				MyCommand.Dispose();
				// Closes the shared connection after every call. The next helper that uses it
				// reopens it through InitDBCon.
				MyConnection.Close();
			}
		}
		/// <summary>
		/// 获取系统当前时间
		/// </summary>
		/// <returns>系统时间</returns>
		public string GetSysCurrTime()
		{
			// If the query fails, ExecuteScalar has already shown a message and returned null, and
			// ToString then throws NullReferenceException.
			return ExecuteScalar("select to_char(sysdate,'yyyy-MM-dd HH24:MI:SS') from dual").ToString();
		}
		/// <summary>
		/// 格式为yyyymmddHH24MISS
		/// </summary>
		/// <returns></returns>		
		public string GetServerNowDateStr()
		{	
			// Fourteen fixed-width digits, year first, so plain string comparison of two results
			// matches time order. This is what the view expressions below rely on.
			return ExecuteScalar("select to_char(sysdate,'yyyymmddHH24MISS') from dual").ToString();
		}
		/// <summary>
		/// 根据相应格式解释时间
		/// </summary>
		/// <param name="strTime">yyyyMMddHH24MISS格式</param>
		/// <returns>yyyy年MM月dd日HH时mm分ss秒格式</returns>
		public string Sys_ParseTimeString(string strTime)
		{
			// Only a 14-character string is split, at offsets 0, 4, 6, 8, 10 and 12. For example,
			// "12345678901234" becomes 1234年56月78日90时12分34秒. Any other length is returned
			// unchanged, and null throws.
			if(strTime.Length==14)
			{
				return strTime.Substring(0,4)+"年"+ strTime.Substring(4,2)+"月"+strTime.Substring(6,2)+"日"+strTime.Substring(8,2)+"时"+strTime.Substring(10,2)+"分"+strTime.Substring(12,2)+"秒";
			}
			else
				return strTime;
		}
		/// <summary>
		/// 用于当前版本数据浏览
		/// </summary>
		/// <returns></returns>
		public string GetCurDataViewDefinitionExp()
		{
			// Builds "start <= 'T' AND end > 'T'" with the server time as T, selecting rows whose
			// interval contains now. Each GetServerNowDateStr call queries the server separately.
			return ComClass.p_starttime + " <= '" + GetServerNowDateStr() + "' AND " + ComClass.p_endtime + " > '" +GetServerNowDateStr()  +"'";
		}
		/// <summary>
		/// 用于历史版本数据浏览
		/// </summary>
		/// <param name="VersionTimeStr">yyyyMMddHH24MISS</param>
		/// <returns></returns>
		public string GetHistoryDataViewDefinitionExp(string VersionTimeStr)
		{
			// Null becomes an empty string, and each single quote is doubled so the value stays
			// inside the SQL string literal.
			string versionLiteral = (VersionTimeStr ?? string.Empty).Replace("'", "''");
			return ComClass.p_starttime + " <= '" + versionLiteral + "' AND " + ComClass.p_endtime + " > '" +versionLiteral  +"'";
		}
		/// <summary>
		/// 获取ini文件配置信息
		/// </summary>
		/// <param name="Item">项目</param>
		/// <param name="Key">key值</param>
		/// <param name="strDefault">默认值</param>
		/// <returns></returns>
		public string GetProfileString(string Item,string Key,string strDefault)
		{

			// The ini file is syscfg.ini in the directory of the assembly that holds DbUtil, not
			// the current working directory.
			string path = System.IO.Path.GetDirectoryName(typeof(DbUtil).Assembly.Location)+@"\syscfg.ini";
			IniFile ini=new IniFile(path);
			return ini.ReadString(Item, Key, strDefault);
		}
		/// <summary>
		/// 写入ini文件配置信息
		/// </summary>
		/// <param name="Item">项目</param>
		/// <param name="Key">Key值</param>
		/// <param name="strValue">值</param>
		public void WriteProfileString(string Item,string Key,string strValue)
		{
			// Writes to the same syscfg.ini that GetProfileString reads.
			string path = System.IO.Path.GetDirectoryName(typeof(DbUtil).Assembly.Location)+@"\syscfg.ini";
			IniFile ini=new IniFile(path);
			ini.WriteString(Item, Key, strValue);
		}
		/// <summary>
		/// 获取数据库连接
		/// </summary>
		/// <returns></returns>
		public OracleConnection SDEConnection()
		{

			string connStr="";
			string uid ="";
			string pwd="";
			string dataBase="";
			OracleConnection myCnn=null;
           

			string path = System.IO.Path.GetDirectoryName(typeof(DbUtil).Assembly.Location)+@"\syscfg.ini";
			IniFile ini=new IniFile(path);
			// User and password come from the SDE section, and the data source from the Database
			// section. Each read falls back to its default when the key is absent.
			uid=ini.ReadString("SDE", "uid","sde");

            pwd = ini.ReadString("SDE", "pwd", "sde");
			dataBase=ini.ReadString("Database", "database","oracle");
			// The fixed connection string is used only when the database key is present but empty.
			// In that case the uid and pwd read above are ignored.
			if(dataBase.Length==0)
			{
				connStr="Password=YOUR_PASSWORD;User ID=SDE;Data Source =BELRELIA";
			}
			else
			{
               connStr="Password="+pwd+";User ID="+uid+";Data Source ="+dataBase;
			}

			try
			{
				myCnn = new OracleConnection(connStr);
				// OracleException from Open is caught and shown. Other exceptions, such as one for
				// a malformed connection string, propagate.
				myCnn.Open();
			}
			catch(OracleException ex)
			{
				XtraMessageBox.Show("打开sde属性库出错"+ex.ToString());

			}
			// After a failed Open this still returns the unopened connection object, not null, so
			// callers must check its State.
			return myCnn;

		}
		/// <summary>
		/// 导入EXCEL返回DATASET,后面要调用DO()函数
		/// </summary>
		/// <param name="file"></param>
		/// <returns></returns>
		public DataSet ImportExcel(string file)
		{
			FileInfo fi=new FileInfo(file);
			// A missing file returns null, which ExportInfo treats as nothing to import.
			if(!fi.Exists)
				return null;

			// Reads the workbook through the Jet OLE DB provider. HDR=YES takes the first row as
			// column names, and IMEX=1 reads mixed-type columns as text. The header names must
			// match those GetSqlString reads.
			string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+file+";Extended Properties='Excel 8.0;HDR=YES;IMEX=1'";

			OleDbConnection myCnn=new OleDbConnection(strConn);
			DataSet ds=new DataSet();				
			try
			{
				myCnn.Open();
				// Only the sheet named Sheet1 is read. It fills one table, which Do later reads as
				// Tables[0].
				string sql = "select * from [Sheet1$]";
				OleDbDataAdapter da =new OleDbDataAdapter(sql,myCnn);
				da.Fill(ds);
				return ds;
		                
							
			}
			catch (Exception ex)
			{
				// Errors are rethrown to the caller rather than shown here.
				throw ex;
			}
		}
		/// <summary>
		/// 执行入库
		/// </summary>
		/// <param name="ds"></param>
		/// <returns></returns>
		public  bool Do(DataSet ds)
		{



			if(MyConnection==null || MyConnection.State==ConnectionState.Closed)
				InitDBCon();
			// This initial command is replaced in the loop. It stays as the value of cmd only if
			// the first table has no rows.
			OracleCommand cmd=new OracleCommand();
		
			// The wait dialog shows progress. DoEvents in the loop keeps it repainting during the
			// import.
			WaitDialogForm m_wdfrm = new WaitDialogForm();
			OracleTransaction tr = null;
			try
			{
				// All rows run in this one transaction, so a failure on any row, for example a
				// parse error in row 5, rolls back rows 1 to 4 as well.
				tr = MyConnection.BeginTransaction();
				for (int i=0;i<ds.Tables[0].Rows.Count ;i++ )
				{
					m_wdfrm.Caption = "正在导出第"+Convert.ToString(i+1)+"行数据..........请等待";
					Application.DoEvents();
					cmd=new OracleCommand();
					DataRow dr = ds.Tables[0].Rows[i];
					OracleParameter[] parms = null;				
					// GetSqlString builds fresh parameter objects for every row. This is needed
					// because a parameter can belong to only one command's parameter collection.
					string cmdText =GetSqlString(dr, out parms);

					// The five-argument overload runs cmdText as a stored procedure inside tr.
					this.PrepareCommand(cmd, MyConnection, tr, cmdText, parms);
					cmd.ExecuteNonQuery();

				}

				// Commits through the last row's command, whose Transaction is tr. ExportInfo
				// guarantees at least one row, so cmd has been replaced by then.
				cmd.Transaction.Commit();
				if(m_wdfrm!=null)
				{
					m_wdfrm.Close();
					m_wdfrm.Dispose();
				}
					
				return true;

			}
			catch
			{
				// The transaction is rolled back only if it was opened. The
				// connection is then closed and reopened so later calls start from a clean state.
				// The wait dialog is closed only on this branch.
				if(tr !=null && MyConnection !=null)
				{
					tr.Rollback();
					MyConnection.Close();
					InitDBCon();
					m_wdfrm.Close();
					m_wdfrm.Dispose();
				}
				return false;
			}
			   

	
		}
		/// <summary>
		///  根据数据行，获取相应参数以及sql语句
		/// </summary>
		/// <param name="dr"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public string GetSqlString(DataRow dr,out OracleParameter[] parameters)
		{
			// The returned text is the stored procedure name. The row's data travels only in the
			// parameters.
			string strSql = "ImportOracle_p";
			
			
			// Forty-seven parameters, indexes 0 to 46, each filled below from the DataRow column
			// of the same name without its m prefix. Adding a field means adding it to this array,
			// its Direction line and its Value line at the same index.
			parameters = new OracleParameter[]{
												  new OracleParameter("mTKNAME",OracleType.VarChar,10),
												  new OracleParameter("mMPNAME", OracleType.VarChar,40),
												  new OracleParameter("mSECRET",OracleType.VarChar,10),
												  new OracleParameter("mWSCOORX",OracleType.Number,15),
												  new OracleParameter("mWSCOORY",OracleType.Number,15),
												  new OracleParameter("mWNCOORX",OracleType.Number,15),
												  new OracleParameter("mWNCOORY",OracleType.Number,15),

												  new OracleParameter("mENCOORX",OracleType.Number,15),
												  new OracleParameter("mENCOORY",OracleType.Number,15),
												  new OracleParameter("mESCOORX",OracleType.Number,15),
												  new OracleParameter("mESCOORY",OracleType.Number,15),
												  
												  new OracleParameter("mNWMAP",OracleType.VarChar,40),
												  new OracleParameter("mNMAP",OracleType.VarChar,40),
												  new OracleParameter("mNEMAP",OracleType.VarChar,40),
												  new OracleParameter("mWMAP",OracleType.VarChar,40),
												  new OracleParameter("mEMAP",OracleType.VarChar,40),
												  new OracleParameter("mSWMAP",OracleType.VarChar,40),
												  new OracleParameter("mSMAP",OracleType.VarChar,40),
												  new OracleParameter("mSEMAP",OracleType.VarChar,40),

												  new OracleParameter("mXSIZE",OracleType.Int16,8),
												  new OracleParameter("mYSIZE",OracleType.Int16,8),
												  new OracleParameter("mTUNIT",OracleType.VarChar,30),
												  new OracleParameter("mECODE",OracleType.VarChar,2),
												  new OracleParameter("mMEASUREZONE",OracleType.VarChar,2),
												  new OracleParameter("mMEASURETYPE",OracleType.VarChar,20),
												  new OracleParameter("mPIPETYPENUM",OracleType.Int16,2),
												  new OracleParameter("mPIPENAME",OracleType.VarChar,30),
												  new OracleParameter("mMEASUREAREA",OracleType.Number,15),
												  new OracleParameter("mMEASURESTARTTIME",OracleType.DateTime,30),
												  new OracleParameter("mMEASUREENDTIME",OracleType.DateTime,30),
												  new OracleParameter("mMEASUREDATE",OracleType.DateTime,30),
												  new OracleParameter("mSURDATE",OracleType.DateTime,30),
												  
												  new OracleParameter("mMETHOD",OracleType.VarChar,255),
												  new OracleParameter("mCOORD",OracleType.VarChar,40),
												  new OracleParameter("mELEV",OracleType.VarChar,40),
												  new OracleParameter("mPOSPREC",OracleType.Number,5),
												  new OracleParameter("mHEIGHTPREC",OracleType.Number,5),
												  new OracleParameter("mQUALITYEVA",OracleType.VarChar,255),
												  new OracleParameter("mQUALITYVALUATOR",OracleType.VarChar,10),
												  new OracleParameter("mMETAVERSION",OracleType.VarChar,10),
												  new OracleParameter("mSCALE",OracleType.VarChar,10),
												

												  new OracleParameter("mEXPLORER",OracleType.VarChar,30),
												  new OracleParameter("mMEASOR",OracleType.VarChar,30),
												  new OracleParameter("mSURYOR",OracleType.VarChar,30),
												  new OracleParameter("mUPDATOR",OracleType.VarChar,30),
												  new OracleParameter("mANNO",OracleType.VarChar,30),
												  new OracleParameter("mMAPPER",OracleType.VarChar,255)
											  };
			parameters[0].Direction = ParameterDirection.Input;
			parameters[1].Direction = ParameterDirection.Input;
			parameters[2].Direction = ParameterDirection.Input;
			parameters[3].Direction = ParameterDirection.Input;
			parameters[4].Direction = ParameterDirection.Input;
			parameters[5].Direction = ParameterDirection.Input;
			parameters[6].Direction = ParameterDirection.Input;

			parameters[7].Direction = ParameterDirection.Input;
			parameters[8].Direction = ParameterDirection.Input;
			parameters[9].Direction = ParameterDirection.Input;
			parameters[10].Direction = ParameterDirection.Input;
			
			parameters[11].Direction = ParameterDirection.Input;
			parameters[12].Direction = ParameterDirection.Input;
			parameters[13].Direction = ParameterDirection.Input;
			parameters[14].Direction = ParameterDirection.Input;
			parameters[15].Direction = ParameterDirection.Input;
			parameters[16].Direction = ParameterDirection.Input;
			parameters[17].Direction = ParameterDirection.Input;
			parameters[18].Direction = ParameterDirection.Input;

			parameters[19].Direction = ParameterDirection.Input;
			parameters[20].Direction = ParameterDirection.Input;
			parameters[21].Direction = ParameterDirection.Input;
			parameters[22].Direction = ParameterDirection.Input;
			parameters[23].Direction = ParameterDirection.Input;
			parameters[24].Direction = ParameterDirection.Input;
			parameters[25].Direction = ParameterDirection.Input;
			parameters[26].Direction = ParameterDirection.Input;
			parameters[27].Direction = ParameterDirection.Input;

			parameters[28].Direction = ParameterDirection.Input;
			parameters[29].Direction = ParameterDirection.Input;
			parameters[30].Direction = ParameterDirection.Input;
			parameters[31].Direction = ParameterDirection.Input;
			
			parameters[32].Direction = ParameterDirection.Input;
			parameters[33].Direction = ParameterDirection.Input;
			parameters[34].Direction = ParameterDirection.Input;
			parameters[35].Direction = ParameterDirection.Input;
			parameters[36].Direction = ParameterDirection.Input;
			parameters[37].Direction = ParameterDirection.Input;
			parameters[38].Direction = ParameterDirection.Input;
			parameters[39].Direction = ParameterDirection.Input;
			parameters[40].Direction = ParameterDirection.Input;

			parameters[41].Direction = ParameterDirection.Input;
			parameters[42].Direction = ParameterDirection.Input;
			parameters[43].Direction = ParameterDirection.Input;
			parameters[44].Direction = ParameterDirection.Input;
			parameters[45].Direction = ParameterDirection.Input;
			parameters[46].Direction = ParameterDirection.Input;
			
			// String columns pass through ToString, so a DBNull cell arrives as an empty string,
			// not NULL.
			parameters[0].Value =dr["TKNAME"].ToString();
			parameters[1].Value =dr["MPNAME"].ToString();
			parameters[2].Value =dr["SECRET"].ToString();
			// Numeric columns go through ENumber, so an empty cell becomes null, which
			// PrepareCommand turns into DBNull. A missing column throws ArgumentException, which
			// Do catches as a failed import.
			parameters[3].Value = this.ENumber(dr["WSCOORX"].ToString());
			parameters[4].Value = this.ENumber(dr["WSCOORY"].ToString());
			parameters[5].Value = this.ENumber(dr["WNCOORX"].ToString());
			parameters[6].Value = this.ENumber(dr["WNCOORY"].ToString());

			parameters[7].Value = this.ENumber(dr["ENCOORX"].ToString());
			parameters[8].Value = this.ENumber(dr["ENCOORY"].ToString());
			parameters[9].Value = this.ENumber(dr["ESCOORX"].ToString());
			parameters[10].Value = this.ENumber(dr["ESCOORY"].ToString());

			parameters[11].Value =dr["NWMAP"].ToString();
			parameters[12].Value =dr["NMAP"].ToString();
			parameters[13].Value =dr["NEMAP"].ToString();
			parameters[14].Value =dr["WMAP"].ToString();

			parameters[15].Value =dr["EMAP"].ToString();
			parameters[16].Value =dr["SWMAP"].ToString();
			parameters[17].Value =dr["SMAP"].ToString();
			parameters[18].Value =dr["SEMAP"].ToString();

		
			// EInt parses into Int16, so a cell such as 40000, which is above 32767, throws
			// OverflowException and fails the import.
			parameters[19].Value = this.EInt(dr["XSIZE"].ToString());
			parameters[20].Value = this.EInt(dr["YSIZE"].ToString());
			parameters[21].Value =dr["TUNIT"].ToString();
			parameters[22].Value =dr["ECODE"].ToString();
			parameters[23].Value =dr["MEASUREZONE"].ToString();
			parameters[24].Value =dr["MEASURETYPE"].ToString();
			parameters[25].Value = this.EInt(dr["PIPETYPENUM"].ToString());
			parameters[26].Value =dr["PIPENAME"].ToString();
			parameters[27].Value = this.ENumber(dr["MEASUREAREA"].ToString());
			// Date cells are parsed by OracleDateTime.Parse, and an empty cell becomes null.
			parameters[28].Value = this.EDate(dr["MEASURESTARTTIME"].ToString());
			parameters[29].Value = this.EDate(dr["MEASUREENDTIME"].ToString());
			parameters[30].Value = this.EDate(dr["MEASUREDATE"].ToString());
			parameters[31].Value = this.EDate(dr["SURDATE"].ToString());

			parameters[32].Value =dr["METHOD"].ToString();
			parameters[33].Value =dr["COORD"].ToString();
			parameters[34].Value =dr["ELEV"].ToString();
			parameters[35].Value = this.ENumber(dr["POSPREC"].ToString());
			parameters[36].Value = this.ENumber(dr["HEIGHTPREC"].ToString());
			parameters[37].Value =dr["QUALITYEVA"].ToString();
			parameters[38].Value =dr["QUALITYVALUATOR"].ToString();
			parameters[39].Value =dr["METAVERSION"].ToString();
			parameters[40].Value =dr["SCALE"].ToString();

			parameters[41].Value =dr["EXPLORER"].ToString();
			parameters[42].Value =dr["MEASOR"].ToString();
			parameters[43].Value =dr["SURYOR"].ToString();
			parameters[44].Value =dr["UPDATOR"].ToString();
			parameters[45].Value =dr["ANNO"].ToString();
			parameters[46].Value =dr["MAPPER"].ToString();
                       
			return strSql.ToString();
		}
		/// <summary>
		/// 组织command
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="conn"></param>
		/// <param name="trans"></param>
		/// <param name="cmdText"></param>
		/// <param name="cmdParms"></param>
		private void PrepareCommand(OracleCommand cmd, OracleConnection conn, OracleTransaction trans, string cmdText, OracleParameter[] cmdParms)
		{			

			// Fixes the command type to StoredProcedure for the import path.
			PrepareCommand(cmd, conn, trans, cmdText,CommandType.StoredProcedure, cmdParms);
		}
		private void PrepareCommand(OracleCommand cmd, OracleConnection conn, OracleTransaction trans, string cmdText, CommandType cmdType, OracleParameter[] cmdParms)
		{

			// Opens the connection if it is in any state other than Open.
			if (conn.State != ConnectionState.Open)
				conn.Open();

			cmd.Connection = conn;
			cmd.CommandText = cmdText;

			if (trans != null)
				cmd.Transaction = trans;

			cmd.CommandType = cmdType;

			if (cmdParms != null)
			{
				foreach (OracleParameter parm in cmdParms)
				{
					if(parm!=null)
					{
						// A null Value is replaced by DBNull.Value so the database receives SQL
						// NULL for empty cells.
						if (parm.Value == null)
						{
							parm.Value = DBNull.Value;
						}
						// Null entries in cmdParms are skipped, and the others are added in array
						// order.
						cmd.Parameters.Add(parm);
					}
				}
			}
		}
		/// <summary>
		/// 导入第一步，读取数据集
		/// </summary>
		/// <param name="ds"></param>
		/// <returns></returns>
		public bool ExportInfo(DataSet ds)
		{
			if(ds!=null)
			{
				// Requires at least one table, because Tables[0] throws on an empty set. A null
				// set or an empty first table returns false without touching the database.
				if(ds.Tables[0].Rows.Count>0)
				{

				   return Do(ds);
				}
			}
			return false;
		}			

		private object ENumber(string dr)
		{
			// An empty string means an empty cell and returns null. Otherwise OracleNumber.Parse
			// converts the text, and non-numeric text throws.
			if(dr.ToString()!="")
			{
				return OracleNumber.Parse(dr.ToString());

			}
			else
			{
				return null;
			}

		}
		private object EDate(string dr)
		{
			if(dr.ToString()!="")
			{
				// Same empty-to-null rule. Text that OracleDateTime.Parse cannot read throws,
				// which fails the whole import in Do.
				return OracleDateTime.Parse(dr.ToString());
			}
			else
			{
				return null;
			}

		}
		private object EInt(string dr)
		{
			if(dr.ToString()!="")
			{
				// Same empty-to-null rule. Int16.Parse accepts only whole numbers from -32768 to
				// 32767, so "3.5" throws FormatException.
				return  Int16.Parse(dr.ToString());
			}
			else
			{
				return null;
			}

		}
	}
}
