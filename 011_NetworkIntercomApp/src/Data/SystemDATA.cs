using System.Collections.Generic;
using System.Data;
using NetworkIntercomApp.Utils.SqlHelper;

namespace NetworkIntercomApp.Data
{
    public class SystemDATA
    {
        /// <summary>
        /// 获取系统参数内容（SetName -> SetValue）
        /// </summary>
        public Dictionary<string, string> GetSystemParameter()
        {
            Dictionary<string, string> dicSystemParameter = new Dictionary<string, string>();
            foreach (DataRow row in DbHelperSQL.GetTable("select * from zh_SystemParameter").Rows)
            {
                // A repeated SetName keeps the last row; a NULL SetValue becomes "".
                dicSystemParameter[row["SetName"].ToString()] = row["SetValue"].ToString();
            }
            return dicSystemParameter;
        }
    }
}
