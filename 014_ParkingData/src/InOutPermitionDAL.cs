/*
 * Gives table access to InOutPermition rows, which tie controller numbers and card types to week
 * days and a time window. Query and Delete add a caller-written where clause, and GetModel maps
 * Query's rows to entities through GetEntities. AddModel and UpdateModel run one parameterised
 * statement for each list item and add up the affected row counts. DeleteModel joins all IDs into
 * a single IN statement. GetEntity and ListToDataTable are protected mapping helpers that this
 * class itself never calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text;
using ParkingModel;
using ParkingSqlHelper;

namespace ParkingData
{
    public class InOutPermitionDAL
    {
        /// <summary>
        /// 将数据库操作返回结果转化为单一实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="table"></param>
        /// <returns></returns>
        protected T GetEntity<T>(DataTable table) where T : new()
        {
            // A null table gives default(T), which is null for class types.
            if (table == null)
            {
                return default(T);
            }

            T istance = new T();

            // Every row writes into the same instance, so the last row's non-null value wins for
            // each property. An empty table gives a new T whose properties are all at their
            // default values.
            foreach (DataRow dr in table.Rows)
            {
                foreach (PropertyInfo pr in istance.GetType().GetProperties())
                {
                    // Properties with no matching column, and DBNull cells, leave the property at
                    // its current value.
                    if (dr.Table.Columns.Contains(pr.Name))
                    {
                        if (DBNull.Value != dr[pr.Name])
                        {
                            pr.SetValue(istance, Convert.ChangeType(dr[pr.Name], pr.PropertyType), null);
                        }
                    }
                }
            }

            return istance;
        }

        /// <summary>
        /// 将数据库表数据转换为实体集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="table"></param>
        /// <returns></returns>
        protected List<T> GetEntities<T>(DataTable table) where T : new()
        {
            // A null table gives null, while an empty table gives an empty list. Callers such as
            // GetModel must handle both.
            if (table == null)
            {
                return null;
            }

            T t;
            Type type;

            List<T> entitys = new List<T>();
            foreach (DataRow dr in table.Rows)
            {
                t = new T();

                // Unlike GetEntity, every public property of T must have a column of the same
                // name, because dr[pr.Name] is read without any check.
                foreach (PropertyInfo pr in t.GetType().GetProperties())
                {
                    if (DBNull.Value == dr[pr.Name])
                    {
                        continue;
                    }

                    type = pr.PropertyType;
                    // Convert.ChangeType cannot target Nullable<>, so for a nullable property the
                    // cell's own runtime type is used. For example, an int cell gives an int, and
                    // SetValue then boxes it into int?.
                    if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        type = dr[pr.Name].GetType();
                    }

                    pr.SetValue(t, Convert.ChangeType(dr[pr.Name], type), null);
                }

                entitys.Add(t);
            }

            return entitys;
        }


        /// <summary>
        /// 将数据实体集合转为表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entitys"></param>
        /// <returns></returns>
        protected DataTable ListToDataTable<T>(List<T> entitys)
        {
            //检查实体集合不能为空
            if (entitys == null || entitys.Count < 1)
            {
                // An empty or null list gives a table with no columns at all.
                return new DataTable();
            }
            //取出第一个实体的所有Propertie
            Type entityType = entitys[0].GetType();

            PropertyInfo[] entityProperties = entityType.GetProperties();

            //生成DataTable的structure
            DataTable dt = new DataTable("dt");
            for (int i = 0; i < entityProperties.Length; i++)
            {

                // Columns are added without a type, so each one is a string column, and Rows.Add
                // converts each property value to text.
                dt.Columns.Add(entityProperties[i].Name);
            }
            //将所有entity添加到DataTable中
            foreach (object entity in entitys)
            {
                //检查所有的的实体都为同一类型
                if (entity.GetType() != entityType)
                {
                    throw new Exception("要转换的集合元素类型不一致");
                }
                object[] entityValues = new object[entityProperties.Length];
                for (int i = 0; i < entityProperties.Length; i++)
                {
                    entityValues[i] = entityProperties[i].GetValue(entity, null);
                }
                dt.Rows.Add(entityValues);
            }
            return dt;
        }

        /// <summary>
        /// 按条件查询
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable Query(string where)
        {
            string strsql = "SELECT * FROM InOutPermition";
            // The where text is appended unchanged after " where ", so it must be a valid SQL
            // condition. Null or blank text returns every row.
            if (where != null && "" != where.Trim())
            {
                strsql = strsql + " where " + where;
            }

            DataTable dt = DbHelper.GetTable(strsql, null);

            return dt;
        }

        /// <summary>
        /// 按条件查询-实体集合返回
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public List<InOutPermition> GetModel(string where)
        {
            DataTable dt = Query(where);
            List<InOutPermition> models = GetEntities<InOutPermition>(dt);
            return models;
        }

        /// <summary>
        /// 增加实体到表
        /// </summary>
        /// <param name="lst"></param>
        /// <returns></returns>
        public int AddModel(List<InOutPermition> lst)
        {
            // A null or empty list returns 0 without touching the database.
            if (lst == null || !(lst.Count > 0))
            {
                return 0;
            }

            #region "SQL"

            string strsql = @"insert into InOutPermition (CtrlNumbers,CardTypes,WeekDays,TimeBegin,TimeEnd)
                             values (@CtrlNumbers,@CardTypes,@WeekDays,@TimeBegin,@TimeEnd)";

            InOutPermition model;

            // The parameters are matched by name, not by position, so this array's order only has
            // to agree with the indexes assigned below.
            SqlParameter[] prams =
            {
                 new SqlParameter("@CardTypes", SqlDbType.NVarChar,100),
                 new SqlParameter("@WeekDays", SqlDbType.NVarChar,50),
                 new SqlParameter("@TimeBegin", SqlDbType.DateTime),
                 new SqlParameter("@TimeEnd", SqlDbType.DateTime),
                 new SqlParameter("@CtrlNumbers", SqlDbType.NVarChar,100),
            };

            #endregion

            int count = 0;
            for (int i = 0; i < lst.Count; i++)
            {
                model = lst[i];

                prams[0].Value = model.CardTypes;
                prams[1].Value = model.WeekDays;
                prams[2].Value = model.TimeBegin;
                prams[3].Value = model.TimeEnd;
                prams[4].Value = model.CtrlNumbers;

                // Each item runs its own insert, and count adds up the rows the database reports.
                // For three items that is normally 3.
                count += DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, strsql, prams, null);
            }

            return count;
        }

        /// <summary>
        /// 更新实体到表
        /// </summary>
        /// <param name="lst"></param>
        /// <returns></returns>
        public int UpdateModel(List<InOutPermition> lst)
        {
            if (lst == null || !(lst.Count > 0))
            {
                return 0;
            }

            #region "SQL"

            // Rows are matched by ID, so an item whose ID is not in the table changes nothing and
            // adds 0 to count.
            string strsql = @"Update InOutPermition set CtrlNumbers=@CtrlNumbers,CardTypes=@CardTypes,
                              WeekDays=@WeekDays,TimeBegin=@TimeBegin,TimeEnd=@TimeEnd where ID=@ID";

            InOutPermition model;

            SqlParameter[] prams =
            {
                 new SqlParameter("@CardTypes", SqlDbType.NVarChar,100),
                 new SqlParameter("@WeekDays", SqlDbType.NVarChar,50),
                 new SqlParameter("@TimeBegin", SqlDbType.DateTime),
                 new SqlParameter("@TimeEnd", SqlDbType.DateTime),
                 new SqlParameter("@CtrlNumbers", SqlDbType.NVarChar,100),
                 new SqlParameter("@ID", SqlDbType.Int),
            };

            #endregion

            int count = 0;
            for (int i = 0; i < lst.Count; i++)
            {
                model = lst[i];

                prams[0].Value = model.CardTypes;
                prams[1].Value = model.WeekDays;
                prams[2].Value = model.TimeBegin;
                prams[3].Value = model.TimeEnd;
                prams[4].Value = model.CtrlNumbers;
                prams[5].Value = model.ID;

                count += DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, strsql, prams, null);
            }

            return count;
        }

        /// <summary>
        /// 删除-通过ID
        /// </summary>
        /// <param name="lst"></param>
        /// <returns></returns>
        public int DeleteModel(List<InOutPermition> lst)
        {
            if (lst == null || !(lst.Count > 0))
            {
                return 0;
            }

            int count;
            // The IDs are put into the text, not passed as parameters. For items with ID 3 and 7,
            // the builder holds "3,7,", the trailing comma is removed, and the statement becomes
            // "delete from InOutPermition where ID IN (3,7)".
            string strsql = @"delete from InOutPermition where ID IN ({0})";
            count = 0;
            StringBuilder strIDs = new StringBuilder();
            InOutPermition model;
            for (int i = 0; i < lst.Count; i++)
            {
                model = lst[i];
                strIDs.AppendFormat("{0},", model.ID);
            }

            if (strIDs.Length > 0)
            {
                strIDs.Remove(strIDs.Length - 1, 1);

                // One statement removes all the listed IDs, so count is the number of rows
                // actually deleted, not the list length.
                count += DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, string.Format(strsql, strIDs.ToString()), null);
            }

            return count;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public int Delete(string where)
        {
            int count;
            string strsql = "delete from InOutPermition ";
            // With a null or blank where, the statement has no condition and removes every row in
            // InOutPermition.
            if (where != null && "" != where.Trim())
            {
                strsql = strsql + "where " + where;
            }

            count = DbHelper.ExecuteNonQuery(System.Data.CommandType.Text, strsql, null);
            return count;
        }


    }
}
