using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Model;

namespace SQLDAL.db
{
    /// <summary>
    /// 数据库访问类：连接取自客户端保存的设置（Model.PubVal：服务器、端口、数据库、用户、密码）
    /// </summary>
    public class SQLHelper
    {
        public static string ConnectionString
        {
            get
            {
                return new SqlConnectionStringBuilder
                {
                    DataSource = (string.IsNullOrEmpty(PubVal.sPubServer) ? "127.0.0.1" : PubVal.sPubServer) + "," + (string.IsNullOrEmpty(PubVal.sPubPort) ? "1433" : PubVal.sPubPort),
                    InitialCatalog = PubVal.sPubDatabase ?? "",
                    UserID = PubVal.sPubUID ?? "",
                    Password = PubVal.sPubPWD ?? ""
                }.ConnectionString;
            }
        }

        private static SqlCommand Cmd(SqlConnection conn, string text, IEnumerable<SqlParameter> parms, CommandType type = CommandType.Text)
        {
            SqlCommand cmd = new SqlCommand(text, conn) { CommandType = type };
            if (parms != null)
                foreach (SqlParameter p in parms)
                {
                    // Null entries in the array are skipped.
                    if (p == null) continue;
                    // An input parameter whose Value is null is treated as not supplied, so DBNull
                    // is set to send SQL NULL.
                    if ((p.Direction == ParameterDirection.Input || p.Direction == ParameterDirection.InputOutput) && p.Value == null)
                        p.Value = DBNull.Value;
                    cmd.Parameters.Add(p);
                }
            return cmd;
        }

        private static T Run<T>(string text, IEnumerable<SqlParameter> parms, CommandType type, Func<SqlCommand, T> work)
        {
            // Each call opens and closes its own connection.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlCommand cmd = Cmd(conn, text, parms, type))
                {
                    // Parameters are cleared even on failure so the same SqlParameter objects can
                    // join another command, since a parameter belongs to one collection at a time.
                    // Output values stay on the objects for Out to read.
                    try { return work(cmd); }
                    finally { cmd.Parameters.Clear(); }
                }
            }
        }

        private static DataSet Fill(SqlCommand cmd)
        {
            DataSet ds = new DataSet();
            new SqlDataAdapter(cmd).Fill(ds);
            return ds;
        }

        private static DataTable First(DataSet ds)
        {
            // A command with no result set gives an empty table, not null.
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }

        private static string Out(SqlParameter[] parms, bool returnValueOnly)
        {
            if (parms == null) return "";
            // Scans from the end, so the last match wins. With returnValueOnly only ReturnValue
            // counts; otherwise Output and InputOutput count too. Returns "" when nothing matches.
            for (int i = parms.Length - 1; i >= 0; i--)
            {
                ParameterDirection d = parms[i].Direction;
                if (d == ParameterDirection.ReturnValue || (!returnValueOnly && (d == ParameterDirection.Output || d == ParameterDirection.InputOutput)))
                    return Convert.ToString(parms[i].Value);
            }
            return "";
        }

        /// <summary>执行SQL语句，返回影响的记录数</summary>
        public int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
        {
            return Run(SQLString, cmdParms, CommandType.Text, c => c.ExecuteNonQuery());
        }

        /// <summary>执行SQL语句（第二个参数不使用），返回影响的记录数</summary>
        public int RunSQL(string SQLString, string content)
        {
            return ExecuteSql(SQLString);
        }

        public DataSet GetDataSet(string SQLString)
        {
            return Run(SQLString, null, CommandType.Text, Fill);
        }

        public DataSet Query(string SQLString, params SqlParameter[] cmdParms)
        {
            return Run(SQLString, cmdParms, CommandType.Text, Fill);
        }

        public DataTable GetTable(string SQLString)
        {
            return First(GetDataSet(SQLString));
        }

        public DataTable GetTable(string SQLString, List<SqlParameter> cmdParms)
        {
            return First(Run(SQLString, cmdParms, CommandType.Text, Fill));
        }

        public DataTable GetTableParms(string SQLString, SqlParameter[] cmdParms)
        {
            return First(Query(SQLString, cmdParms));
        }

        /// <summary>返回查询结果的第一行第一列，无结果时返回null</summary>
        public object GetSingle(string SQLString, params SqlParameter[] cmdParms)
        {
            return Run(SQLString, cmdParms, CommandType.Text, c =>
            {
                object obj = c.ExecuteScalar();
                // No row and a NULL value both come back as null.
                return (obj == null || obj == DBNull.Value) ? null : obj;
            });
        }

        /// <summary>执行存储过程，返回结果集</summary>
        public DataSet GetProcDataSet(string storedProcName, SqlParameter[] parameters)
        {
            return Run(storedProcName, parameters, CommandType.StoredProcedure, Fill);
        }

        /// <summary>执行带输出参数的存储过程；bReturn为真时返回最后一个输出参数（或返回值），否则返回影响的记录数</summary>
        public string OutPutProc(string storedProcName, SqlParameter[] parameters, bool bReturn)
        {
            int rows = Run(storedProcName, parameters, CommandType.StoredProcedure, c => c.ExecuteNonQuery());
            return bReturn ? Out(parameters, false) : rows.ToString();
        }

        /// <summary>执行存储过程，BackResult取最后一个输出参数；bReturn为真且有返回值参数时返回该值，否则返回影响的记录数</summary>
        public int OutPutProcByExecuteNonQuery(string storedProcName, SqlParameter[] parameters, ref string BackResult, bool bReturn)
        {
            int rows = Run(storedProcName, parameters, CommandType.StoredProcedure, c => c.ExecuteNonQuery());
            BackResult = Out(parameters, false);
            int rv;
            // The return value is used only when bReturn is set and it parses as an int. Otherwise
            // the row count is returned, which is -1 when the procedure sets NOCOUNT ON.
            return bReturn && int.TryParse(Out(parameters, true), out rv) ? rv : rows;
        }

        /// <summary>执行耗时较长的存储过程（不限超时），返回其返回值</summary>
        public int OutPutProcMaxTime(string storedProcName, SqlParameter[] parameters, bool bTran)
        {
            // CommandTimeout 0 means no time limit.
            int rows = Run(storedProcName, parameters, CommandType.StoredProcedure, c => { c.CommandTimeout = 0; return c.ExecuteNonQuery(); });
            int rv;
            return int.TryParse(Out(parameters, true), out rv) ? rv : rows;
        }

        /// <summary>执行存储过程，返回其返回值</summary>
        public string RetrunProc(string storedProcName, SqlParameter[] parameters)
        {
            Run(storedProcName, parameters, CommandType.StoredProcedure, c => c.ExecuteNonQuery());
            return Out(parameters, true);
        }

        /// <summary>执行存储过程，返回影响的记录数</summary>
        public int RunProc(string storedProcName, params SqlParameter[] parameters)
        {
            return Run(storedProcName, parameters, CommandType.StoredProcedure, c => c.ExecuteNonQuery());
        }

        private static bool Tran(IEnumerable<KeyValuePair<string, SqlParameter[]>> list)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tx = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (var kv in list)
                        {
                            // Blank statements are skipped.
                            if (string.IsNullOrWhiteSpace(kv.Key)) continue;
                            using (SqlCommand cmd = Cmd(conn, kv.Key, kv.Value))
                            {
                                cmd.Transaction = tx;
                                cmd.ExecuteNonQuery();
                                // Cleared so the parameter objects can be reused by another
                                // command.
                                cmd.Parameters.Clear();
                            }
                        }
                        tx.Commit();
                        return true;
                    }
                    catch
                    {
                        // Any failure rolls back every statement and returns false. The exception
                        // is not rethrown.
                        tx.Rollback();
                        return false;
                    }
                }
            }
        }

        /// <summary>在一个事务中执行多条SQL（键：SQL语句，值：SqlParameter[]）</summary>
        public bool ExecuteSqlTran(SortedList SQLStringList)
        {
            var list = new List<KeyValuePair<string, SqlParameter[]>>();
            // SortedList orders by key, so statements run in the sorted order of their SQL text,
            // not the order they were added. The same SQL text cannot appear twice.
            foreach (DictionaryEntry e in SQLStringList)
                list.Add(new KeyValuePair<string, SqlParameter[]>((string)e.Key, e.Value as SqlParameter[]));
            return Tran(list);
        }

        public bool ExecuteSqlTran(List<string> SQLStringList)
        {
            // With no parameters, statements run as literal SQL in list order.
            return Tran(SQLStringList.ConvertAll(s => new KeyValuePair<string, SqlParameter[]>(s, null)));
        }

        public bool ExecuteMultiSqlWithTrans(ArrayList SQLStringList)
        {
            var list = new List<KeyValuePair<string, SqlParameter[]>>();
            foreach (object s in SQLStringList)
                list.Add(new KeyValuePair<string, SqlParameter[]>(Convert.ToString(s), null));
            return Tran(list);
        }
    }
}
