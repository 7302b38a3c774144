/*
 * Pairs a socket with a byte buffer of data received on it.
 */
using System.Net.Sockets;
namespace ParkingModel
{
    public class RecviceModel
    {
        public Socket workSocket { get; set; }
        public byte[] recveData { get; set; }
    }
}
