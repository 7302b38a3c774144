using System.Net;
using System.Net.Sockets;
using System.Text;

/// <summary>The lane controller stand-in (stubs/LaneController) asked as lane.py asks it ("reset", "state IP/id",
/// "car MACH on|off"); its answer.</summary>
public static class LaneController
{
    public static string Ask(string text)
    {
        using (var c = new UdpClient())
        {
            c.Client.ReceiveTimeout = 3000;
            byte[] b = Encoding.UTF8.GetBytes(text);
            c.Send(b, b.Length, new IPEndPoint(IPAddress.Loopback, 1007));
            var ep = new IPEndPoint(IPAddress.Any, 0);
            return Encoding.UTF8.GetString(c.Receive(ref ep));
        }
    }
}
