/*
 * Keeps process-wide talkback state in public static fields with no locking: an init flag, a
 * callback value, several uint handles starting at 0, a list of play handles and a list of
 * channels. Also adds a DataTable extension that builds one new object per row by copying columns
 * into same-named properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UI.CR.Talkback
{
    public static class TalkUtils
    {
        /// <summary>
        /// 是否已经初始化DD平台SDK
        /// </summary>
        public static bool isInitialize = false;

        public static PE_REGCALLBACK GetREGCALLBACK = default(PE_REGCALLBACK);

        public static uint TalkLoginHandle = 0;

        public static bool IsOpening = false;

        public static uint TalkPlayHandle = 0;

        public static uint TalkALCHandle = 0;

        public static uint TalkUserHandle = 0;

        public static string TalkServiceName = string.Empty;

        // 包含所有的播放句柄
        public static List<uint> LstPlayHandle = new List<uint>();


        public static List<TalkChannel> GetTalkChannels = new List<TalkChannel>();

        /// <summary>
        /// 将DataTable转换成实体类集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<T> DataTableToList<T>(this System.Data.DataTable dt) where T : new()
        {
            List<T> list = new List<T>();

            string attrName = string.Empty;
            foreach (System.Data.DataRow row in dt.Rows)
            {
                T item = new T();

                var propertiesArr = item.GetType().GetProperties();   //获取目标类型的属性
                foreach (var attr in propertiesArr)
                {
                    attrName = attr.Name;
                    // DataColumnCollection.Contains ignores case, and properties with no matching
                    // column keep their defaults.
                    if (dt.Columns.Contains(attrName))
                    {
                        object tempValue = row[attrName];                    //对应属性值
                        // DBNull cells are skipped, so the property keeps its default value.
                        if (tempValue != DBNull.Value)
                        {
                            // The cell value is set as-is with no conversion, so a column type the
                            // property cannot take, or a property without a setter, makes SetValue
                            // throw.
                            attr.SetValue(item, tempValue, null);
                        }
                    }
                }
                list.Add(item);
            }
            return list;
        }
    }
}
