/*
 * Base for this namespace's request and reply models: charset and version always read as fixed
 * values whatever is assigned, and service is virtual.
 */
namespace ParkingModel.ETC.SuTong
{
    public class ModelBase
    {
        public string charset { get { return "00";} set { } }
        public string version { get { return "1.0"; } set { } }

        /// <summary>
        /// 服务名称（必须字段）
        /// </summary>
        public virtual string service { get; set; }
    }
}
