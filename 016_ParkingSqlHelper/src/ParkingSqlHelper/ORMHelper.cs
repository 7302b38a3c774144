using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace ParkingSqlHelper
{
    /// <summary>
    /// DataTable 行转实体：按列名给同名公共属性赋值
    /// </summary>
    public static class ORMHelper
    {
        public static List<T> GetEntities<T>(DataTable table) where T : new()
        {
            // A null table gives null, not an empty list.
            if (table == null) return null;
            List<T> list = new List<T>();
            PropertyInfo[] props = typeof(T).GetProperties();
            foreach (DataRow row in table.Rows)
            {
                T model = new T();
                foreach (PropertyInfo p in props)
                {
                    // Read-only properties, missing columns and DBNull cells leave the property at
                    // its default.
                    if (!p.CanWrite || !table.Columns.Contains(p.Name) || row[p.Name] == DBNull.Value) continue;
                    // Convert.ChangeType cannot target Nullable<T>, so an int? property converts
                    // to int first.
                    Type type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    // A value that cannot be converted throws, and one bad cell fails the whole
                    // call.
                    p.SetValue(model, Convert.ChangeType(row[p.Name], type), null);
                }
                list.Add(model);
            }
            return list;
        }
    }
}
