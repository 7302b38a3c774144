using System.Data;
using System.Data.SqlClient;

namespace NetworkIntercomApp.Utils.SqlHelper
{
    /// <summary>
    /// SQL Server 访问，连接字符串取 Program.ConnectionString
    /// </summary>
    public static class DbHelperSQL
    {
        public static DataTable GetTable(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection conn = new SqlConnection(Program.ConnectionString))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                // A SqlParameter cannot be added to a second command, so pass new instances on
                // each call.
                cmd.Parameters.AddRange(parameters);
                DataTable dt = new DataTable();
                // Fill opens and closes the connection itself.
                new SqlDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }
    }
}
