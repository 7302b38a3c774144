/*
 * Reads and edits card-type, door-type and print-header settings. Most queries branch on
 * Model.PubVal.Language. The Chinese form returns MYCardType columns as stored, while any other
 * language swaps CardType and Reamrks in the select list, so the grid column named CardType shows
 * Reamrks text. The matching update methods write back to whichever column was shown. Filtered
 * lists pick enabled types by the first three characters of Identifying, and every try/catch only
 * rethrows, so exceptions reach the caller unchanged.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

using SQLDAL.db;

namespace SQLDAL
{
    public class CardTypeSetDAL
    {
        private SQLHelper dbsql = new SQLHelper();
        //获得卡类设置的所有卡类
        public DataSet GetCardType(string sWhere = "1=1")
        {
            try
            {
                string strSql = "";
                // The exact string "Chinese" selects the stored layout; any other value, null
                // included, takes the swapped English layout.
                if (Model.PubVal.Language == "Chinese")
                {
                    strSql = "select CardType,Identifying ,Enabled,Reamrks,ID from MYCardType where " + sWhere;
                }
                else
                {
                    // CardType and Reamrks trade places here, so consumers always read the
                    // displayed name from the CardType column whatever the language.
                    strSql = "select CardType as Reamrks,Identifying,Enabled,Reamrks as CardType,ID from MYCardType where " + sWhere;
                }
                DataSet ds = dbsql.GetDataSet(strSql);
                return ds;
            }
            catch
            {
                throw;
            }
        }

        //修改卡类
        public void UpdateCardType(DataTable dt)
        {
            try
            {
                // Each row of dt is written back with its own UPDATE keyed by ID. Unchanged rows
                // are rewritten too, and an exception ends the loop after the rows already saved.
                foreach (DataRow row in dt.Rows)
                {
                    string strSql = "";
                    if (Model.PubVal.Language == "Chinese")
                    {
                        // Enabled arrives as the text of a bool and becomes 0 or 1. For example,
                        // "True" gives true from Convert.ToBoolean, then 1 from Convert.ToInt32.
                        // Text that is neither True nor False throws FormatException.
                        strSql = "update MYCardType set CardType=@CardType ,Enabled=" + Convert.ToInt32(Convert.ToBoolean(row["Enabled"].ToString())).ToString() + " where ID=@ID";
                    }
                    else
                    {
                        // With the English select, the grid's CardType column holds Reamrks, so
                        // its edited value goes back into Reamrks here. Enabled is written as a
                        // quoted '0' or '1'.
                        strSql = "update MYCardType set Reamrks=@CardType ,Enabled='" + Convert.ToInt32(Convert.ToBoolean(row["Enabled"].ToString())).ToString() + "' where ID=@ID";
                    }
                    // Both values are passed as text, and a DBNull cell becomes an empty string
                    // through ToString.
                    SqlParameter[] parameters = {
                            new SqlParameter("@CardType", row["CardType"].ToString()),
                            new SqlParameter("@ID", row["ID"].ToString())};
                    dbsql.ExecuteSql(strSql, parameters);
                }
            }
            catch
            {
                throw;
            }
        }




        //获得所有被选中的卡类
        public DataTable GetGetCardTypeToTrue()
        {
            try
            {
                string strSql = "";
                if (Model.PubVal.Language == "Chinese")
                {
                    // Same layout as GetCardType, with a fixed Enabled=1 condition and no
                    // ordering.
                    strSql = "select CardType,Identifying ,Enabled,Reamrks,ID from MYCardType where Enabled=1";
                }
                else
                {
                    strSql = "select CardType as Reamrks,Identifying,Enabled,Reamrks as CardType,ID from MYCardType where Enabled=1";
                }
                DataSet ds = dbsql.GetDataSet(strSql);
                return ds.Tables[0];
            }
            catch
            {
                throw;
            }
        }

        //被选定的发行卡类
        public DataTable GetGetFXCardTypeToTrue()
        {
            try
            {
                string strSql = "";
                if (Model.PubVal.Language == "Chinese")
                {
                    // Keeps enabled types whose Identifying starts with Mth, Fre or Str.
                    // GetGetCardTypeToTrue applies only the Enabled filter.
                    strSql = "select CardType,Identifying ,Enabled,Reamrks,ID from MYCardType where Enabled=1 and (left(Identifying,3)='Mth' or left(Identifying,3)='Fre'or left(Identifying,3)='Str')";
                }
                else
                { strSql = "select CardType as Reamrks,Identifying,Enabled,Reamrks as CardType,ID from MYCardType where Enabled=1 and (left(Identifying,3)='Mth' or left(Identifying,3)='Fre'or left(Identifying,3)='Str')"; }
                
                DataSet ds = dbsql.GetDataSet(strSql);
                return ds.Tables[0];
            }
            catch
            {
                throw;
            }
        }


        //门禁卡类

        public DataTable MJGetCardTypeT()
        {
            try
            {
                // Returns every column of M_CardType, both name columns included, with no language
                // selection.
                string strSql = "select * from M_CardType";
                DataSet ds = dbsql.GetDataSet(strSql);
                return ds.Tables[0];
            }
            catch
            {
                throw;
            }
        }

        //获得组名
        public DataTable MJGetGroupName()
        {
            try
            {
                // DISTINCT covers both selected columns, so a GroupName paired with several
                // GroupIDs appears once per GroupID.
                string strSql = "select  distinct(GroupName)as DGname,GroupID from dbo.M_TimeGroup order by  GroupID,DGname";
                DataSet ds = dbsql.GetDataSet(strSql);
                return ds.Tables[0];
            }
            catch
            {
                throw;
            }
        }



        public DataTable MJGetCardTypese()
        {
            try
            {
                string strSql = "";
                if (Model.PubVal.Language == "Chinese")
                {
                    // Both branches alias the name column to Mjcardtype, which UpdateMjCardType
                    // reads back along with carid.
                    strSql = "select carCname as Mjcardtype,carid from M_CardType";
                }
               else
                {
                    strSql = "select carEname as Mjcardtype,carid from M_CardType";
                }
                DataSet ds = dbsql.GetDataSet(strSql);
                return ds.Tables[0];
            }
            catch
            {
                throw;
            }
        }

        public DataTable MJGetDoorTypese()
        {
            try
            {
                string strSql = "";
                if (Model.PubVal.Language == "Chinese")
                {
                    // Both branches alias the name to MjDoortype, the column UpdateMjDoorType
                    // expects in each row.
                    strSql = "select DoorTypeC as MjDoortype,DoorID from M_DoorTypeName";
                }
                else
                {
                    strSql = "select DoorTypeE as MjDoortype,DoorID from M_DoorTypeName";
                }
                DataSet ds = dbsql.GetDataSet(strSql);
                return ds.Tables[0];
            }
            catch
            {
                throw;
            }
        }


        public void UpdateMjDoorType(DataTable dt)
        {
            try
            {
                foreach (DataRow row in dt.Rows)
                {
                    string strSql = "";
                    if (Model.PubVal.Language == "Chinese")
                    {
                        // The language setting decides which name column is overwritten. Saving
                        // the same DataTable under another language setting changes the other
                        // column.
                        strSql = "update M_DoorTypeName set DoorTypeC=@MjDoortype" +
                                 " where DoorID=@DoorID";
                    }
                    else
                    {
                        strSql = "update M_DoorTypeName set DoorTypeE=@MjDoortype  where DoorID=@DoorID";
                    }
                    // Both values go in as strings through the name/value SqlParameter
                    // constructor, so each parameter's type is inferred from the string.
                    SqlParameter[] parameters = {
                            new SqlParameter("@MjDoortype", row["MjDoortype"].ToString()),
                            new SqlParameter("@DoorID", row["DoorID"].ToString())};
                    dbsql.ExecuteSql(strSql, parameters);
                }
            }
            catch
            {
                throw;
            }
        }


        //修改门禁卡类型名称
        public void UpdateMjCardType(DataTable dt)
        {
            try
            {
                foreach (DataRow row in dt.Rows)
                {
                    string strSql = "";
                    if (Model.PubVal.Language == "Chinese")
                    {
                        // Follows the door-type pattern: carCname for Chinese, carEname otherwise,
                        // with one UPDATE per row keyed by carid.
                        strSql = "update M_CardType set carCname=@Mjcardtype" +
                                 " where carid=@carid";
                    }
                    else {
                        strSql = "update M_CardType set carEname=@Mjcardtype  where carid=@carid";
                    }
                    SqlParameter[] parameters = {
                            new SqlParameter("@Mjcardtype", row["Mjcardtype"].ToString()),
                            new SqlParameter("@carid", row["carid"].ToString())};
                    dbsql.ExecuteSql(strSql, parameters);
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 临时卡和冻结卡
        /// </summary>
        /// <returns></returns>
        public DataTable GetSFStant()
        {
            try
            {
                string strSql = "";
                if (Model.PubVal.Language == "Chinese")
                {
                    // Keeps enabled types whose Identifying starts with Tmp or Str, ordered by
                    // iSort.
                    strSql =
                        "select CardType,Identifying ,Enabled,Reamrks,ID from MYCardType where Enabled=1 and (left(Identifying,3)='Tmp' or left(Identifying,3)='Str') ORDER BY iSort";
                }
                else {
                    strSql =
                        "select CardType as Reamrks,Identifying,Enabled,Reamrks as CardType,ID from MYCardType where Enabled=1 and (left(Identifying,3)='Tmp' or left(Identifying,3)='Str') ORDER BY iSort";
                }
                DataSet ds = dbsql.GetDataSet(strSql);
                return ds.Tables[0];
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 月卡和计次卡
        /// </summary>
        /// <returns></returns>
        public DataTable GetKLCardType()
        {
            try
            {
                string strSql = "";
                    if (Model.PubVal.Language == "Chinese")
                    {
                        // Sorted by CardType, then by ID descending within each CardType.
                        strSql = "select CardType,Identifying ,Enabled,Reamrks,ID from MYCardType where Enabled=1 and (left(Identifying,3)='Mth' or left(Identifying,3)='Fre') order by CardType,ID desc";
                    }
                    else
                    {
                        strSql = "select CardType as Reamrks,Identifying,Enabled,Reamrks as CardType,ID from MYCardType where Enabled=1 and (left(Identifying,3)='Mth' or left(Identifying,3)='Fre') order by CardType,ID desc";
                    }
                DataSet ds = dbsql.GetDataSet(strSql);
                return ds.Tables[0];
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 获得月卡
        /// </summary>
        /// <returns></returns>
        public DataTable GetMonth()
        {
            try
            {
                // Returns all MYCardType columns whatever the language.
                string strSql = "select * from MYCardType where Enabled=1 and left(Identifying,3)='Mth'";
                DataSet ds = dbsql.GetDataSet(strSql);
                
                return ds.Tables[0];
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 月卡和计次卡
        /// </summary>
        /// <returns></returns>
        public DataTable GetIDCardType()
        {
            try
            {
                // Same filter and ordering as GetKLCardType, but it returns every column without
                // the language swap.
                string strSql = "select * from MYCardType where Enabled=1 and (left(Identifying,3)='Mth' or left(Identifying,3)='Fre') order by CardType,ID desc";
                DataSet ds = dbsql.GetDataSet(strSql);
                return ds.Tables[0];
            }
            catch
            {
                throw;
            }
        }


        public DataTable GetCarBatch()
        {
            try
            {
                // Same filter as GetIDCardType, ordered by ID ascending only.
                string strSql = "select * from MYCardType where Enabled=1 and (left(Identifying,3)='Mth' or left(Identifying,3)='Fre') order by ID";
                DataSet ds = dbsql.GetDataSet(strSql);
                return ds.Tables[0];
            }
            catch
            {
                throw;
            }
        }

        public DataTable GetTypeTo(string CardType)
        {
            try
            {
                string strSql = "";
                    if (Model.PubVal.Language == "Chinese")
                    {
                        // Matches rows that share the first three characters of the given type;
                        // for example, "Mth02" becomes the LIKE pattern "Mth%". A value shorter
                        // than three characters throws ArgumentOutOfRangeException and null throws
                        // NullReferenceException, and both are rethrown.
                        strSql = "select CardType,Identifying ,Enabled,Reamrks,ID from MYCardType  where Enabled=1 and Identifying like @Prefix";
                    }
                    else {
                        strSql = "select CardType as Reamrks,Identifying,Enabled,Reamrks as CardType,ID from MYCardType  where Enabled=1 and Identifying like @Prefix";
                    }
                SqlParameter[] parameters = {
                        new SqlParameter("@Prefix", CardType.Substring(0, 3) + "%")};
                DataSet ds = dbsql.Query(strSql, parameters);
                return ds.Tables[0];
            }
            catch
            {
                throw;
            }
        }


        public void AddPrint(string Title, string FTitle, string Footer)
        {
            try
            {
                // MYPrint is used as one settings row; this select only decides whether to update
                // or insert.
                string strSql = "select * from MYPrint";
                DataSet ds = dbsql.GetDataSet(strSql);
                // Null arguments become DBNull, so those columns are stored as NULL. The same
                // array serves whichever statement runs.
                SqlParameter[] parameters = {
                        new SqlParameter("@Title", (object)Title ?? DBNull.Value),
                        new SqlParameter("@FTitle", (object)FTitle ?? DBNull.Value),
                        new SqlParameter("@Footer", (object)Footer ?? DBNull.Value)};
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // There is no WHERE clause, so every existing row gets the new values.
                    string strSql1 = "update MYPrint set Title=@Title ,FTitle=@FTitle,Footer=@Footer";
                    dbsql.ExecuteSql(strSql1, parameters);
                }
                else
                {
                    string strSql2 = "insert into MYPrint (Title,FTitle,Footer) values(@Title,@FTitle,@Footer)";
                    dbsql.ExecuteSql(strSql2, parameters);
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Returns an empty table when AddPrint has never saved settings.
        /// </summary>
        public DataTable GetPrint()
        {
            string strSql = "select * from MYPrint";
            DataSet ds = dbsql.GetDataSet(strSql);
            return ds.Tables[0];
        }

        public DataTable GetDoorLeiNames( ) {
            string strSql = "";
            if (Model.PubVal.Language == "Chinese")
            {
                strSql = " select DoorTypeC FROM M_DoorTypeName ";
            }
            else {
                strSql = " select DoorTypeE FROM M_DoorTypeName ";
            }
            // Returns a one-column table of door type names in the current language, through
            // dbsql.GetTable.
            return dbsql.GetTable(strSql);
        }

    }
}
