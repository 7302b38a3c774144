/*
 * Maps enum values to display text and numeric strings to EnumPayType values. It also defines a
 * plain record of one payment order: QR code, order number, amount, status, query flag, entry or
 * exit source, and pay type. The two extension methods share no state.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace UI.CR
{
    public class OrderCollectionInformation
    {
        /// <summary>
        /// 二维码
        /// </summary>
        public string PayQRCode { set; get; }
        /// <summary>
        /// 支付订单
        /// </summary>
        public string PaymentOrder { set; get; }
        /// <summary>
        /// 订单金额
        /// </summary>
        public decimal PaymentAmount { set; get; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public string QueryStatus { set; get; }
        /// <summary>
        /// 是否查询
        /// </summary>
        public bool IsCheck { set; get; }
        /// <summary>
        /// 1:入口闪扫,2出口闪扫
        /// </summary>
        public int OrderSource { get; set; }
        public EnumPayType PayType { set; get; }
    }
    public static class PayTypeUtil
    {
        //传入枚举值，得到他在Description特性里的值
        public static string GetEnumDescription(this Enum value)
        {
            if (value == null)
            {
                return "";
            }
            FieldInfo info = value.GetType().GetField(value.ToString());
            // Only the first attribute on the enum field is read. A field with no attributes
            // yields its own name, so an undecorated member still prints.
            object[] attrs = info.GetCustomAttributes(false);
            if (attrs.Length == 0)
                return value.ToString();
            else
                return (attrs[0] as DescriptionAttribute).Description;
        }
        public static EnumPayType ConverToEnumPayType(this string sPayType)
        {
            // Null, "abc" or any other text TryParse rejects falls back to OfflineCash. A number
            // with no matching EnumPayType member also falls back to OfflineCash. "3" returns the
            // member whose value is 3 when one exists.
            if (int.TryParse(sPayType, out int iPayType))
            {
                if (Enum.IsDefined(typeof(EnumPayType),iPayType))
                {
                    return (EnumPayType)Enum.ToObject(typeof(EnumPayType), iPayType);
                }
                else
                {
                    return EnumPayType.OfflineCash;
                }
            }
            else
            {

                return EnumPayType.OfflineCash;
            }

        }
    }
}
