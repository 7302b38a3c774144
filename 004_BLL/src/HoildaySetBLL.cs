/*
 * Saves and reads holiday settings through a HoildaySetDAL, keyed by jihao and a door category
 * value, and looks up door types for a device. All three methods forward unchanged.
 */
using System.Collections.Generic;
using System.Data;
using SQLDAL;
namespace BLL
{
    public class HoildaySetBLL
    {
        private SQLDAL.HoildaySetDAL DAL = new HoildaySetDAL();
        /// <summary>
        /// 保存假日设置
        /// </summary>
        /// <param name="model"></param>
        /// <param name="jihao"></param>
        /// <param name="DoorLei"></param>
        /// <returns></returns>
        public bool Add(List<string> model, int jihao, int DoorLei)
        {
            // The string list and both ints go to the DAL as given; the bool is the DAL's success
            // result.
            return DAL.Add(model, jihao, DoorLei);
        }
        /// <summary>
        /// Reads back records for one jihao and leibie pair.
        /// </summary>
        public DataTable ReturlDataRec(int jihao, int leibie)
        {
            return DAL.ReturlDataRec(jihao, leibie);
        }
        /// <summary>
        /// 设备类型、门分类关联获取门类型
        /// </summary>
        /// <param name="DevcNum"></param>
        /// <returns></returns>
        public DataTable DevcLeitoGetDoortb(string DevcNum)
        {
            return DAL.DevcLeitoGetDoortb(DevcNum);
        }


    }
}
