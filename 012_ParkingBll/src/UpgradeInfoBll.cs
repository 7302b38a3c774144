/*
 * Passes upgrade-record calls straight through to one UpgradeInfoDAL held by each UpgradeInfoBll
 * object: adding a record, changing its status and type by main/sub version pair or by ID, and
 * reading the rows for a current version. Each method returns the data layer's result unchanged
 * and adds no checks of its own, so null, empty or unknown versions and IDs get whatever handling
 * the data layer gives them.
 */
using ParkingData;
using ParkingModel;
using System.Data;

namespace ParkingBll
{
    public class UpgradeInfoBll
    {
        /// <summary>
        /// Created with the object and used by every method, so all calls on one UpgradeInfoBll go
        /// through the same data-access instance.
        /// </summary>
        private UpgradeInfoDAL dal = new UpgradeInfoDAL();
        public int AddUpgradeInfo(UpgradeInfo model)
        {
            return dal.AddUpgradeInfo(model);
        }
        /// <summary>
        /// 修改升级状态,通过主版本和副版本号进行修改
        /// </summary>
        /// <param name="version"></param>
        /// <param name="subVersion"></param>
        /// <param name="upgradeStatus"></param>
        /// <returns></returns>
        public int UpdateUpgradeInfoByVersion(string version, string subVersion, int upgradeStatus,int upgradeType)
        {
            return dal.UpdateUpgradeInfoByVersion(version, subVersion, upgradeStatus, upgradeType);
        }
        /// <summary>
        /// 修改升级状态,通过ID进行修改
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="upgradeStatus"></param>
        /// <returns></returns>
        public int UpdateUpgradeInfoByID(int ID, int upgradeStatus,int upgradeType)
        {
            return dal.UpdateUpgradeInfoByID(ID, upgradeStatus, upgradeType);
        }

        /// <summary>
        /// 修改版本升级的版本IDandIP，及升级状态
        /// </summary>
        /// <param name="ID">升级的ID</param>
        /// <param name="upgradeStatus">升级状态</param>
        /// <param name="UpgradeVersion">升级的主版本号</param>
        /// <param name="UpgradeSubVersion">升级的副版本号</param>
        /// <returns></returns>
        public int UpdateUpgradeInfoByID(int ID, int upgradeStatus, string UpgradeVersion, string UpgradeSubVersion, int upgradeType)
        {
            // Unlike the three-argument overload above, this one also passes the target main and
            // sub version numbers, so a caller that knows them records them together with the
            // status and type.
            return dal.UpdateUpgradeInfoByID(ID, upgradeStatus, UpgradeVersion, UpgradeSubVersion, upgradeType);
        }
        /// <summary>
        /// 通过当前版本主版本和副版本返回当前需要升级的版本相关信息
        /// </summary>
        /// <param name="version">当前版本主版本</param>
        /// <param name="subVersion">当前版本副版本</param>
        /// <returns></returns>
        public DataTable GetUpgradeInfoByCurrentVersion(string version, string subVersion)
        {
            return dal.GetUpgradeInfoByCurrentVersion(version, subVersion);
        }
    }
}
