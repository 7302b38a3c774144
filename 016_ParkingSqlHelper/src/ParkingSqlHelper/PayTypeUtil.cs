using System;
using System.ComponentModel;

namespace ParkingSqlHelper
{
    public static class PayTypeUtil
    {
        public static string GetEnumDescription(this Enum value)
        {
            if (value == null) return "";
            // GetField returns null for a value with no named member, such as combined flags or a
            // cast of an undefined number. In that case, and when there is no Description,
            // ToString is returned.
            object[] attrs = value.GetType().GetField(value.ToString())?.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attrs == null || attrs.Length == 0 ? value.ToString() : ((DescriptionAttribute)attrs[0]).Description;
        }

        /// <summary>
        /// 支付类型编码转枚举，未知编码按线下现金
        /// </summary>
        public static EnumPayType ConverToEnumPayType(this string sPayType)
        {
            int iPayType;
            // Null, non-numeric and undefined codes all end as OfflineCash.
            if (int.TryParse(sPayType, out iPayType) && Enum.IsDefined(typeof(EnumPayType), iPayType))
                return (EnumPayType)iPayType;
            return EnumPayType.OfflineCash;
        }
    }
}
