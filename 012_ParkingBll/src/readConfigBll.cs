/*
 * Forwards configuration reads to a readConfigdll instance: integer settings such as free
 * durations and total spaces, and parameter tables chosen either by computer name or by park
 * number.
 */
using System.Data;
using ParkingData;
using ParkingModel;

namespace ParkingBll
{
    public class readConfigBll
    {
        ParkingData.readConfigdll dal = new ParkingData.readConfigdll();

        /// <summary>
        /// 免费时长
        /// </summary>
        /// <returns></returns>
        public int getFreeMinTime()
        {
            return dal.getFreeMinTime();
        }

        /// <summary>
        /// 免费时长
        /// </summary>
        /// <returns></returns>
        public int getFreeMinJTime()
        {
            return dal.getFreeMinJTime();
        }

        /// <summary>
        /// 总车位
        /// </summary>
        /// <returns></returns>
        public int getTotalCarSpace()
        {
            // reserveParkSpaceBll takes this as the base capacity before it applies the
            // ParkingSpaceIncreaseOrDecrease adjustment.
            return dal.getTotalCarSpace();
        }

        /// <summary>
        /// 读取收费系统参数
        /// </summary>
        /// <param name="PCName"></param>
        /// <returns></returns>
        public System.Data.DataTable GetSystemParameter(string PCName)
        {
            // The string overload looks up parameters by computer name and the int overload by
            // park number, so the argument type picks the query.
            return dal.GetSystemParameter(PCName);
        }

        /// <summary>
        /// 根据车场编号读取系统参数
        /// </summary>
        /// <param name="ParkNo"></param>
        /// <returns></returns>
        public System.Data.DataTable GetSystemParameter(int ParkNo)
        {
            return dal.GetSystemParameter(ParkNo);
        }
    }
}
