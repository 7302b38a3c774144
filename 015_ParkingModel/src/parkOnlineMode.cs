/*
 * Tracks one online lot connection: the client's IP address, its socket and its park id.
 */
using System.Net.Sockets;

namespace ParkingModel
{
    public class parkOnlineMode
    {
        public string clientIp { get; set; }
        public Socket clientSocket { get; set; }
        public string parkId { get; set; }
    }
}
