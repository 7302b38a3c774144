/*
 * Stores and reads per-device settings: a timeout per DevcNum and Doornum, an open mode, a Baojin
 * string, and NorMalSet values per DoorLeiBie. Each insert adds a new row with typed parameters
 * and returns true only when ExecuteSql reports an affected row. The matching read methods use
 * "top 1 … order by id desc", so the newest row wins and older rows remain. A read before any
 * insert finds nothing and returns "" or an empty table. InsertChangKaiSetAdd replaces rather than
 * appends, keeping one row per DoorLeiBie.
 */
using System.Text;
using System.Data.OleDb;

using Model;
using System.Data;
using System.Data.SqlClient;
using SQLDAL.db;
namespace SQLDAL
{
    public class EntranceGuardSetDAL
    {
        /// <summary>
        /// Each instance creates its own SQLHelper, and every statement in this class runs through
        /// it.
        /// </summary>
        private SQLDAL.db.SQLHelper dbsql = new SQLDAL.db.SQLHelper(); 

        //插入门禁开门超时
        public bool InserAdd(int jihao, int menhao, int dt)
        {
            // Adds a new row instead of updating one, so RetrunTimes later picks it as the newest
            // for this DevcNum and Doornum. The int dt is stored as Times.
            StringBuilder sb = new StringBuilder();
            sb.Append("Insert into M_TimeOutSet (DevcNum,Doornum,Times) values(@DevcNum,@Doornum,@Times)");
            SqlParameter[] parameters =
            {
                    new SqlParameter("@DevcNum",SqlDbType.Int),
                    new SqlParameter("@Doornum",SqlDbType.Int),
                    new SqlParameter("@Times",SqlDbType.Int)
            };
            parameters[0].Value = jihao;
            parameters[1].Value = menhao;
            parameters[2].Value = dt;
            int i = dbsql.ExecuteSql(sb.ToString(), parameters);
            // ExecuteSql's affected-row count decides the result: 1 for a successful insert gives
            // true, and 0 gives false.
            if (i > 0)
            {
                return true;
            }
            else
            {
                return false;
            }  
    
        }

//插入开门模式
        public bool InserOpenModeAdd(int jihao, int OpenMode)
        {
            StringBuilder sb = new StringBuilder();
            // Adds a row per call, and RetrunDoorOpenMode returns the newest for the device.
            sb.Append("Insert into M_OpenDoorModel (devcnum,OpenMode) values(@devcnum,@OpenMode)");
            SqlParameter[] parameters =
            {
                    new SqlParameter("@devcnum",SqlDbType.Int),
                    new SqlParameter("@OpenMode",SqlDbType.Int) 
            };
            parameters[0].Value = jihao;
            parameters[1].Value = OpenMode;
            int i = dbsql.ExecuteSql(sb.ToString(), parameters);
            if (i > 0)
            {
                return true;
            }
            else
            {
                return false;
            }  
        }

        //门未关报警插入
        public bool InsertBaojinAdd(int jihao, string Baojin)
        {
            StringBuilder sb = new StringBuilder();
            // Baojin is stored as text, and RetrunBaojinTimes reads back the newest value for the
            // device.
            sb.Append("Insert into M_OutTimeBaoJingRec (DevcNum,Baojin) values(@DevcNum ,@Baojin)");
            SqlParameter[] parameters =
            {
                   new SqlParameter("@DevcNum",SqlDbType.Int),
                    new SqlParameter("@Baojin",SqlDbType.VarChar)
                 
            };
            parameters[0].Value = jihao;
            parameters[1].Value = Baojin;
            int i = dbsql.ExecuteSql(sb.ToString(), parameters);
            if (i > 0)
            {
                return true;
            }
            else
            {
                return false;
            }  

 
        }

        //放行时间插入
        public bool InsertChangKchangBAdd(int jihao, int leibie, int NorSet)
        {
            StringBuilder sb = new StringBuilder();
            // Unlike InsertChangKaiSetAdd, this keeps earlier rows for the same DoorLeiBie and
            // leaves stat1 unset.
            sb.Append("insert into M_NormalOpenDoorSet (DevcNum, DoorLeiBie,NorMalSet) values(@DevcNum,@DoorLeiBie,@NorMalSet)");
            SqlParameter[] parameters =
            {
                    new SqlParameter("@DevcNum",SqlDbType.Int),
                    new SqlParameter("@DoorLeiBie",SqlDbType.Int),
                    new SqlParameter("@NorMalSet",SqlDbType.Int) 
            };
            parameters[0].Value = jihao;
            parameters[1].Value = leibie;
            parameters[2].Value = NorSet;
            int i = dbsql.ExecuteSql(sb.ToString(), parameters);
            if (i > 0)
            {
                return true;
            }
            else
            {
                return false;
            }  
        }

        public bool InsertChangKaiSetAdd(int jihao, int leibie, int NorSet, string stat1)
        {
            StringBuilder sb = new StringBuilder();
            // Removes every row in the category, whatever its DevcNum, so after the insert exactly
            // one row remains for leibie. The delete is a separate call, so if the insert then
            // fails, the category has no row.
            string strdel = "delete M_NormalOpenDoorSet where DoorLeiBie='" + leibie.ToString() + "'";
            dbsql.ExecuteSql(strdel);
            sb.Append("insert into M_NormalOpenDoorSet (DevcNum,DoorLeiBie,NorMalSet,stat1) ");
            sb.Append("values(@DevcNum,@DoorLeiBie,@NorMalSet,@stat1)");
            SqlParameter[] parameters =
             {
                     new SqlParameter("@DevcNum",SqlDbType.Int),
                     new SqlParameter("@DoorLeiBie",SqlDbType.Int),
                     new SqlParameter("@NorMalSet",SqlDbType.Int) ,
                     new SqlParameter("@stat1",SqlDbType.VarChar) 
             };
            parameters[0].Value = jihao;
            parameters[1].Value = leibie;
            parameters[2].Value = NorSet;
            parameters[3].Value = stat1;
            // Only the insert's count decides the result; the delete's count is ignored.
            int i = dbsql.ExecuteSql(sb.ToString(), parameters);
            if (i > 0)
            {
                return true;
            }
            else
            {
                return false;
            }  
        }



        public string RetrunTimes(int jihao, int menhao)
        {
            StringBuilder sb = new StringBuilder();
            // Returns the newest Times for this device and door as a string. With no row it
            // returns "" instead of a number, so callers must handle the empty string before
            // parsing.
            sb.Append("select top 1 Times from  M_TimeOutSet  where  DevcNum=@DevcNum  and   Doornum=@Doornum order by id desc");
            SqlParameter[] parameters =
           {
                   new SqlParameter("@DevcNum",SqlDbType.Int),
                    new SqlParameter("@Doornum",SqlDbType.Int)
                
                  
            };
            parameters[0].Value = jihao;
            parameters[1].Value = menhao; 
            DataSet ds= dbsql.Query(sb.ToString(), parameters);
            if (ds.Tables[0].Rows.Count>0)
            {
                return ds.Tables[0].Rows[0][0].ToString();
            }
            else
            {
                return "" ;
            } 
        }

        public string RetrunDoorOpenMode(int jihao)
        {
            StringBuilder sb = new StringBuilder();
            // Returns the newest open mode for the device, or "" if none was ever inserted.
            sb.Append("select top 1 OpenMode from M_OpenDoorModel where devcnum =@devcnum order by id desc");
            SqlParameter[] parameters =
           {
                   new SqlParameter("@devcnum",SqlDbType.Int)
                 
            };
            parameters[0].Value = jihao;
            DataSet ds = dbsql.Query(sb.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0][0].ToString();
            }
            else
            {
                return "";
            } 
        }


        //返回常开放行时间表
        public DataTable RetrunChangTable(int leiBie)
        {
            StringBuilder sb = new StringBuilder();
            // Filters by category only, not by device, so the returned table holds zero or one row
            // with NorMalSet and stat1. Callers must check Rows.Count.
            sb.Append("select  top 1  NorMalSet,stat1 from M_NormalOpenDoorSet  where  DoorLeiBie=@leiBie   order by id desc");
            SqlParameter[] parameters =
           {
                new SqlParameter("@leiBie",SqlDbType.Int)
                  
            };
            parameters[0].Value = leiBie;
            DataSet ds = dbsql.Query(sb.ToString(), parameters);
            return ds.Tables[0]; 
        
        }

        //返回门未关报警时间
        public string RetrunBaojinTimes(int jihao)
        {
            StringBuilder sb = new StringBuilder();
            // Returns the newest Baojin for the device. Both a missing row and a null Baojin come
            // back as "".
            sb.Append("select top 1 Baojin from  M_OutTimeBaoJingRec  where  DevcNum=@DevcNum order by id desc");
            SqlParameter[] parameters =
           {
                    new SqlParameter("@DevcNum",SqlDbType.Int)
                  
            };
            parameters[0].Value = jihao; 
            DataSet ds = dbsql.Query(sb.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0][0].ToString();
            }
            else
            {
                return "";
            } 
        }


    }
}
