/*
 * Pairs a connected socket with a string id for that client.
 */
using System.Net.Sockets;

namespace ParkingModel
{
    public class SkClient
    {
        public Socket sc { get; set; } 
        public string id { get; set; }
    }
}
