using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace SQLDAL.db
{
    /// <summary>
    /// 按实体的公共属性生成参数化的 insert/update 语句（属性名即列名）
    /// </summary>
    internal static class EntitySql
    {
        private static IEnumerable<PropertyInfo> Props(object model, string[] skip)
        {
            // Every readable public property becomes a column, so the entity must have no property
            // without a matching column. skip names match case-insensitively.
            return model.GetType().GetProperties().Where(p => p.CanRead && !skip.Contains(p.Name, StringComparer.OrdinalIgnoreCase));
        }

        private static SqlParameter Param(object model, PropertyInfo p)
        {
            return new SqlParameter("@" + p.Name, p.GetValue(model, null) ?? DBNull.Value);
        }

        /// <summary>插入一行，skip 为不写入的列（如自增ID）</summary>
        public static int Insert(SQLHelper db, string table, object model, params string[] skip)
        {
            var ps = Props(model, skip).ToList();
            // The column list and the parameter list come from the same list, so they stay in the
            // same order.
            string sql = "insert into " + table + "(" + string.Join(",", ps.Select(p => p.Name)) + ") values (" + string.Join(",", ps.Select(p => "@" + p.Name)) + ")";
            return db.ExecuteSql(sql, ps.Select(p => Param(model, p)).ToArray());
        }

        /// <summary>按 key 列更新一行</summary>
        public static int Update(SQLHelper db, string table, object model, string key, params string[] skip)
        {
            // The key is left out of the set list and added back as the where parameter, so it is
            // never overwritten. Example: key Id with Id and Name gives "update T set Name=@Name
            // where Id=@Id".
            var ps = Props(model, skip.Concat(new[] { key }).ToArray()).ToList();
            // GetProperty matches case exactly, so key must be spelled as the property is.
            PropertyInfo k = model.GetType().GetProperty(key);
            string sql = "update " + table + " set " + string.Join(",", ps.Select(p => p.Name + "=@" + p.Name)) + " where " + key + "=@" + key;
            return db.ExecuteSql(sql, ps.Concat(new[] { k }).Select(p => Param(model, p)).ToArray());
        }
    }
}
