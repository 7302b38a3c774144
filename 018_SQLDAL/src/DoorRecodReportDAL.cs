/*
 * Reads door-access records and saved query schemes from SQL Server through one shared SQLHelper.
 * Record queries choose the Chinese or English record view from Model.PubVal.Language. A scheme is
 * stored as several MJSelectScheme rows that share one SchName, one row per condition. Saving a
 * scheme checks whether the name exists, deletes its old rows, then inserts the new ones.
 * Table-returning methods return null rather than an empty table when nothing matches.
 */
using System;
using System.Text; 
using System.Data.OleDb;
  
using Model;
using System.Data;
using System.Data.SqlClient;
using SQLDAL.db;
namespace SQLDAL
{    
  public  class  DoorRecodReportDAL
    {
        /// <summary>
        /// One helper per DAL instance, used by every method below.
        /// </summary>
        db.SQLHelper dbsql = new db.SQLHelper();
       
  //选择值
      public   DataTable  SelectKey(string str)
      {
          StringBuilder sb = new  StringBuilder();
          // Any language value other than "Chinese" falls through to the English view.
          if (Model.PubVal.Language == "Chinese")
          {
              // The argument is spliced in as the column expression, and the distinct values come
              // back under the alias fieldvalue, which callers must read by that name.
              sb.Append("select distinct(" + str + ") as fieldvalue  from MJRecordViewChanese");
          }
          else
          {
              sb.Append("select distinct(" + str + ") as fieldvalue  from MJRecordViewEnglish");
          } 
          DataTable DT = dbsql.GetTable(sb.ToString()); 
          // Callers must test for null, since an empty result is never returned as a table.
          if (DT.Rows.Count > 0)
          {
              return DT;
          }
          else
          {
              return null;
          }
      }

//选择门禁记录表
      public  DataTable  SelectRecTable(string str, params SqlParameter[] parms)
      {
          StringBuilder sb = new StringBuilder();
          if (Model.PubVal.Language == "Chinese")
          {
              // The text is appended verbatim, so it must be empty or a WHERE clause whose
              // placeholders match parms. For example, "where OpenTime > @t" gives "select * from
              // MJRecordViewChanese   where OpenTime > @t order by OpenTime desc".
              sb.Append("select *  from MJRecordViewChanese   " + str);
          }
          else
          {
              sb.Append("select *  from MJRecordViewEnglish   " + str);
          }
          sb.Append(" order by OpenTime desc");
          DataTable DT = dbsql.GetTableParms(sb.ToString(), parms);
          if (DT.Rows.Count > 0)
          {
              return DT;
          }
          else
          {
              return null;
          }
      }
 //选择查询方案名
      public DataTable SelectSchemeName()
      {
          StringBuilder sb = new StringBuilder();
          // Distinct collapses the several condition rows of each scheme into one name.
          sb.Append("select  distinct(SchName) as SchName  from  MJSelectScheme ");
         DataTable DT = dbsql.GetTable(sb.ToString());
          if (DT.Rows.Count > 0)
          {
              return DT;
          }
          else
          {
              return null;
          }
      }
 //查询查询方案信息
      public DataTable SelectSchemeInfo(string ScheName)
      {
          StringBuilder sb = new StringBuilder();
          sb.Append("select *  from  MJSelectScheme  where SchName = @SchName");
          SqlParameter[] parameters =
           {   
                    new SqlParameter("@SchName",SqlDbType.VarChar,50)
            };
          // A null name is bound as DBNull.Value instead of being left unset.
          parameters[0].Value = (object)ScheName ?? DBNull.Value;
          DataTable DT = dbsql.Query(sb.ToString(), parameters).Tables[0];
          if (DT.Rows.Count > 0)
          {
              return DT;
          }
          else
          {
              return null;
          }
      }
//删除查询方案
      public bool DeleteScheme(string ScheName)
      {
          int i = 0;
          StringBuilder sb = new StringBuilder();
          // Removes every condition row stored under the name.
          sb.Append("Delete  MJSelectScheme  where SchName =@SchName ");
          SqlParameter[] parameters =
           {   
                   
                    new SqlParameter("@SchName",SqlDbType.VarChar,50)
            };
          parameters[0].Value = ScheName;
          i = dbsql.ExecuteSql(sb.ToString(), parameters);
          if (i > 0)
          {
              return true;
          }
          else
          {
              return false;
          }
      }

//查询方案名是否存在
      public bool SelectSchemeName(string ScheName)
      {
          int i;
          StringBuilder sb = new StringBuilder();
          sb.Append("select   SchName   from MJSelectScheme where SchName=@SchName");
          SqlParameter[] parameters =
           {   
                   
                    new SqlParameter("@SchName",SqlDbType.VarChar,50)
            };
          parameters[0].Value = ScheName;
          i = dbsql.Query(sb.ToString(), parameters).Tables[0].Rows.Count;
          if (i < 1)
          {
              return false;
          }
          else
          {
              return true;
          }
      
      }
 //方案表插入数据
      public bool InsertSchem(DataTable dt, string stattime, string endtime, string schemename)
      {
         
          // Saving replaces the scheme: old rows are deleted first, and if the delete reports no
          // affected rows the save stops with false.
          if (SelectSchemeName(schemename))
          {
              if (DeleteScheme(schemename))
              {

              }
              else
              {
                  return false;

              }
          }
          int i=0;
          StringBuilder sb = new StringBuilder();
          sb.Append("insert into MJSelectScheme(SchName,FieldName,Operators ,Selectvalues,startime,endtime) values(@SchName,@FieldName,@Operators,@Selectvalues ,@startime,@endtime )"); 
          SqlParameter[] parameters =
           {   
                   
                    new SqlParameter("@SchName",SqlDbType.VarChar,50),
                    new SqlParameter("@FieldName",SqlDbType.VarChar,50),
                    new SqlParameter("@Operators",SqlDbType.VarChar,50),
                    new SqlParameter("@Selectvalues",SqlDbType.VarChar,50),
                    new SqlParameter("@startime",SqlDbType.VarChar,50),
                    new SqlParameter("@endtime",SqlDbType.VarChar,50)
            };
          // Each condition row supplies field, operator and value from columns 0, 1 and 2, and the
          // start and end times are repeated on every inserted row.
          if (dt.Rows.Count > 0)
          {
              for (int j = 0; j < dt.Rows.Count; j++)
              {
                  parameters[0].Value = schemename;
                  parameters[1].Value = dt.Rows[j][0].ToString();
                  parameters[2].Value = dt.Rows[j][1].ToString();
                  parameters[3].Value = dt.Rows[j][2];
                  parameters[4].Value = stattime;
                  parameters[5].Value = endtime;
                
                  i = dbsql.ExecuteSql(sb.ToString(), parameters);
                  // The loop stops early only on a negative count, so i ends up holding the result
                  // of the last insert attempted.
                  if (i < 0)
                  {
                      break;
                  }
              }
          }
          else
          {
              // An empty condition table still stores one row with blank field, operator and
              // value, so the scheme name and time range are kept.
              parameters[0].Value = schemename;
              parameters[1].Value ="";
              parameters[2].Value ="";
              parameters[3].Value = "";
              parameters[4].Value = stattime;
              parameters[5].Value = endtime;
             
              i = dbsql.ExecuteSql(sb.ToString(), parameters);
          }
          // For example, with three conditions each inserting one row, i ends as 1 and the method
          // returns true.
          if (i > 0)
          {
              return true;
          }
          else
          {
              return false;
          }
      }

    }
}
