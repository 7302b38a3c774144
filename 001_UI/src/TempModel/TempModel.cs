using System;

namespace UI.TempModel
{
    /// <summary>
    /// Serializable lets the runtime serializers copy instances, so any property type added here
    /// must also be serializable. Amounts and times are held as strings, so every caller parses
    /// them itself. CardType also holds its digit codes as text.
    /// </summary>
    [System.Serializable]
    public class TempModel
    {
        /// <summary>
        /// 卡片编号
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// 卡片类型： 0= 临时， 1=固定 2 脱机临时  3  脱己固化
        /// </summary>
        public string CardType { get; set; }

        /// <summary>
        /// 入场时间
        /// </summary>
        public string inDateTime { get; set; }
        /// <summary>
        /// This value is kept apart from inDateTime. Nothing in this class keeps the two in step.
        /// </summary>
        public string inDateTimeReal { get; set; }

        /// <summary>
        /// 出场时间
        /// </summary>
        public string outDateTime { get; set; }

        /// <summary>
        /// 计算金额
        /// </summary>
        public string Money { get; set; }

        /// <summary>
        /// 车辆名称或出场名称
        /// </summary>
        public string OutName { get; set; }
        /// <summary>
        /// 余数
        /// </summary>
        public int modulus { get; set; }
        /// <summary>
        /// 车牌号
        /// </summary>
        public string CPH { get; set; }

        /// <summary>
        /// 入场图片
        /// </summary>
        public string InPic { get; set; }

        /// <summary>
        /// 出场图片
        /// </summary>
        public string OutPic { get; set; }

        /// <summary>
        /// 车牌颜色
        /// </summary>
        public int iCPHColor { get; set; }

        /// <summary>
        /// 优惠方式
        /// </summary>
        public int iYHMode { get; set; }

        /// <summary>
        /// 优惠介质ID  
        /// </summary>
        public int iYHJH { get; set; }

        /// <summary>
        /// 优惠介质号 0001
        /// </summary>
        public string sYHAdr { get; set; }

        /// <summary>
        /// 优惠方式： 金额  时间  比率 F  H  T
        /// </summary>
        public string sYHType { get; set; }

        /// <summary>
        /// 优惠值
        /// </summary>
        public decimal sYHValue { get; set; }

        /// <summary>
        /// 优惠id
        /// </summary>
        public int iYHID { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        public string orderNo { get; set; }
        /// <summary>
        /// 流水号
        /// </summary>
        public string FlowNumber { get; set; }

        /// <summary>
        /// 手机端
        /// </summary>
        public string Temp4 { get; set; }

        /// <summary>
        /// 临时车辆收费备注
        /// </summary>
        public string strMonthChargeMemo { get; set; }

        /// <summary>
        /// 入闸识别句柄 
        /// </summary>
        public int iRobotHandle { get; set; }

        /// <summary>
        /// 长款做费模式
        /// </summary>
        public bool bCkzNoMoney { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string sUserNo { get; set; }

        /// <summary>
        /// 超修距
        /// </summary>
        public string strMaximumCharge { get; set; }
    }

    /// <summary>
    /// This class is not marked Serializable. pImgFull is a bare address: copying the model copies
    /// the address, not the image. This class neither allocates nor releases that memory, so
    /// whoever owns it decides how long it stays valid.
    /// </summary>
    public class VzPlayModel
    {
        /// <summary>
        /// 车牌识别出来的结果
        /// </summary>
        public string strCPH { get; set; }

        public int ihandle { get; set; }

        /// <summary>
        /// 图像数据
        /// </summary>
        public IntPtr pImgFull { get; set; }

        public int iWidth { get; set; }

        public int iHeight { get; set; }


        /// <summary>
        /// 路径
        /// </summary>
        public string strFile { get; set; }

        /// <summary>
        /// 全景图
        /// </summary>
        public string strFileJpge { get; set; }

    }
}
