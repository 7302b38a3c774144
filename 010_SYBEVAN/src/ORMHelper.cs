/*
 * Maps between ADO.NET rows and plain objects by reflection, matching public property names to
 * column names. GetEntity fills one new object from a row. GetEntities applies GetEntity to each
 * row of a table in order. ListToDataTable goes the other way: it takes its columns from the
 * properties of the first element's runtime type and adds one row per element.
 */
using System;
using System.Data;
using System.Reflection;
using System.Collections.Generic;
namespace SYBEVAN
{
    /// <summary>
    /// 实体 DataTable互转 帮助类
    /// </summary>
    public class ORMHelper
    {

        /// <summary>
        /// 将 单条记录转换为实体
        /// </summary>
        /// <typeparam name="T">实体</typeparam>
        /// <param name="row">待处理的记录</param>
        /// <returns>实体</returns>
        public static T GetEntity<T>(DataRow row) where T : new()
        {
            // A null row gives default(T), which is null when T is a class.
            if (row == null) return default(T);

            T model = new T();

            // Properties without a matching column, and properties whose column holds DBNull, keep
            // whatever value the parameterless constructor gave them.
            foreach (PropertyInfo item in model.GetType().GetProperties())
            {
                if (row.Table.Columns.Contains(item.Name))
                {
                    if (DBNull.Value != row[item.Name])
                    { 
                        Type type = item.PropertyType;

                        // Convert.ChangeType cannot target Nullable<T>, so the underlying type of
                        // the nullable property is used as the conversion target instead.
                        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                        {  
                            type = Nullable.GetUnderlyingType(type);
                        }
                        // If Convert.ChangeType cannot convert the column value, for example the
                        // text "abc" into an int property, the exception propagates and no partly
                        // filled object is returned.
                        item.SetValue(model, Convert.ChangeType(row[item.Name], type), null);
                    }
                }
            }
            return model;
        }

        /// <summary>
        /// 将数据集结果转换为实体
        /// </summary>
        /// <typeparam name="T">实体</typeparam>
        /// <param name="table">待处理的数据表</param>
        /// <returns>最终形成结果集</returns>
        public static List<T> GetEntities<T>(DataTable table) where T : new()
        {
            // A null table gives null, while a table with no rows gives an empty list, so callers
            // must handle both cases.
            if (table == null) return null;

            List<T> model = new List<T>();

            foreach (DataRow row in table.Rows)
            {
                T t = GetEntity<T>(row);
                model.Add(t);
            }
            return model;
        }



        /// <summary>
        /// 将集合类转换成DataTable
        /// </summary>
        /// <param name="entitys">集合</param>
        /// <returns></returns>
        public static DataTable ListToDataTable<T>(List<T> entitys)
        {
            if (entitys == null || entitys.Count < 1)
            {
                return new DataTable();
            }
            // The first element's runtime type decides the columns. A null first element throws
            // here.
            Type entityType = entitys[0].GetType();
            PropertyInfo[] entityProperties = entityType.GetProperties();
            DataTable dt = new DataTable("dt");
            for (int i = 0; i < entityProperties.Length; i++)
            {
                // Columns.Add(name) creates columns of type string, so each property value is
                // stored as text when its row is added.
                dt.Columns.Add(entityProperties[i].Name);
            }
            foreach (T entity in entitys)
            {
                //检查所有的的实体都为同一类型
                object entityTemp = entity;
                // The check compares exact runtime types, so an element whose type derives from
                // the first element's type is rejected as well.
                if (entityTemp.GetType() != entityType)
                {
                    throw new Exception("要转换的集合元素类型不一致");
                }
                object[] entityValues = new object[entityProperties.Length];
                for (int i = 0; i < entityProperties.Length; i++)
                {
                    // Values are read in the same GetProperties order used to create the columns,
                    // so each value lands in the column named after its property.
                    entityValues[i] = entityProperties[i].GetValue(entityTemp, null);
                }
                dt.Rows.Add(entityValues);
            }
            return dt;
        }

    }
}
