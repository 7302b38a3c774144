/*
 * Saves, lists, loads and deletes named report filter schemes kept in eight tables that share one
 * column layout: SchName, FieldName, Operators, Selectvalues, startime and endtime. A scheme is
 * the set of rows that carry the same SchName, one row per condition, and each row also carries
 * the scheme's start and end time strings. Each table has a name list, an existence check, a
 * loader, a delete and a save method. The save method calls the existence check first, then either
 * deletes the old rows and inserts the new ones, or inserts straight away, so saving an existing
 * name replaces the scheme rather than adding to it. Every statement runs through the one
 * SQLHelper held in dbsql, and the scheme name is always passed as a parameter.
 */
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using SQLDAL.db;

namespace SQLDAL
{
/// <summary>
/// The only state is dbsql, so each call stands on its own. Within each table's group, the Insert
/// method depends on that table's existence check and delete method.
/// </summary>
public class ReportSchemeDAL
{
    /// <summary>
    /// Created with the object and shared by every method. GetTable runs the unparameterised name
    /// lists, Query runs the parameterised selects, and ExecuteSql runs the deletes and inserts.
    /// </summary>
    private SQLDAL.db.SQLHelper dbsql = new SQLDAL.db.SQLHelper();
    #region 收费统计方案
    /// <summary>
    /// 获取收费统计方案方案名
    /// </summary>
    /// <returns></returns>
    public DataTable CarChargeSelectSchemeName()
    {
        StringBuilder sb = new StringBuilder();
        // distinct collapses the one-row-per-condition layout into one row per scheme: a scheme
        // saved with three conditions gives a single row here.
        sb.Append("select  distinct(SchName) as SchName  from  CarChargeScheme ");
        DataTable dt = dbsql.GetTable(sb.ToString());
        // An empty table is turned into null, so callers must test for null rather than for zero
        // rows.
        if (dt.Rows.Count > 0)
        {
            return dt;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 查询收费统计方案名重复
    /// </summary>
    /// <returns></returns>
    public bool CarChargeSelectSchemeName(string ScheName)
    {
        // Overload of the parameterless method, but this one returns bool: true when at least one
        // row already carries this SchName. CarChargeInsertSchem uses it to choose between
        // replacing and plain inserting.
        int Count;
        StringBuilder sb = new StringBuilder();
        sb.Append("select SchName from CarChargeScheme where SchName=@SchName");
        // The name goes in as a VarChar parameter of size 50 instead of being joined into the SQL
        // text.
        SqlParameter[] param ={ 
                     new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        // Only the first table of the returned DataSet is read, and every matching row is counted.
        // A scheme stored as 4 rows gives Count 4, which still means only "exists".
        Count = dbsql.Query(sb.ToString(), param).Tables[0].Rows.Count;

        // Zero rows means the name is free. Any count of 1 or more means it is taken.
        if (Count < 1)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// 获取收费统计方案
    /// </summary>
    /// <param name="ScheName">方案名称</param>
    /// <returns></returns>
    public DataTable CarChargeSelectSchemeInfo(string ScheName)
    {
        StringBuilder sb = new StringBuilder();
        // Loads every column of every stored condition row of one scheme, in whatever order the
        // database returns them.
        sb.Append("select * from  CarChargeScheme  where SchName = @SchName");
        SqlParameter[] param ={ 
                     new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        DataTable dt = dbsql.Query(sb.ToString(), param).Tables[0];
        // No matching rows gives null, not an empty table.
        if (dt.Rows.Count > 0)
        {
            return dt;
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// 删除已有收费统计方案
    /// </summary>
    /// <param name="ScheName">方案名称</param>
    /// <returns></returns>
    public bool CarChargeDeleteScheme(string ScheName)
    {
        int rows;
        StringBuilder sb = new StringBuilder();
        // Removes all rows of the scheme in one statement, however many conditions it had.
        sb.Append("Delete  CarChargeScheme  where SchName =@SchName ");
        SqlParameter[] param ={
							new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        rows = dbsql.ExecuteSql(sb.ToString(), param);
        // True only when at least one row was removed, so deleting a name that is not stored
        // returns false. CarChargeInsertSchem reads this value to decide whether to go on to the
        // insert.
        if (rows > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// 添加新的收费统计方案
    /// </summary>
    /// <param name="dt">新方案信息</param>
    /// <param name="stattime">统计时间</param>
    /// <param name="schemename">方案名称</param>
    /// <returns></returns>
    public bool CarChargeInsertSchem(DataTable dt, string stattime, string endtime, string schemename)
    {
        // Replace-or-create: an existing name is deleted and then re-inserted from dt, so old
        // conditions never mix with new ones; a new name is inserted directly. The first three
        // columns of dt must hold field name, operator and value, in that order.
        if (CarChargeSelectSchemeName(schemename))
        {
            // If the delete reports no row removed, no insert is tried and false is returned.
            if (CarChargeDeleteScheme(schemename))
            {
                // rows keeps only the count of the most recent insert. Starting at 0 makes an
                // empty dt end in false.
                int rows = 0;
                StringBuilder sb = new StringBuilder();
                // One insert statement is reused for every row of dt; only the parameter values
                // change between runs.
                sb.Append("insert into CarChargeScheme(SchName,FieldName,Operators ,Selectvalues,startime,endtime) values(@SchName,@FieldName,@Operators,@Selectvalues ,@startime,@endtime )");
                // Six parameters, matched to the placeholders by name, each declared VarChar of
                // size 50, including the two time strings.
                SqlParameter[] param ={
                                      new SqlParameter("@SchName",SqlDbType.VarChar,50),
                                      new SqlParameter("@FieldName",SqlDbType.VarChar,50),
                                      new SqlParameter("@Operators",SqlDbType.VarChar,50),
                                      new SqlParameter("@Selectvalues",SqlDbType.VarChar,50),
                                      new SqlParameter("@startime",SqlDbType.VarChar,50),
                                      new SqlParameter("@endtime",SqlDbType.VarChar,50)};
                // Rows are inserted one statement at a time, in dt's row order.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Every inserted row gets the same scheme name. This is what groups the rows
                    // into one scheme for the name list and the loader.
                    param[0].Value = schemename;
                    //为每一条方案加上相同的时间
                    string Field = dt.Rows[i][0].ToString();
                    string Operators = dt.Rows[i][1].ToString();
                    string value = dt.Rows[i][2].ToString();
                    // Columns 0 and 1 go through ToString, so a DBNull there becomes an empty
                    // string. Column 2 is passed as the raw cell object.
                    param[1].Value = dt.Rows[i][0].ToString();
                    param[2].Value = dt.Rows[i][1].ToString();
                    param[3].Value = dt.Rows[i][2];
                    // The same start and end strings are written on every row of the scheme.
                    param[4].Value = stattime;
                    param[5].Value = endtime;
                    // All six values were set just above, so nothing from the previous row is left
                    // in the parameters when this runs.
                    rows = dbsql.ExecuteSql(sb.ToString(), param);
                    // Only a negative count ends the loop early. A count of 0 lets it carry on to
                    // the next row.
                    if (rows < 0)
                    {
                        break;
                    }
                }
                // The result comes from the last statement run. For three rows with counts 1, 1, 1
                // it is true. A loop stopped by a negative count gives false, and so does a dt
                // with no rows.
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            // Name not yet stored: the same insert loop as above runs with no delete before it.
            int rows = 0;
            StringBuilder sb = new StringBuilder();
            sb.Append("insert into CarChargeScheme(SchName,FieldName,Operators ,Selectvalues,startime,endtime) values(@SchName,@FieldName,@Operators,@Selectvalues ,@startime,@endtime )");
            // Same six VarChar(50) parameters as the replace branch, built again for this branch.
            SqlParameter[] param ={
                                      new SqlParameter("@SchName",SqlDbType.VarChar,50),
                                      new SqlParameter("@FieldName",SqlDbType.VarChar,50),
                                      new SqlParameter("@Operators",SqlDbType.VarChar,50),
                                      new SqlParameter("@Selectvalues",SqlDbType.VarChar,50),
                                      new SqlParameter("@startime",SqlDbType.VarChar,50),
                                      new SqlParameter("@endtime",SqlDbType.VarChar,50)};
            // One insert per row of dt; param[0] receives the scheme name on every pass.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                param[0].Value = schemename;
                // Field name and operator are sent as strings; the value in column 2 is sent as
                // the cell object itself.
                param[1].Value = dt.Rows[i][0].ToString();
                param[2].Value = dt.Rows[i][1].ToString();
                param[3].Value = dt.Rows[i][2];
                param[4].Value = stattime;
                param[5].Value = endtime;

                // Runs the insert for the current row; rows is overwritten each time, so earlier
                // counts are not kept.
                rows = dbsql.ExecuteSql(sb.ToString(), param);
                // A negative count stops further inserts. Rows already inserted by then stay in
                // the table.
                if (rows < 0)
                {
                    break;
                }
            }
            // As in the replace branch, only the last count decides: for example counts 1 then 1
            // give true, and an empty dt gives false.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
    #endregion
    #region 入场统计方案
    /// <summary>
    /// 获取入场统计方案方案名
    /// </summary>
    /// <returns></returns>
    public DataTable InParkSelectSchemeName()
    {
        StringBuilder sb = new StringBuilder();
        // Names of stored entry schemes, one row per name thanks to distinct.
        sb.Append("select  distinct(SchName) as SchName  from  InParkScheme ");
        DataTable dt = dbsql.GetTable(sb.ToString());
        // No names stored gives null instead of an empty table.
        if (dt.Rows.Count > 0)
        {
            return dt;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 获取入场统计方案
    /// </summary>
    /// <param name="ScheName">方案名称</param>
    /// <returns></returns>
    public DataTable InParkSelectSchemeInfo(string ScheName)
    {
        StringBuilder sb = new StringBuilder();
        // All condition rows of one entry scheme, selected by the parameterised name.
        sb.Append("select *  from  InParkScheme  where SchName = @SchName");
        SqlParameter[] param ={ 
                     new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        // Reads the first table of the DataSet. An empty result becomes null below.
        DataTable dt = dbsql.Query(sb.ToString(), param).Tables[0];
        if (dt.Rows.Count > 0)
        {
            return dt;
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// 删除已有入场统计方案
    /// </summary>
    /// <param name="ScheName">方案名称</param>
    /// <returns></returns>
    public bool InParkDeleteScheme(string ScheName)
    {
        int rows;
        StringBuilder sb = new StringBuilder();
        // Removes every row of the entry scheme with this name.
        sb.Append("Delete  InParkScheme  where SchName =@SchName ");
        SqlParameter[] param ={
							new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        rows = dbsql.ExecuteSql(sb.ToString(), param);
        // False when nothing matched the name. InParkInsertSchem then skips its insert.
        if (rows > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// 查询入场统计方案名重复
    /// </summary>
    /// <returns></returns>
    public bool InParkSelectSchemeName(string ScheName)
    {
        // Existence check used by InParkInsertSchem; it shares its name with the parameterless
        // name list but takes the scheme name and returns bool.
        int Count;
        StringBuilder sb = new StringBuilder();
        sb.Append("select   SchName   from InParkScheme where SchName=@SchName");
        SqlParameter[] param ={ 
                     new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        // Any number of matching rows counts as existing; for example 2 rows gives true.
        Count = dbsql.Query(sb.ToString(), param).Tables[0].Rows.Count;

        if (Count < 1)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    /// <summary>
    /// 新建新的入场统计方案
    /// </summary>
    /// <param name="dt">新方案信息</param>
    /// <param name="stattime">统计时间</param>
    /// <param name="schemename">方案名称</param>
    /// <returns></returns>
    public bool InParkInsertSchem(DataTable dt, string stattime, string endtime, string schemename)
    {
        // Same replace-or-create flow as the charge scheme save, applied to InParkScheme: an
        // existing name is deleted before the new rows go in.
        if (InParkSelectSchemeName(schemename))
        {
            // A failed or empty delete returns false and leaves the insert undone.
            if (InParkDeleteScheme(schemename))
            {
                int rows = 0;
                StringBuilder sb = new StringBuilder();
                sb.Append("insert into InParkScheme(SchName,FieldName,Operators ,Selectvalues,startime,endtime) values(@SchName,@FieldName,@Operators,@Selectvalues ,@startime,@endtime )");
                SqlParameter[] param ={
                                      new SqlParameter("@SchName",SqlDbType.VarChar,50),
                                      new SqlParameter("@FieldName",SqlDbType.VarChar,50),
                                      new SqlParameter("@Operators",SqlDbType.VarChar,50),
                                      new SqlParameter("@Selectvalues",SqlDbType.VarChar,50),
                                      new SqlParameter("@startime",SqlDbType.VarChar,50),
                                      new SqlParameter("@endtime",SqlDbType.VarChar,50)};
                // Each row of dt becomes one InParkScheme row under schemename, carrying the
                // shared start and end strings.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    param[0].Value = schemename;
                    //为每一条方案加上相同的时间
                    string Field = dt.Rows[i][0].ToString();
                    string Operators = dt.Rows[i][1].ToString();
                    string value = dt.Rows[i][2].ToString();
                    // Column 0 and column 1 are stringified, and column 2 is passed unchanged.
                    param[1].Value = dt.Rows[i][0].ToString();
                    param[2].Value = dt.Rows[i][1].ToString();
                    param[3].Value = dt.Rows[i][2];
                    param[4].Value = stattime;
                    param[5].Value = endtime;
                    // rows is replaced by each insert's count, so only the final insert's count
                    // survives the loop.
                    rows = dbsql.ExecuteSql(sb.ToString(), param);
                    if (rows < 0)
                    {
                        break;
                    }
                }
                // An empty dt leaves rows at 0 and gives false.
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            // New entry scheme name: the insert loop runs without a delete.
            int rows = 0;
            StringBuilder sb = new StringBuilder();
            sb.Append("insert into InParkScheme(SchName,FieldName,Operators ,Selectvalues,startime,endtime) values(@SchName,@FieldName,@Operators,@Selectvalues ,@startime,@endtime )");
            SqlParameter[] param ={
                                      new SqlParameter("@SchName",SqlDbType.VarChar,50),
                                      new SqlParameter("@FieldName",SqlDbType.VarChar,50),
                                      new SqlParameter("@Operators",SqlDbType.VarChar,50),
                                      new SqlParameter("@Selectvalues",SqlDbType.VarChar,50),
                                      new SqlParameter("@startime",SqlDbType.VarChar,50),
                                      new SqlParameter("@endtime",SqlDbType.VarChar,50)};
            // Rows are written in dt order; a negative count from any insert stops the loop.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                param[0].Value = schemename;
                param[1].Value = dt.Rows[i][0].ToString();
                param[2].Value = dt.Rows[i][1].ToString();
                param[3].Value = dt.Rows[i][2];
                param[4].Value = stattime;
                param[5].Value = endtime;
                rows = dbsql.ExecuteSql(sb.ToString(), param);
                if (rows < 0)
                {
                    break;
                }
            }
            // Result is taken from the last insert run, as in the other branch.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
    #endregion
    #region 错失统计方案
    /// <summary>
    /// 获取错失统计方案方案名
    /// </summary>
    /// <returns></returns>
    public DataTable SelectLossSelectSchemeName()
    {
        StringBuilder sb = new StringBuilder();
        // Names of stored loss schemes from SelectLossScheme, one row per name.
        sb.Append("select  distinct(SchName) as SchName  from  SelectLossScheme ");
        DataTable dt = dbsql.GetTable(sb.ToString());
        // Callers get null, not an empty table, when no scheme is stored.
        if (dt.Rows.Count > 0)
        {
            return dt;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 获取错失统计方案
    /// </summary>
    /// <param name="ScheName">方案名称</param>
    /// <returns></returns>
    public DataTable SelectLossSelectSchemeInfo(string ScheName)
    {
        StringBuilder sb = new StringBuilder();
        // All condition rows of the named SelectLossScheme scheme.
        sb.Append("select *  from  SelectLossScheme  where SchName = @SchName");
        SqlParameter[] param ={ 
                     new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        DataTable dt = dbsql.Query(sb.ToString(), param).Tables[0];
        // No matching rows gives null.
        if (dt.Rows.Count > 0)
        {
            return dt;
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// 删除已有错失统计方案
    /// </summary>
    /// <param name="ScheName">方案名称</param>
    /// <returns></returns>
    public bool SelectLossDeleteScheme(string ScheName)
    {
        int rows;
        StringBuilder sb = new StringBuilder();
        // Deletes every SelectLossScheme row with this name in one statement.
        sb.Append("Delete  SelectLossScheme  where SchName =@SchName ");
        SqlParameter[] param ={
							new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        rows = dbsql.ExecuteSql(sb.ToString(), param);
        // True only if at least one row went; this gates the insert in SelectLossInsertSchem.
        if (rows > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// 查询错失统计方案名重复
    /// </summary>
    /// <returns></returns>
    public bool SelectLossSelectSchemeName(string ScheName)
    {
        int Count;
        StringBuilder sb = new StringBuilder();
        // Bool overload: checks whether the name is taken in SelectLossScheme.
        sb.Append("select   SchName   from SelectLossScheme where SchName=@SchName");
        SqlParameter[] param ={ 
                     new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        // Counts all matching rows; a count above 0 means the name exists.
        Count = dbsql.Query(sb.ToString(), param).Tables[0].Rows.Count;

        if (Count < 1)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    /// <summary>
    /// 添加新的错失统计方案
    /// </summary>
    /// <param name="dt">新方案信息</param>
    /// <param name="stattime">统计时间</param>
    /// <param name="schemename">方案名称</param>
    /// <returns></returns>
    public bool SelectLossInsertSchem(DataTable dt, string stattime, string endtime, string schemename)
    {
        // Replace-or-create for SelectLossScheme, in the same order as the other save methods:
        // existence check, delete, then insert.
        if (SelectLossSelectSchemeName(schemename))
        {
            // If the delete removes nothing, the method stops with false.
            if (SelectLossDeleteScheme(schemename))
            {
                int rows = 0;
                StringBuilder sb = new StringBuilder();
                sb.Append("insert into SelectLossScheme(SchName,FieldName,Operators ,Selectvalues,startime,endtime) values(@SchName,@FieldName,@Operators,@Selectvalues ,@startime,@endtime )");
                SqlParameter[] param ={
                                      new SqlParameter("@SchName",SqlDbType.VarChar,50),
                                      new SqlParameter("@FieldName",SqlDbType.VarChar,50),
                                      new SqlParameter("@Operators",SqlDbType.VarChar,50),
                                      new SqlParameter("@Selectvalues",SqlDbType.VarChar,50),
                                      new SqlParameter("@startime",SqlDbType.VarChar,50),
                                      new SqlParameter("@endtime",SqlDbType.VarChar,50)};
                // One insert per row of dt, all under the same scheme name and time strings.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    param[0].Value = schemename;
                    //为每一条方案加上相同的时间
                    string Field = dt.Rows[i][0].ToString();
                    string Operators = dt.Rows[i][1].ToString();
                    string value = dt.Rows[i][2].ToString();
                    // The first two cells become strings, so a DBNull there is saved as an empty
                    // string; the third cell keeps its own type.
                    param[1].Value = dt.Rows[i][0].ToString();
                    param[2].Value = dt.Rows[i][1].ToString();
                    param[3].Value = dt.Rows[i][2];
                    param[4].Value = stattime;
                    param[5].Value = endtime;

                    // The count from this insert replaces the previous one in rows.
                    rows = dbsql.ExecuteSql(sb.ToString(), param);
                    // Only a negative count breaks out; 0 does not.
                    if (rows < 0)
                    {
                        break;
                    }
                }
                // The return depends on the last insert alone: with counts 1 and 1 for two rows it
                // is true.
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            // New loss scheme name: straight insert loop with no delete.
            int rows = 0;
            StringBuilder sb = new StringBuilder();
            sb.Append("insert into SelectLossScheme(SchName,FieldName,Operators ,Selectvalues,startime,endtime) values(@SchName,@FieldName,@Operators,@Selectvalues ,@startime,@endtime )");
            SqlParameter[] param ={
                                      new SqlParameter("@SchName",SqlDbType.VarChar,50),
                                      new SqlParameter("@FieldName",SqlDbType.VarChar,50),
                                      new SqlParameter("@Operators",SqlDbType.VarChar,50),
                                      new SqlParameter("@Selectvalues",SqlDbType.VarChar,50),
                                      new SqlParameter("@startime",SqlDbType.VarChar,50),
                                      new SqlParameter("@endtime",SqlDbType.VarChar,50)};
            // Parameters are refilled in full for each row before ExecuteSql runs.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                param[0].Value = schemename;
                param[1].Value = dt.Rows[i][0].ToString();
                param[2].Value = dt.Rows[i][1].ToString();
                param[3].Value = dt.Rows[i][2];
                param[4].Value = stattime;
                param[5].Value = endtime;
                rows = dbsql.ExecuteSql(sb.ToString(), param);
                if (rows < 0)
                {
                    break;
                }
            }
            // An empty dt, or a loop stopped by a negative count, gives false.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
    #endregion
    #region 流程统计方案
    /// <summary>
    /// 获取流程统计方案方案名
    /// </summary>
    /// <returns></returns>
    public DataTable PostPoneSelectSchemeName()
    {
        StringBuilder sb = new StringBuilder();
        // Names of stored flow schemes from PostPoneScheme, de-duplicated by distinct.
        sb.Append("select  distinct(SchName) as SchName  from  PostPoneScheme ");
        DataTable dt = dbsql.GetTable(sb.ToString());
        // An empty result becomes null.
        if (dt.Rows.Count > 0)
        {
            return dt;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 获取流程统计方案
    /// </summary>
    /// <param name="ScheName">方案名称</param>
    /// <returns></returns>
    public DataTable PostPoneSelectSchemeInfo(string ScheName)
    {
        StringBuilder sb = new StringBuilder();
        // Every stored condition row of one PostPoneScheme scheme.
        sb.Append("select *  from  PostPoneScheme  where SchName = @SchName");
        SqlParameter[] param ={ 
                     new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        DataTable dt = dbsql.Query(sb.ToString(), param).Tables[0];
        // Null when the name matches nothing.
        if (dt.Rows.Count > 0)
        {
            return dt;
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// 删除已有流程统计方案
    /// </summary>
    /// <param name="ScheName">方案名称</param>
    /// <returns></returns>
    public bool PostPoneDeleteScheme(string ScheName)
    {
        int rows;
        StringBuilder sb = new StringBuilder();
        // Removes all rows of the named PostPoneScheme scheme.
        sb.Append("Delete  PostPoneScheme  where SchName =@SchName ");
        SqlParameter[] param ={
							new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        rows = dbsql.ExecuteSql(sb.ToString(), param);
        // False when no row matched; PostPoneInsertSchem then inserts nothing.
        if (rows > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// 查询流程统计方案名重复
    /// </summary>
    /// <returns></returns>
    public bool PostPoneSelectSchemeName(string ScheName)
    {
        int Count;
        StringBuilder sb = new StringBuilder();
        // Bool overload used as the existence check before saving to PostPoneScheme.
        sb.Append("select   SchName   from PostPoneScheme where SchName=@SchName");
        SqlParameter[] param ={ 
                     new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        Count = dbsql.Query(sb.ToString(), param).Tables[0].Rows.Count;

        // Fewer than 1 matching row means the name is free.
        if (Count < 1)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    /// <summary>
    /// 新建新的流程统计方案
    /// </summary>
    /// <param name="dt">新方案信息</param>
    /// <param name="stattime">统计时间</param>
    /// <param name="schemename">方案名称</param>
    /// <returns></returns>
    public bool PostPoneInsertSchem(DataTable dt, string stattime, string endtime, string schemename)
    {
        // Save for PostPoneScheme: an existing name is deleted first so the new rows fully replace
        // the old ones.
        if (PostPoneSelectSchemeName(schemename))
        {
            // A delete that removes nothing ends the method with false.
            if (PostPoneDeleteScheme(schemename))
            {
                int rows = 0;
                StringBuilder sb = new StringBuilder();
                sb.Append("insert into PostPoneScheme(SchName,FieldName,Operators ,Selectvalues,startime,endtime) values(@SchName,@FieldName,@Operators,@Selectvalues ,@startime,@endtime )");
                SqlParameter[] param ={
                                      new SqlParameter("@SchName",SqlDbType.VarChar,50),
                                      new SqlParameter("@FieldName",SqlDbType.VarChar,50),
                                      new SqlParameter("@Operators",SqlDbType.VarChar,50),
                                      new SqlParameter("@Selectvalues",SqlDbType.VarChar,50),
                                      new SqlParameter("@startime",SqlDbType.VarChar,50),
                                      new SqlParameter("@endtime",SqlDbType.VarChar,50)};
                // Writes one row per dt row, in order, each stamped with schemename, stattime and
                // endtime.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    param[0].Value = schemename;
                    //为每一条方案加上相同的时间
                    string Field = dt.Rows[i][0].ToString();
                    string Operators = dt.Rows[i][1].ToString();
                    string value = dt.Rows[i][2].ToString();
                    // FieldName and Operators come from columns 0 and 1 as strings; Selectvalues
                    // comes from column 2 as is.
                    param[1].Value = dt.Rows[i][0].ToString();
                    param[2].Value = dt.Rows[i][1].ToString();
                    param[3].Value = dt.Rows[i][2];
                    param[4].Value = stattime;
                    param[5].Value = endtime;

                    // rows holds only this insert's count from here on.
                    rows = dbsql.ExecuteSql(sb.ToString(), param);
                    if (rows < 0)
                    {
                        break;
                    }
                }
                // With three dt rows and counts 1, 1, 1 the result is true; an empty dt gives
                // false.
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            // Name not stored yet in PostPoneScheme: insert without deleting.
            int rows = 0;
            StringBuilder sb = new StringBuilder();
            sb.Append("insert into PostPoneScheme(SchName,FieldName,Operators ,Selectvalues,startime,endtime) values(@SchName,@FieldName,@Operators,@Selectvalues ,@startime,@endtime )");
            SqlParameter[] param ={
                                      new SqlParameter("@SchName",SqlDbType.VarChar,50),
                                      new SqlParameter("@FieldName",SqlDbType.VarChar,50),
                                      new SqlParameter("@Operators",SqlDbType.VarChar,50),
                                      new SqlParameter("@Selectvalues",SqlDbType.VarChar,50),
                                      new SqlParameter("@startime",SqlDbType.VarChar,50),
                                      new SqlParameter("@endtime",SqlDbType.VarChar,50)};
            // Same per-row loop; a negative count stops it early.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                param[0].Value = schemename;
                param[1].Value = dt.Rows[i][0].ToString();
                param[2].Value = dt.Rows[i][1].ToString();
                param[3].Value = dt.Rows[i][2];
                param[4].Value = stattime;
                param[5].Value = endtime;
                rows = dbsql.ExecuteSql(sb.ToString(), param);
                if (rows < 0)
                {
                    break;
                }
            }
            // Only the last insert's count decides the result.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
    #endregion
    #region 发行统计方案
    /// <summary>
    /// 获取发行统计方案方案名
    /// </summary>
    /// <returns></returns>
    public DataTable IssueSelectSchemeName()
    {
        StringBuilder sb = new StringBuilder();
        // Names of stored issue schemes from IssueScheme, one per name.
        sb.Append("select  distinct(SchName) as SchName  from  IssueScheme ");
        DataTable dt = dbsql.GetTable(sb.ToString());
        // Null when IssueScheme holds no schemes.
        if (dt.Rows.Count > 0)
        {
            return dt;
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// 获取取消失效统计方案方案名
    /// </summary>
    /// <returns></returns>
    public DataTable CancelSelectSchemeName()
    {
        StringBuilder sb = new StringBuilder();
        // Same name listing, but for CancelScheme, the second table grouped in this region.
        sb.Append("select  distinct(SchName) as SchName  from  CancelScheme ");
        DataTable dt = dbsql.GetTable(sb.ToString());
        // Null when CancelScheme holds no schemes.
        if (dt.Rows.Count > 0)
        {
            return dt;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 获取发行统计方案
    /// </summary>
    /// <param name="ScheName">方案名称</param>
    /// <returns></returns>
    public DataTable IssueSelectSchemeInfo(string ScheName)
    {
        StringBuilder sb = new StringBuilder();
        // All condition rows of one IssueScheme scheme.
        sb.Append("select *  from  IssueScheme  where SchName = @SchName");
        SqlParameter[] param ={ 
                     new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        DataTable dt = dbsql.Query(sb.ToString(), param).Tables[0];
        // Null rather than an empty table when nothing matches.
        if (dt.Rows.Count > 0)
        {
            return dt;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 获取取消失效统计方案
    /// </summary>
    /// <param name="ScheName">方案名称</param>
    /// <returns></returns>
    public DataTable CancelSelectSchemeInfo(string ScheName)
    {
        StringBuilder sb = new StringBuilder();
        // All condition rows of one CancelScheme scheme.
        sb.Append("select *  from  CancelScheme  where SchName = @SchName");
        SqlParameter[] param ={ 
                     new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        DataTable dt = dbsql.Query(sb.ToString(), param).Tables[0];
        // No match gives null.
        if (dt.Rows.Count > 0)
        {
            return dt;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 删除已有发行统计方案
    /// </summary>
    /// <param name="ScheName">方案名称</param>
    /// <returns></returns>
    public bool IssueDeleteScheme(string ScheName)
    {
        int rows;
        StringBuilder sb = new StringBuilder();
        // Deletes every IssueScheme row with this name.
        sb.Append("Delete  IssueScheme  where SchName =@SchName ");
        SqlParameter[] param ={
							new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        rows = dbsql.ExecuteSql(sb.ToString(), param);
        // True only when rows were removed; IssueInsertSchem depends on it.
        if (rows > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 删除已有取消失效统计方案
    /// </summary>
    /// <param name="ScheName">方案名称</param>
    /// <returns></returns>
    public bool CancelDeleteScheme(string ScheName)
    {
        int rows;
        StringBuilder sb = new StringBuilder();
        // Deletes every CancelScheme row with this name.
        sb.Append("Delete  CancelScheme  where SchName =@SchName ");
        SqlParameter[] param ={
							new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        rows = dbsql.ExecuteSql(sb.ToString(), param);
        // True only when rows were removed; CancelInsertSchem depends on it.
        if (rows > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 查询发行统计方案名重复
    /// </summary>
    /// <returns></returns>
    public bool IssueSelectSchemeName(string ScheName)
    {
        int Count;
        StringBuilder sb = new StringBuilder();
        // Bool overload: existence check against IssueScheme.
        sb.Append("select   SchName   from IssueScheme where SchName=@SchName");
        SqlParameter[] param ={ 
                     new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        // Any positive row count means the name is taken.
        Count = dbsql.Query(sb.ToString(), param).Tables[0].Rows.Count;

        if (Count < 1)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// 查询取消失效统计方案名重复
    /// </summary>
    /// <returns></returns>
    public bool CancelSelectSchemeName(string ScheName)
    {
        int Count;
        StringBuilder sb = new StringBuilder();
        // Bool overload: existence check against CancelScheme.
        sb.Append("select   SchName   from CancelScheme where SchName=@SchName");
        SqlParameter[] param ={ 
                     new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        // Any positive row count means the name is taken.
        Count = dbsql.Query(sb.ToString(), param).Tables[0].Rows.Count;

        if (Count < 1)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// 添加新的发行统计方案
    /// </summary>
    /// <param name="dt">新方案信息</param>
    /// <param name="stattime">统计时间</param>
    /// <param name="schemename">方案名称</param>
    /// <returns></returns>
    public bool IssueInsertSchem(DataTable dt, string stattime, string endtime, string schemename)
    {
        // Replace-or-create for IssueScheme: an existing name goes through IssueDeleteScheme
        // before the new rows are inserted.
        if (IssueSelectSchemeName(schemename))
        {
            // If no row was deleted, nothing is inserted and false is returned.
            if (IssueDeleteScheme(schemename))
            {
                int rows = 0;
                StringBuilder sb = new StringBuilder();
                sb.Append("insert into IssueScheme(SchName,FieldName,Operators ,Selectvalues,startime,endtime) values(@SchName,@FieldName,@Operators,@Selectvalues ,@startime,@endtime )");
                SqlParameter[] param ={
                                      new SqlParameter("@SchName",SqlDbType.VarChar,50),
                                      new SqlParameter("@FieldName",SqlDbType.VarChar,50),
                                      new SqlParameter("@Operators",SqlDbType.VarChar,50),
                                      new SqlParameter("@Selectvalues",SqlDbType.VarChar,50),
                                      new SqlParameter("@startime",SqlDbType.VarChar,50),
                                      new SqlParameter("@endtime",SqlDbType.VarChar,50)};
                // One IssueScheme row per dt row, all sharing schemename and the two time strings.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    param[0].Value = schemename;
                    //为每一条方案加上相同的时间
                    string Field = dt.Rows[i][0].ToString();
                    string Operators = dt.Rows[i][1].ToString();
                    string value = dt.Rows[i][2].ToString();
                    // Columns 0 and 1 are sent as strings and column 2 as its raw value.
                    param[1].Value = dt.Rows[i][0].ToString();
                    param[2].Value = dt.Rows[i][1].ToString();
                    param[3].Value = dt.Rows[i][2];
                    param[4].Value = stattime;
                    param[5].Value = endtime;

                    // rows is overwritten by each insert.
                    rows = dbsql.ExecuteSql(sb.ToString(), param);
                    // A negative count stops the loop; earlier rows stay inserted.
                    if (rows < 0)
                    {
                        break;
                    }
                }
                // True only if the last insert run reported more than 0 rows.
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            // New IssueScheme name: insert loop without a delete.
            int rows = 0;
            StringBuilder sb = new StringBuilder();
            sb.Append("insert into IssueScheme(SchName,FieldName,Operators ,Selectvalues,startime,endtime) values(@SchName,@FieldName,@Operators,@Selectvalues ,@startime,@endtime )");
            SqlParameter[] param ={
                                      new SqlParameter("@SchName",SqlDbType.VarChar,50),
                                      new SqlParameter("@FieldName",SqlDbType.VarChar,50),
                                      new SqlParameter("@Operators",SqlDbType.VarChar,50),
                                      new SqlParameter("@Selectvalues",SqlDbType.VarChar,50),
                                      new SqlParameter("@startime",SqlDbType.VarChar,50),
                                      new SqlParameter("@endtime",SqlDbType.VarChar,50)};
            // Each pass refills all six parameters from the current row.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                param[0].Value = schemename;
                param[1].Value = dt.Rows[i][0].ToString();
                param[2].Value = dt.Rows[i][1].ToString();
                param[3].Value = dt.Rows[i][2];
                param[4].Value = stattime;
                param[5].Value = endtime;
                rows = dbsql.ExecuteSql(sb.ToString(), param);
                if (rows < 0)
                {
                    break;
                }
            }
            // An empty dt leaves rows at 0, so the result is false.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// 添加新的取消失效统计方案
    /// </summary>
    /// <param name="dt">新方案信息</param>
    /// <param name="stattime">统计时间</param>
    /// <param name="schemename">方案名称</param>
    /// <returns></returns>
    public bool CancelInsertSchem(DataTable dt, string stattime, string endtime, string schemename)
    {
        // Same replace-or-create flow, here for CancelScheme, using CancelSelectSchemeName and
        // CancelDeleteScheme.
        if (CancelSelectSchemeName(schemename))
        {
            // A delete that removes nothing returns false with no insert.
            if (CancelDeleteScheme(schemename))
            {
                int rows = 0;
                StringBuilder sb = new StringBuilder();
                sb.Append("insert into CancelScheme(SchName,FieldName,Operators ,Selectvalues,startime,endtime) values(@SchName,@FieldName,@Operators,@Selectvalues ,@startime,@endtime )");
                SqlParameter[] param ={
                                      new SqlParameter("@SchName",SqlDbType.VarChar,50),
                                      new SqlParameter("@FieldName",SqlDbType.VarChar,50),
                                      new SqlParameter("@Operators",SqlDbType.VarChar,50),
                                      new SqlParameter("@Selectvalues",SqlDbType.VarChar,50),
                                      new SqlParameter("@startime",SqlDbType.VarChar,50),
                                      new SqlParameter("@endtime",SqlDbType.VarChar,50)};
                // Each dt row becomes a CancelScheme row under schemename.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    param[0].Value = schemename;
                    //为每一条方案加上相同的时间
                    string Field = dt.Rows[i][0].ToString();
                    string Operators = dt.Rows[i][1].ToString();
                    string value = dt.Rows[i][2].ToString();
                    // The first two cells are stringified and the third is passed as is.
                    param[1].Value = dt.Rows[i][0].ToString();
                    param[2].Value = dt.Rows[i][1].ToString();
                    param[3].Value = dt.Rows[i][2];
                    param[4].Value = stattime;
                    param[5].Value = endtime;

                    // Only the latest count is kept in rows.
                    rows = dbsql.ExecuteSql(sb.ToString(), param);
                    if (rows < 0)
                    {
                        break;
                    }
                }
                // With two rows and counts 1 then 1 the result is true; a stop on a negative count
                // gives false.
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            // New CancelScheme name: plain insert loop.
            int rows = 0;
            StringBuilder sb = new StringBuilder();
            sb.Append("insert into CancelScheme(SchName,FieldName,Operators ,Selectvalues,startime,endtime) values(@SchName,@FieldName,@Operators,@Selectvalues ,@startime,@endtime )");
            SqlParameter[] param ={
                                      new SqlParameter("@SchName",SqlDbType.VarChar,50),
                                      new SqlParameter("@FieldName",SqlDbType.VarChar,50),
                                      new SqlParameter("@Operators",SqlDbType.VarChar,50),
                                      new SqlParameter("@Selectvalues",SqlDbType.VarChar,50),
                                      new SqlParameter("@startime",SqlDbType.VarChar,50),
                                      new SqlParameter("@endtime",SqlDbType.VarChar,50)};
            // Rows are inserted in dt order until done or until a negative count.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                param[0].Value = schemename;
                param[1].Value = dt.Rows[i][0].ToString();
                param[2].Value = dt.Rows[i][1].ToString();
                param[3].Value = dt.Rows[i][2];
                param[4].Value = stattime;
                param[5].Value = endtime;
                rows = dbsql.ExecuteSql(sb.ToString(), param);
                if (rows < 0)
                {
                    break;
                }
            }
            // The last insert's count decides the return value.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
    #endregion
    #region 金额统计方案
    /// <summary>
    /// 获取金额统计方案方案名
    /// </summary>
    /// <returns></returns>
    public DataTable MoneySelectSchemeName()
    {
        StringBuilder sb = new StringBuilder();
        // Names of stored amount schemes from MoneyScheme, one row per name.
        sb.Append("select  distinct(SchName) as SchName  from  MoneyScheme ");
        DataTable dt = dbsql.GetTable(sb.ToString());
        // An empty result becomes null.
        if (dt.Rows.Count > 0)
        {
            return dt;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 获取金额统计方案
    /// </summary>
    /// <param name="ScheName">方案名称</param>
    /// <returns></returns>
    public DataTable MoneySelectSchemeInfo(string ScheName)
    {
        StringBuilder sb = new StringBuilder();
        // All condition rows of one MoneyScheme scheme.
        sb.Append("select *  from  MoneyScheme  where SchName = @SchName");
        SqlParameter[] param ={ 
                     new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        DataTable dt = dbsql.Query(sb.ToString(), param).Tables[0];
        // Null when the name is not stored.
        if (dt.Rows.Count > 0)
        {
            return dt;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 删除已有金额统计方案
    /// </summary>
    /// <param name="ScheName">方案名称</param>
    /// <returns></returns>
    public bool MoneyDeleteScheme(string ScheName)
    {
        int rows;
        StringBuilder sb = new StringBuilder();
        // Removes all MoneyScheme rows of this name.
        sb.Append("Delete  MoneyScheme  where SchName =@SchName ");
        SqlParameter[] param ={
							new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        rows = dbsql.ExecuteSql(sb.ToString(), param);
        // False when nothing matched; MoneyInsertSchem then stops.
        if (rows > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 查询金额统计方案名重复
    /// </summary>
    /// <returns></returns>
    public bool MoneySelectSchemeName(string ScheName)
    {
        int Count;
        StringBuilder sb = new StringBuilder();
        // Bool overload: checks whether the name already exists in MoneyScheme.
        sb.Append("select   SchName   from MoneyScheme where SchName=@SchName");
        SqlParameter[] param ={ 
                     new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        Count = dbsql.Query(sb.ToString(), param).Tables[0].Rows.Count;

        // Zero matches means free; one or more means taken.
        if (Count < 1)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// 添加新的金额统计方案
    /// </summary>
    /// <param name="dt">新方案信息</param>
    /// <param name="stattime">统计时间</param>
    /// <param name="schemename">方案名称</param>
    /// <returns></returns>
    public bool MoneyInsertSchem(DataTable dt, string stattime, string endtime, string schemename)
    {
        // Replace-or-create for MoneyScheme: an existing name is deleted, then the rows from dt
        // are inserted.
        if (MoneySelectSchemeName(schemename))
        {
            // A delete reporting 0 rows makes the method return false without inserting.
            if (MoneyDeleteScheme(schemename))
            {
                int rows = 0;
                StringBuilder sb = new StringBuilder();
                sb.Append("insert into MoneyScheme(SchName,FieldName,Operators ,Selectvalues,startime,endtime) values(@SchName,@FieldName,@Operators,@Selectvalues ,@startime,@endtime )");
                SqlParameter[] param ={
                                      new SqlParameter("@SchName",SqlDbType.VarChar,50),
                                      new SqlParameter("@FieldName",SqlDbType.VarChar,50),
                                      new SqlParameter("@Operators",SqlDbType.VarChar,50),
                                      new SqlParameter("@Selectvalues",SqlDbType.VarChar,50),
                                      new SqlParameter("@startime",SqlDbType.VarChar,50),
                                      new SqlParameter("@endtime",SqlDbType.VarChar,50)};
                // One MoneyScheme row per dt row, each with the shared name and times.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    param[0].Value = schemename;
                    //为每一条方案加上相同的时间
                    string Field = dt.Rows[i][0].ToString();
                    string Operators = dt.Rows[i][1].ToString();
                    string value = dt.Rows[i][2].ToString();
                    // FieldName and Operators are strings of cells 0 and 1; Selectvalues is cell 2
                    // unchanged.
                    param[1].Value = dt.Rows[i][0].ToString();
                    param[2].Value = dt.Rows[i][1].ToString();
                    param[3].Value = dt.Rows[i][2];
                    param[4].Value = stattime;
                    param[5].Value = endtime;

                    // Each insert overwrites rows.
                    rows = dbsql.ExecuteSql(sb.ToString(), param);
                    if (rows < 0)
                    {
                        break;
                    }
                }
                // Result reflects only the last insert run; an empty dt gives false.
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            // New MoneyScheme name: insert loop with no delete.
            int rows = 0;
            StringBuilder sb = new StringBuilder();
            sb.Append("insert into MoneyScheme(SchName,FieldName,Operators ,Selectvalues,startime,endtime) values(@SchName,@FieldName,@Operators,@Selectvalues ,@startime,@endtime )");
            SqlParameter[] param ={
                                      new SqlParameter("@SchName",SqlDbType.VarChar,50),
                                      new SqlParameter("@FieldName",SqlDbType.VarChar,50),
                                      new SqlParameter("@Operators",SqlDbType.VarChar,50),
                                      new SqlParameter("@Selectvalues",SqlDbType.VarChar,50),
                                      new SqlParameter("@startime",SqlDbType.VarChar,50),
                                      new SqlParameter("@endtime",SqlDbType.VarChar,50)};
            // All six parameters are reset from the current row on every pass.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                param[0].Value = schemename;
                param[1].Value = dt.Rows[i][0].ToString();
                param[2].Value = dt.Rows[i][1].ToString();
                param[3].Value = dt.Rows[i][2];
                param[4].Value = stattime;
                param[5].Value = endtime;
                rows = dbsql.ExecuteSql(sb.ToString(), param);
                if (rows < 0)
                {
                    break;
                }
            }
            // True only when the final insert reported rows.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
    #endregion
    #region 交接统计方案
    /// <summary>
    /// 获取交接统计方案方案名
    /// </summary>
    /// <returns></returns>
    public DataTable JiaoJieSelectSchemeName()
    {
        StringBuilder sb = new StringBuilder();
        // Names of stored handover schemes from JiaoJieScheme, one per name.
        sb.Append("select  distinct(SchName) as SchName  from  JiaoJieScheme ");
        DataTable dt = dbsql.GetTable(sb.ToString());
        // Null when no scheme is stored.
        if (dt.Rows.Count > 0)
        {
            return dt;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 查询交接统计方案名重复
    /// </summary>
    /// <returns></returns>
    public bool JiaoJieSelectSchemeName(string ScheName)
    {
        int Count;
        StringBuilder sb = new StringBuilder();
        // Bool overload: existence check for JiaoJieScheme, used by JiaoJieInsertSchem.
        sb.Append("select   SchName   from JiaoJieScheme where SchName=@SchName");
        SqlParameter[] param ={ 
                     new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        Count = dbsql.Query(sb.ToString(), param).Tables[0].Rows.Count;

        // Less than one match means the name is free.
        if (Count < 1)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    /// <summary>
    /// 获取交接统计方案
    /// </summary>
    /// <param name="ScheName">方案名称</param>
    /// <returns></returns>
    public DataTable JiaoJieSelectSchemeInfo(string ScheName)
    {
        StringBuilder sb = new StringBuilder();
        // Every stored condition row of one JiaoJieScheme scheme.
        sb.Append("select * from  JiaoJieScheme  where SchName = @SchName");
        SqlParameter[] param ={ 
                     new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        DataTable dt = dbsql.Query(sb.ToString(), param).Tables[0];
        // Null when nothing matches.
        if (dt.Rows.Count > 0)
        {
            return dt;
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// 删除已有交接统计方案
    /// </summary>
    /// <param name="ScheName">方案名称</param>
    /// <returns></returns>
    public bool JiaoJieDeleteScheme(string ScheName)
    {
        int rows;
        StringBuilder sb = new StringBuilder();
        // Removes all JiaoJieScheme rows of this name.
        sb.Append("Delete  JiaoJieScheme  where SchName =@SchName ");
        SqlParameter[] param ={
							new SqlParameter("@SchName",SqlDbType.VarChar,50)};
        param[0].Value = ScheName;
        rows = dbsql.ExecuteSql(sb.ToString(), param);
        // True only when rows were removed; this gates the insert in JiaoJieInsertSchem.
        if (rows > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// 添加新的交接统计方案
    /// </summary>
    /// <param name="dt">新方案信息</param>
    /// <param name="stattime">统计时间</param>
    /// <param name="schemename">方案名称</param>
    /// <returns></returns>
    public bool JiaoJieInsertSchem(DataTable dt, string stattime, string endtime, string schemename)
    {
        // Replace-or-create for JiaoJieScheme, the last of the eight tables, following the same
        // check, delete and insert order.
        if (JiaoJieSelectSchemeName(schemename))
        {
            // No row deleted means no insert and a false result.
            if (JiaoJieDeleteScheme(schemename))
            {
                int rows = 0;
                StringBuilder sb = new StringBuilder();
                sb.Append("insert into JiaoJieScheme(SchName,FieldName,Operators ,Selectvalues,startime,endtime) values(@SchName,@FieldName,@Operators,@Selectvalues ,@startime,@endtime )");
                SqlParameter[] param ={
                                      new SqlParameter("@SchName",SqlDbType.VarChar,50),
                                      new SqlParameter("@FieldName",SqlDbType.VarChar,50),
                                      new SqlParameter("@Operators",SqlDbType.VarChar,50),
                                      new SqlParameter("@Selectvalues",SqlDbType.VarChar,50),
                                      new SqlParameter("@startime",SqlDbType.VarChar,50),
                                      new SqlParameter("@endtime",SqlDbType.VarChar,50)};
                // Each row of dt becomes one JiaoJieScheme row under schemename, with stattime and
                // endtime on every row.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    param[0].Value = schemename;
                    //为每一条方案加上相同的时间
                    string Field = dt.Rows[i][0].ToString();
                    string Operators = dt.Rows[i][1].ToString();
                    string value = dt.Rows[i][2].ToString();
                    // Cells 0 and 1 become strings, so DBNull turns into an empty string; cell 2
                    // is passed as its object.
                    param[1].Value = dt.Rows[i][0].ToString();
                    param[2].Value = dt.Rows[i][1].ToString();
                    param[3].Value = dt.Rows[i][2];
                    param[4].Value = stattime;
                    param[5].Value = endtime;

                    // The count replaces whatever the previous insert reported.
                    rows = dbsql.ExecuteSql(sb.ToString(), param);
                    if (rows < 0)
                    {
                        break;
                    }
                }
                // For rows with counts 1, 1, 1 this returns true; an empty dt or an early stop
                // returns false.
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            // New JiaoJieScheme name: the insert loop runs directly.
            int rows = 0;
            StringBuilder sb = new StringBuilder();
            sb.Append("insert into JiaoJieScheme(SchName,FieldName,Operators ,Selectvalues,startime,endtime) values(@SchName,@FieldName,@Operators,@Selectvalues ,@startime,@endtime )");
            SqlParameter[] param ={
                                      new SqlParameter("@SchName",SqlDbType.VarChar,50),
                                      new SqlParameter("@FieldName",SqlDbType.VarChar,50),
                                      new SqlParameter("@Operators",SqlDbType.VarChar,50),
                                      new SqlParameter("@Selectvalues",SqlDbType.VarChar,50),
                                      new SqlParameter("@startime",SqlDbType.VarChar,50),
                                      new SqlParameter("@endtime",SqlDbType.VarChar,50)};
            // Rows go in dt order; a negative count breaks the loop.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                param[0].Value = schemename;
                param[1].Value = dt.Rows[i][0].ToString();
                param[2].Value = dt.Rows[i][1].ToString();
                param[3].Value = dt.Rows[i][2];
                param[4].Value = stattime;
                param[5].Value = endtime;
                rows = dbsql.ExecuteSql(sb.ToString(), param);
                if (rows < 0)
                {
                    break;
                }
            }
            // The final insert's count alone decides the result.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
    #endregion
}
}
