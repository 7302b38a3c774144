/*
 * Exit record for one car: order, plate, type, exit and entry times, gate, operator and image
 * path, the total amount with coupon and wallet portions, and several sync and upload flags.
 * Nullable ints keep an unset flag distinct from zero, while synflag, CMBIsUpload and
 * SuTongUploaded are not nullable and start as 0 or false.
 */
using System;

namespace ParkingModel
{
    public class zh_OutCar
    {
        public int id { get; set; }
        public string orderNo { get; set; }
        public string carNo { get; set; }
        public string carType { get; set; }
        public string outTime { get; set; }
        public string gateName { get; set; }
        public string operatorName { get; set; }
        public string imgpath { get; set; }
        /// <summary>
        /// totalAmount, couponMoney and walletPayMoney are non-nullable decimals, so an unset
        /// amount reads as 0; couponId is the only nullable field among them.
        /// </summary>
        public decimal totalAmount { get; set; }
        public Nullable<int> couponId { get; set; }
        public decimal couponMoney { get; set; }
        public decimal walletPayMoney { get; set; }
        public Nullable<int> ycflag { get; set; }
        public Nullable<int> imgflag { get; set; }
        public int synflag { get; set; }
        public string freeReason { get; set; }
        /// <summary>
        /// 图片在阿里云路径
        /// </summary>
        public string imgUrl { get; set; }
        /// <summary>
        /// 转存阿里云状态（0需要转存，1已经转存，5转存失败）
        /// </summary>
        public Nullable<int> imgUrlFlag { get; set; }
        /// <summary>
        /// 轴创工行是否已操作
        /// </summary>
        public int CMBIsUpload { get; set; } //0代表出场,1代表通知出场
        /// <summary>
        /// 入场时间
        /// </summary>
        public string enterTime { get; set; }

        public string AxisUpload { get; set; }

        /// <summary>
        /// 苏通卡是否上传（0-未上传，1-已上传）
        /// </summary>
        public bool SuTongUploaded { get; set; }
    }
}
