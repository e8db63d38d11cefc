/*
 * Holds one right's fields and inserts them as a new SECURITY_RIGHT row in a single Oracle
 * transaction. It reads the highest RIGHT_ID, adds one, and inserts the row with the object's
 * values. Only after the commit does it store the new id in RightID.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using ZenroZo.Utility;

namespace ZenroZo.Security
{
    /// <summary>
    /// A row of SECURITY_RIGHT (RIGHT_ID, RIGHT_NAME, RIGHT_DESCRIPTION, LINKOBJECT, RIGHT_TYPE,
    /// ENABLE_FLAG, DATABASEID), as 012 ManageModul reads it.
    /// </summary>
    public class Right
    {
        public int RightID;
        public string RightName { get; set; }
        public string RightDesc;
        public string LinkObject;
        public int RightType;
        public int RightEnableFlag;
        public string DataBaseId;

        /// <summary>
        /// Adds this right to SECURITY_RIGHT under the next free RIGHT_ID and keeps that id in
        /// RightID (012 AddRegionRight stores region points under it).
        /// </summary>
        public bool CreateRight()
        {
            // BeginTransaction needs an open connection; it sits outside the try, so a failure
            // there throws instead of returning false.
            OracleConnection con = DbUtil.GetInstance.Connection;
            OracleTransaction tran = con.BeginTransaction();
            try
            {
                // coalesce makes an empty table start at 1; with a highest RIGHT_ID of 17, the new
                // row gets 18.
                OracleCommand cmd = new OracleCommand("select coalesce(max(RIGHT_ID),0)+1 from SECURITY_RIGHT", con);
                cmd.Transaction = tran;
                int id = Convert.ToInt32(cmd.ExecuteScalar());
                cmd = new OracleCommand("insert into SECURITY_RIGHT (RIGHT_ID,RIGHT_NAME,RIGHT_DESCRIPTION,LINKOBJECT,RIGHT_TYPE,ENABLE_FLAG,DATABASEID)"
                    + " values (:id,:name,:descr,:link,:type,:flag,:dbid)", con);
                cmd.Transaction = tran;
                cmd.Parameters.Add(new OracleParameter("id", id));
                // Null strings are sent as DBNull, so the column gets NULL.
                cmd.Parameters.Add(new OracleParameter("name", (object)RightName ?? DBNull.Value));
                cmd.Parameters.Add(new OracleParameter("descr", (object)RightDesc ?? DBNull.Value));
                cmd.Parameters.Add(new OracleParameter("link", (object)LinkObject ?? DBNull.Value));
                cmd.Parameters.Add(new OracleParameter("type", RightType));
                cmd.Parameters.Add(new OracleParameter("flag", RightEnableFlag));
                cmd.Parameters.Add(new OracleParameter("dbid", (object)DataBaseId ?? DBNull.Value));
                cmd.ExecuteNonQuery();
                tran.Commit();
                RightID = id;
                return true;
            }
            catch
            {
                // Any failure of the query, insert or commit rolls back and returns false, leaving
                // RightID unchanged.
                tran.Rollback();
                return false;
            }
        }
    }
}
