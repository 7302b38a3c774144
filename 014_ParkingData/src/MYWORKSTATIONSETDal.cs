/*
 * Reads workstation parameter rows from MYWORKSTATIONSET as models, optionally filtered by a raw
 * SQL condition whose @ placeholders are supplied through lstParam.
 */
using ParkingModel;
using ParkingSqlHelper;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ParkingData
{
    /// <summary>
    /// 工作站参数表
    /// </summary>
    public class MYWORKSTATIONSETDal
    {

        /// <summary>
        /// A blank or null where returns every row of the table.
        /// </summary>
        public List<MYWORKSTATIONSET> GetModel(string where = null, List<SqlParameter> lstParam = null)
        {
            string sql = string.Format("SELECT * FROM [{0}]", "MYWORKSTATIONSET");
            if (!string.IsNullOrWhiteSpace(where))
            {
                sql += " where " + where;
            }
            var dt = DbHelper.GetTable(sql, lstParam);

            var entityList = ORMHelper.GetEntities<MYWORKSTATIONSET>(dt);
            return entityList;
        }
    }
}
