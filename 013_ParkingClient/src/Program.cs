/*
 * Runs the process as a Windows service whose only service is the ParkingClienting singleton.
 * ServiceBase.Run blocks until the service stops.
 */
using System.ServiceProcess;

namespace ParkingClient
{
    /// <summary>
    /// TOP执行函数，

    /// </summary>
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun = new ServiceBase[] 
			{ 
				ParkingClienting.Instance
			}; 
			ServiceBase.Run(ServicesToRun);
        }
    }
    
}
