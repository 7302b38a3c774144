/*
 * Supplies the attribute type the C# compiler attaches to extension methods.
 */
using System;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// 扩展方法特性
    /// </summary>
    public class ExtensionAttribute : Attribute
    {
        public ExtensionAttribute()
        {
        }
    }
}
