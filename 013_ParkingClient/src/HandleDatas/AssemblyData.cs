/*
 * Builds a table that maps each instruction name to a handler object. Every concrete HandleBase
 * subclass in this assembly is created once by reflection, its InstructionName is split on commas,
 * and each piece becomes a key in HandleKeyPairs pointing to that shared instance.
 * InitAssemblyData must run before any lookup in the table, and a second call only logs that the
 * work was already done.
 */
using ParkingBll;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace ParkingClient.HandleDatas
{
    public class AssemblyData
    {
        /// <summary>
        /// Set after the first full scan so that later calls skip it. Nothing in this class sets it
        /// back to false.
        /// </summary>
        private static bool isAssemblyData = false;

        /// <summary>
        /// 业务处理指令键值对
        /// </summary>
        public static ConcurrentDictionary<string, HandleBase> HandleKeyPairs = new ConcurrentDictionary<string, HandleBase>();

        /// <summary>
        /// 装配数据
        /// </summary>
        public static void InitAssemblyData()
        {
            if (!isAssemblyData)
            {
                var assemblyDataCount = 1;
                // The counter advances once per handler class, not once per key, so a class with
                // two names still adds one to the total logged at the end.
                foreach (var instance in CreateAllInstancesOf<HandleBase>())
                {
                    string[] inss = instance.InstructionName.Split(',');
                    foreach (var ins in inss)
                    {
                        // TryAdd returns false when a name is already taken, so the first class
                        // registered for a name keeps it and later ones are only logged as
                        // failures.
                        if (HandleKeyPairs.TryAdd(ins, instance))
                        {
                            LogManagement.WriteToFile(LoggerEnum.Start, "[" + assemblyDataCount.ToString().PadLeft(2, '0') + "] 装配处理指令 [" + ins + "=>" + instance.GetType().Name + "] 成功！");
                        }
                        else
                        {
                            LogManagement.WriteToFile(LoggerEnum.Start, "[" + assemblyDataCount.ToString().PadLeft(2, '0') + "] 装配处理指令 [" + ins + "=>" + instance.GetType().Name + "] 失败！");
                        }
                    }

                    assemblyDataCount++;
                }
                isAssemblyData = true;
                LogManagement.WriteToFile(LoggerEnum.Start, string.Format("装配数据总数：{0}！", assemblyDataCount - 1));
            }
            else
            {
                LogManagement.WriteToFile(LoggerEnum.Start, "已经执行装配数据！");
            }
        }

        /// <summary>  
        /// 根据接口类型创建所有集成类  
        /// </summary>  
        /// <typeparam name="T"></typeparam>  
        /// <returns></returns>  
        private static IEnumerable<T> CreateAllInstancesOf<T>()
        {
            // Only this assembly is scanned, and Activator.CreateInstance needs a public
            // parameterless constructor. The query is lazy, so each instance is built while the
            // foreach above walks it.
            return typeof(AssemblyData).Assembly.GetTypes().Where(t => typeof(T).IsAssignableFrom(t)).Where(t => !t.IsAbstract && t.IsClass).Select(t => (T)Activator.CreateInstance(t));
        }
    }
}
