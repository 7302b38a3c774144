using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ParkingSqlHelper
{
    /// <summary>
    /// SQL Server 访问类，连接参数取自 Parkpubvarable 的数据库设置
    /// </summary>
    public static class DbHelper
    {
        public static string ConnectionString
        {
            get
            {
                // Built on every read, so changed Parkpubvarable settings apply to the next
                // connection. A null password becomes empty because the builder rejects null.
                // ConnectTimeout is in seconds.
                return new SqlConnectionStringBuilder
                {
                    DataSource = Parkpubvarable.sPubServer,
                    InitialCatalog = Parkpubvarable.sPubDatabase,
                    UserID = Parkpubvarable.sPubUID,
                    Password = Parkpubvarable.sPubPWD ?? "",
                    ConnectTimeout = 15
                }.ConnectionString;
            }
        }

        private static SqlCommand Command(SqlConnection conn, CommandType cmdType, string cmdText, IEnumerable<SqlParameter> parms)
        {
            SqlCommand cmd = new SqlCommand(cmdText, conn) { CommandType = cmdType };
            if (parms != null)
            {
                foreach (SqlParameter p in parms)
                {
                    // A parameter whose Value is null is not sent at all, while DBNull sends SQL
                    // NULL. Output parameters keep null. This changes the caller's own parameter
                    // objects.
                    if (p.Value == null && p.Direction != ParameterDirection.Output) p.Value = DBNull.Value;
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }

        private static T Run<T>(CommandType cmdType, string cmdText, IEnumerable<SqlParameter> parms, Func<SqlCommand, T> work)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                SqlCommand cmd = Command(conn, cmdType, cmdText, parms);
                // Clearing detaches the parameters so the caller can add them to another command,
                // since a SqlParameter may belong to only one collection at a time.
                try { return work(cmd); }
                finally { cmd.Parameters.Clear(); }
            }
        }

        public static int ExecuteNonQuery(string cmdText)
        {
            return ExecuteNonQuery(CommandType.Text, cmdText);
        }

        public static int ExecuteNonQuery(CommandType cmdType, string cmdText, params SqlParameter[] parms)
        {
            return Run(cmdType, cmdText, parms, c => c.ExecuteNonQuery());
        }

        public static int ExecuteNonQuery(CommandType cmdType, string cmdText, SqlParameter[] parms, SqlTransaction trans)
        {
            // Without a transaction the call opens its own connection and runs outside any
            // transaction.
            if (trans == null) return ExecuteNonQuery(cmdType, cmdText, parms);
            // Uses the caller's open connection and leaves it open. Commit or rollback stays with
            // the caller.
            SqlCommand cmd = Command(trans.Connection, cmdType, cmdText, parms);
            cmd.Transaction = trans;
            try { return cmd.ExecuteNonQuery(); }
            finally { cmd.Parameters.Clear(); }
        }

        public static object ExecuteScalar(CommandType cmdType, string cmdText, params SqlParameter[] parms)
        {
            return Run(cmdType, cmdText, parms, c => c.ExecuteScalar());
        }

        public static DataSet ExecuteDataset(CommandType cmdType, string cmdText, params SqlParameter[] parms)
        {
            return Run(cmdType, cmdText, parms, c =>
            {
                DataSet ds = new DataSet();
                new SqlDataAdapter(c).Fill(ds);
                return ds;
            });
        }

        public static DataTable GetTable(string sql, IEnumerable<SqlParameter> parms = null)
        {
            DataSet ds = Run(CommandType.Text, sql, parms, c =>
            {
                DataSet d = new DataSet();
                new SqlDataAdapter(c).Fill(d);
                return d;
            });
            // Never null: when there is no result set, an empty DataTable comes back.
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }

        /// <summary>
        /// 执行带输出参数的存储过程，输出值写回参数；返回第一个输出参数的值
        /// </summary>
        public static string OutPutProc(string procName, params SqlParameter[] parms)
        {
            return Run(CommandType.StoredProcedure, procName, parms, c =>
            {
                c.ExecuteNonQuery();
                // Returns the first parameter in array order that is not Input, including
                // InputOutput and ReturnValue. Returns an empty string when all parameters are
                // Input.
                foreach (SqlParameter p in parms)
                    if (p.Direction != ParameterDirection.Input) return Convert.ToString(p.Value);
                return "";
            });
        }

        public static DataSet GetProcDataSet(string procName, params SqlParameter[] parms)
        {
            return ExecuteDataset(CommandType.StoredProcedure, procName, parms);
        }
    }
}
