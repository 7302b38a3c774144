/*
 * Marks classes with an attribute and lets callers test, through reflection, whether a given type
 * carries that mark.
 */
using System;
using System.Reflection;

namespace ParkingModel.Attributes
{
    /// <summary>
    /// 无秘钥标记特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class NoIdentifierAttribute : Attribute
    {
        /// <summary>
        /// 判断是否指定无秘钥标记特性
        /// </summary>
        /// <param name="tp"></param>
        /// <returns></returns>
        public static bool IsNoIdentifier(Type tp)
        {
            // Typing the argument as MemberInfo selects the Attribute.IsDefined(MemberInfo, Type)
            // overload.
            MemberInfo typeInfo = tp;

            return IsDefined(typeInfo, typeof(NoIdentifierAttribute));
        }
    }
}
