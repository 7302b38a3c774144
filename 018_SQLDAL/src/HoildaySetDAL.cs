/*
 * Reads and replaces the holiday date lists kept per device number and door class in
 * M_Door_Holiday. It also expands one device's door settings from M_DoorData into one row per
 * door. DevcLeitoGetDoortb takes the first M_DoorData row for the device and, for each of five
 * door groups, passes that group's comma-separated id, name and class strings to GetDoorInfo.
 * GetDoorInfo splits each string with GetDoorlt and pairs the pieces by position into rows. Add
 * deletes the existing dates for the device and class when there are any, then inserts the new
 * list one date at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using SQLDAL.db;
namespace SQLDAL
{
    public class HoildaySetDAL
    {
        SQLHelper sqlhelper = new SQLHelper();
        /// <summary>
        /// Result table of DevcLeitoGetDoortb, replaced by a fresh table on each call.
        /// </summary>
        DataTable DataNoNameLei = null;
        /// <summary>
        /// Per-group table built by GetDoorInfo, replaced on each call and copied row by row into
        /// DataNoNameLei.
        /// </summary>
        DataTable DoorNoinpirv = null;
        /// <summary>
        /// Returns the SDate column of the holiday rows whose DevcNum equals jihao and whose
        /// DoorLei equals leibie.
        /// </summary>
        public DataTable ReturlDataRec(int jihao, int leibie)
        {
            StringBuilder Stb = new StringBuilder();
            Stb.Append("  select  SDate  from  M_Door_Holiday where DevcNum=@DevcNum and DoorLei=@DoorLei");

            SqlParameter[] Param ={
				 new SqlParameter("@DevcNum",SqlDbType.Int),new SqlParameter("@DoorLei",SqlDbType.Int)
			};
            Param[0].Value = jihao;
            Param[1].Value = leibie;
            // Query returns a DataSet, and only its first table is used.
            DataTable newobj1 = sqlhelper.Query(Stb.ToString(), Param).Tables[0];
            return newobj1;
        }
        public DataTable DevcLeitoGetDoortb(string DevcNum)
        {
            DataNoNameLei = new DataTable();
            DataNoNameLei.Columns.Add("DevcNo", typeof(string));
            DataNoNameLei.Columns.Add("DoorId", typeof(string));
            DataNoNameLei.Columns.Add("DoorName", typeof(string));
            DataNoNameLei.Columns.Add("DoorLei", typeof(string));
            StringBuilder Stb = new StringBuilder();
            Stb.Append("  select  *  from  M_DoorData where MachNo=@DevcNum");
            SqlParameter[] Param ={
				 new SqlParameter("@DevcNum",SqlDbType.Int)
			};
            // The device number string is converted to int. Non-numeric text throws
            // FormatException, and null becomes 0.
            Param[0].Value = Convert.ToInt32(DevcNum);
            DataTable newobj1 = sqlhelper.Query(Stb.ToString(), Param).Tables[0];
            DataTable newobj2 = null;
            // Only the device's first M_DoorData row is read. With no row, the method returns the
            // empty four-column table.
            if (newobj1.Rows.Count > 0)
            {
                #region//初始化通道
                //通道1枚举处理
                newobj2 = GetDoorInfo(DevcNum, newobj1.Rows[0]["DoorNumber"].ToString(), newobj1.Rows[0]["DoorName"].ToString(), newobj1.Rows[0]["DoorLeibie"].ToString());
                // Group 1 reads DoorNumber, DoorName and DoorLeibie. Groups 2 to 5 read the same
                // columns with suffixes 1 to 4.
                for (int i = 0; i < newobj2.Rows.Count; i++)
                {
                    DataRow dr1 = DataNoNameLei.NewRow();
                    dr1["DevcNo"] = newobj2.Rows[i]["DevcNo"];
                    dr1["DoorId"] = newobj2.Rows[i]["DoorId"];
                    dr1["DoorName"] = newobj2.Rows[i]["DoorName"];
                    dr1["DoorLei"] = newobj2.Rows[i]["DoorLei"];
                    DataNoNameLei.Rows.Add(dr1);
                }
                //通道2枚举处理
                newobj2 = GetDoorInfo(DevcNum, newobj1.Rows[0]["DoorNumber1"].ToString(), newobj1.Rows[0]["DoorName1"].ToString(), newobj1.Rows[0]["DoorLeibie1"].ToString());
                for (int i = 0; i < newobj2.Rows.Count; i++)
                {
                    DataRow dr1 = DataNoNameLei.NewRow();
                    dr1["DevcNo"] = newobj2.Rows[i]["DevcNo"];
                    dr1["DoorId"] = newobj2.Rows[i]["DoorId"];
                    dr1["DoorName"] = newobj2.Rows[i]["DoorName"];
                    dr1["DoorLei"] = newobj2.Rows[i]["DoorLei"];
                    DataNoNameLei.Rows.Add(dr1);
                }
                //通道3枚举处理
                newobj2 = GetDoorInfo(DevcNum, newobj1.Rows[0]["DoorNumber2"].ToString(), newobj1.Rows[0]["DoorName2"].ToString(), newobj1.Rows[0]["DoorLeibie2"].ToString());
                for (int i = 0; i < newobj2.Rows.Count; i++)
                {
                    DataRow dr1 = DataNoNameLei.NewRow();
                    dr1["DevcNo"] = newobj2.Rows[i]["DevcNo"];
                    dr1["DoorId"] = newobj2.Rows[i]["DoorId"];
                    dr1["DoorName"] = newobj2.Rows[i]["DoorName"];
                    dr1["DoorLei"] = newobj2.Rows[i]["DoorLei"];
                    DataNoNameLei.Rows.Add(dr1);
                }
                //通道4枚举处理
                newobj2 = GetDoorInfo(DevcNum, newobj1.Rows[0]["DoorNumber3"].ToString(), newobj1.Rows[0]["DoorName3"].ToString(), newobj1.Rows[0]["DoorLeibie3"].ToString());
                for (int i = 0; i < newobj2.Rows.Count; i++)
                {
                    DataRow dr1 = DataNoNameLei.NewRow();
                    dr1["DevcNo"] = newobj2.Rows[i]["DevcNo"];
                    dr1["DoorId"] = newobj2.Rows[i]["DoorId"];
                    dr1["DoorName"] = newobj2.Rows[i]["DoorName"];
                    dr1["DoorLei"] = newobj2.Rows[i]["DoorLei"];
                    DataNoNameLei.Rows.Add(dr1);
                }
                //通道5枚举处理
                newobj2 = GetDoorInfo(DevcNum, newobj1.Rows[0]["DoorNumber4"].ToString(), newobj1.Rows[0]["DoorName4"].ToString(), newobj1.Rows[0]["DoorLeibie4"].ToString());
                for (int i = 0; i < newobj2.Rows.Count; i++)
                {
                    DataRow dr1 = DataNoNameLei.NewRow();
                    dr1["DevcNo"] = newobj2.Rows[i]["DevcNo"];
                    dr1["DoorId"] = newobj2.Rows[i]["DoorId"];
                    dr1["DoorName"] = newobj2.Rows[i]["DoorName"];
                    dr1["DoorLei"] = newobj2.Rows[i]["DoorLei"];
                    DataNoNameLei.Rows.Add(dr1);
                }
                #endregion
            }
            return DataNoNameLei;
        }
        /// <summary>
        /// Pairs the three lists by position, so the row count equals the number of ids. For
        /// example, DoorNo "1,2", DoorName "A,B" and DoorLei "0,1" give rows (dev,1,A,0) and
        /// (dev,2,B,1). A name or class list shorter than the id list throws
        /// ArgumentOutOfRangeException, and extra entries are ignored.
        /// </summary>
        private DataTable GetDoorInfo(string DevcNo, string DoorNo, string DoorName, string DoorLei)//DoorNo:门的编号，DoorName:门的名称，DoorLei：门的类型
        {
            DoorNoinpirv = new DataTable();
            DoorNoinpirv.Columns.Add("DevcNo", typeof(string));
            DoorNoinpirv.Columns.Add("DoorId", typeof(string));
            DoorNoinpirv.Columns.Add("DoorName", typeof(string));
            DoorNoinpirv.Columns.Add("DoorLei", typeof(string));
            List<string> listDoorNo = GetDoorlt(DoorNo);
            List<string> listDoorName = GetDoorlt(DoorName);
            List<string> listDoorLei = GetDoorlt(DoorLei);
            for (int i = 0; i < listDoorNo.Count; i++)
            {
                DataRow dr = DoorNoinpirv.NewRow();
                dr["DevcNo"] = DevcNo;
                dr["DoorId"] = listDoorNo[i];
                dr["DoorName"] = listDoorName[i];
                dr["DoorLei"] = listDoorLei[i];
                DoorNoinpirv.Rows.Add(dr);
            }
            return DoorNoinpirv;
        }
        /// <summary>
        /// Split without options keeps empty pieces: "1,,3" gives three items and "" gives one
        /// empty item, so an empty column still produces one row. A null string throws.
        /// </summary>
        private List<string> GetDoorlt(string str)
        {
            List<string> listDoor = new List<string>();
            listDoor.AddRange(str.Split(','));
            return listDoor;
        }
        /// <summary>
        /// model holds the date strings to store for device jihao and class DoorLei. The result is
        /// true only if the last insert reported a positive count.
        /// </summary>
        public bool Add(List<string> model, int jihao, int DoorLei)
        {
            int rows = 0; ;
            StringBuilder Stb = new StringBuilder();
            Stb.Append("select count(sDate) from M_Door_Holiday  where DevcNum=@DevcNum and  DoorLei=@DoorLei");
            SqlParameter[] Param ={
				 new SqlParameter("@DevcNum",SqlDbType.Int),new SqlParameter("@DoorLei",SqlDbType.Int)
			};
            Param[0].Value = jihao;
            Param[1].Value = DoorLei;
            DataTable newobj1 = sqlhelper.Query(Stb.ToString(), Param).Tables[0];
            // An aggregate count without GROUP BY always returns exactly one row, so Rows[0]
            // exists.
            string st = newobj1.Rows[0][0].ToString();
            // A count of "0" means there is nothing to clear, so the else branch inserts directly.
            if (newobj1.Rows.Count > 0 && newobj1.Rows[0][0].ToString() != "0")
            {
                StringBuilder Stb1 = new StringBuilder();
                Stb1.Append("delete from M_Door_Holiday  where DevcNum=@DevcNum and  DoorLei=@DoorLei");
                SqlParameter[] Param1 ={
				 new SqlParameter("@DevcNum",SqlDbType.Int),new SqlParameter("@DoorLei",SqlDbType.Int)
			};
                Param1[0].Value = jihao;
                Param1[1].Value = DoorLei;
                int rows1 = sqlhelper.ExecuteSql(Stb1.ToString(), Param1);
                // The new dates are inserted only when the delete removed at least one row.
                // Otherwise the method returns false.
                if (rows1 > 0)
                {
                    StringBuilder sqasd = new StringBuilder();
                    sqasd.Append("insert into M_Door_Holiday(");
                    sqasd.Append("sDate,DevcNum,DoorLei)");
                    sqasd.Append(" values (");
                    sqasd.Append("@sDate ,@DevcNum,@DoorLei)");
                    // All three parameters are VarChar of size 10, so the integer arguments are
                    // sent as text and longer date strings are cut to 10 characters.
                    SqlParameter[] parame ={
				             new SqlParameter("@sDate", SqlDbType.VarChar,10),
					         new SqlParameter("@DevcNum", SqlDbType.VarChar,10),
                             new SqlParameter("@DoorLei", SqlDbType.VarChar,10)
			        };
                    // The same parameter array is reused for every insert, with only its values
                    // reassigned.
                    for (int i = 0; i < model.Count; i++)
                    {
                        parame[0].Value = model[i];
                        parame[1].Value = jihao;
                        parame[2].Value = DoorLei;
                        rows = sqlhelper.ExecuteSql(sqasd.ToString(), parame);
                        // The loop stops early only if ExecuteSql reports a negative count. The
                        // result is judged from the last insert alone.
                        if (rows < 0)
                        {
                            break;
                        }
                    }
                    // An empty model list leaves rows at 0, so the method returns false after the
                    // old dates are already deleted.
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
                // No existing dates: the same insert loop runs without a delete.
                StringBuilder sqasd = new StringBuilder();
                sqasd.Append("insert into M_Door_Holiday(");
                sqasd.Append("sDate,DevcNum,DoorLei)");
                sqasd.Append(" values (");
                sqasd.Append("@sDate ,@DevcNum,@DoorLei)");
                SqlParameter[] parame ={
				             new SqlParameter("@sDate", SqlDbType.VarChar,10),
					         new SqlParameter("@DevcNum", SqlDbType.VarChar,10),
                             new SqlParameter("@DoorLei", SqlDbType.VarChar,10)
			        };
                for (int i = 0; i < model.Count; i++)
                {
                    parame[0].Value = model[i];
                    parame[1].Value = jihao;
                    parame[2].Value = DoorLei;
                    rows = sqlhelper.ExecuteSql(sqasd.ToString(), parame);
                    if (rows < 0)
                    {
                        break;
                    }
                }
                // Here too, an empty list returns false.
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
    }
}
