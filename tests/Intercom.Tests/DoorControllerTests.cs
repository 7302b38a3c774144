using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SYBEVAN;
using Xunit;

// Frames sent to the door controllers, caught by a controller on 127.0.0.1 that answers with status 0x30.
public class DoorControllerTests
{
    static byte[] Sent(Action<string, int, int> send)
    {
        // Stands in for the controller. It catches one frame and answers with the 6-byte reply.
        using (var dev = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        {
            int local;
            // Takes a free port for the sender's own end by binding briefly, then releases it.
            using (var u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0))) local = ((IPEndPoint)u.Client.LocalEndPoint).Port;
            byte[] got = null;
            // Ends the listener after 5 s if nothing is sent. The swallowed exception leaves got
            // null for the assertion below.
            dev.Client.ReceiveTimeout = 5000;
            var t = new Thread(() =>
            {
                IPEndPoint from = null;
                try { got = dev.Receive(ref from); dev.Send(new byte[] { 0x02, 0x52, 0x42, 0x30, 0x00, 0x03 }, 6, from); }
                catch (SocketException) { }
            });
            // Started before send, so the frame is received and answered while send runs.
            t.Start();
            send("127.0.0.1", local, ((IPEndPoint)dev.Client.LocalEndPoint).Port);
            t.Join();
            Assert.NotNull(got);
            return got;
        }
    }

    [Fact]
    public void AddUser_NameWithLatinLetter_FillsNameFieldAndLength()
    {
        byte[] byts = null;
        byte[] f = Sent((ip, l, r) => Assert.True(new DoorSedBll(ip, l, r).AddUser(1, "0000000001", "1", 0, new DateTime(2030, 12, 31), "1", "", "000000", "张A", "1000" + new string('0', 32), "0", ref byts)));
        // The name "张A" mixes a Chinese and a Latin character.
        Assert.Equal(0x1F, f[6]);
        Assert.Equal(new byte[] { 0, 0, 0, 0, 0x5F, 0x20, 0x00, 0x41 }, f.Skip(25).Take(8).ToArray());
    }

    [Fact]
    public void HolidaySet_FromDates_SendsMonthAndDayAsBcd()
    {
        byte[] f = Sent((ip, l, r) => Assert.True(new DoorSedBll(ip, l, r).HolidaySet("2024-12-25", "2024-12-26", 1)));
        // 2024-12-25 becomes 0x12 0x25 (month and day as two BCD digits each), with the year
        // dropped.
        Assert.Equal(new byte[] { 0x12, 0x25, 0x12, 0x26 }, f.Skip(10).Take(4).ToArray());
    }

    [Fact]
    public void UpLoadtimeTeam_LengthCountsBytes()
    {
        byte[] f = Sent((ip, l, r) => Assert.True(new DoorSedBll(ip, l, r).UpLoadtimeTeam(1, "19" + new string('0', 68))));
        // The string is 70 characters, but the length byte is 36, not 70.
        Assert.Equal(36, f[6]);
    }

    [Fact]
    public void DeleteUser_TenDigitCard_SendsCardBytes()
    {
        // 3000000000 is above Int32.MaxValue, so the card number must not be converted through
        // int.
        byte[] f = Sent((ip, l, r) => Assert.True(new Dt_SendBell(ip, l, r).DeleteUser(1, "3000000000", "0", 0)));
        Assert.Equal(new byte[] { 0, 0, 0, 0xB2, 0xD0, 0x5E, 0 }, f.Skip(10).Take(7).ToArray());
    }

    [Fact]
    public void GetCardNo_TenDigitCard()
    {
        Assert.Equal(new byte[] { 0, 0, 0, 0xB2, 0xD0, 0x5E, 0 }, new DoorSerl_SendBell().GetCardNo("3000000000"));
    }

    [Fact]
    public void GetEntities_NullableColumnOfOtherType_IsConverted()
    {
        var t = new DataTable();
        t.Columns.Add("CarChannel", typeof(long));
        t.Columns.Add("EtcCPCorrection", typeof(int));
        t.Rows.Add(3L, 1);
        // The column types differ from the model properties: a long fills CarChannel, and an int 1
        // becomes true.
        Model.MYGANGWEIKOUSET m = ORMHelper.GetEntities<Model.MYGANGWEIKOUSET>(t)[0];
        Assert.Equal(3, m.CarChannel);
        Assert.Equal(true, m.EtcCPCorrection);
    }
}
