/*
 * Checks the UDP frames built by DoorSedBll, Dt_SendBell and newSendBell by catching them on a
 * loopback socket and comparing bytes at fixed offsets; two tests need no network. Sent starts a
 * receiving thread, lets the delegate build the sender with a local port and the catcher's port,
 * replies so the sender sees an answer, and returns the caught datagram. Check recomputes the XOR
 * checksum that newSendBell frames carry.
 */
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
    /// <summary>
    /// The delegate gets the address, a free local port for the sender and the catcher's port;
    /// reply, when given, replaces the default status answer.
    /// </summary>
    static byte[] Sent(Action<string, int, int> send, byte[] reply = null)
    {
        using (var dev = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        {
            int local;
            // Binds and releases a throwaway socket only to learn a port number the sender can
            // bind.
            using (var u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0))) local = ((IPEndPoint)u.Client.LocalEndPoint).Port;
            byte[] got = null;
            // With this 5-second timeout, a sender that never sends ends the thread with a
            // SocketException, got stays null, and the assert below fails the test.
            dev.Client.ReceiveTimeout = 5000;
            var t = new Thread(() =>
            {
                IPEndPoint from = null;
                try { got = dev.Receive(ref from); reply = reply ?? new byte[] { 0x02, 0x52, 0x42, 0x30, 0x00, 0x03 }; dev.Send(reply, reply.Length, from); }
                catch (SocketException) { }
            });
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
        // Byte 6 is the length field, and the name field is the eight bytes from offset 25.
        Assert.Equal(0x1F, f[6]);
        Assert.Equal(new byte[] { 0, 0, 0, 0, 0x5F, 0x20, 0x00, 0x41 }, f.Skip(25).Take(8).ToArray());
    }

    [Fact]
    public void HolidaySet_FromDates_SendsMonthAndDayAsBcd()
    {
        byte[] f = Sent((ip, l, r) => Assert.True(new DoorSedBll(ip, l, r).HolidaySet("2024-12-25", "2024-12-26", 1)));
        // Month and day go out as BCD, so the two dates become 0x12 0x25 and 0x12 0x26.
        Assert.Equal(new byte[] { 0x12, 0x25, 0x12, 0x26 }, f.Skip(10).Take(4).ToArray());
    }

    [Fact]
    public void UpLoadtimeTeam_LengthCountsBytes()
    {
        byte[] f = Sent((ip, l, r) => Assert.True(new DoorSedBll(ip, l, r).UpLoadtimeTeam(1, "19" + new string('0', 68))));
        // The time-team text is 70 characters long; the expected length of 36 shows that the field
        // counts bytes, not characters.
        Assert.Equal(36, f[6]);
    }

    [Fact]
    public void DeleteUser_TenDigitCard_SendsCardBytes()
    {
        byte[] f = Sent((ip, l, r) => Assert.True(new Dt_SendBell(ip, l, r).DeleteUser(1, "3000000000", "0", 0)));
        Assert.Equal(new byte[] { 0, 0, 0, 0xB2, 0xD0, 0x5E, 0 }, f.Skip(10).Take(7).ToArray());
    }

    [Fact]
    public void DtSendBell_TwoDevices_EachInstanceSendsToItsOwn()
    {
        byte[] f = Sent((ip, l, r) =>
        {
            var first = new Dt_SendBell(ip, l, r);
            new Dt_SendBell("127.0.0.2", l + 1, r + 1);
            Assert.True(first.DeleteUser(1, "3000000000", "0", 0));
        });
        // A second instance created for another address and other ports must not change where the
        // first one sends: the frame still reaches this catcher, with the expected byte 8.
        Assert.Equal(0x02, f[8]);
        Sent((ip, l, r) =>
        {
            var first = new DoorSedBll(ip, l, r);
            new DoorSedBll("127.0.0.2", l + 1, r + 1);
            Assert.True(first.HolidaySet("2024-12-25", "2024-12-26", 1));
        });
    }

    /// <summary>
    /// XOR of bytes 1 through end-1; for ReadTime, Check(f, 9) folds bytes 1 to 8 and must equal
    /// byte 9.
    /// </summary>
    static byte Check(byte[] f, int end) { return f.Skip(1).Take(end - 1).Aggregate((a, b) => (byte)(a ^ b)); }

    [Fact]
    public void NewSendBell_ReadTimeAndLoadTime_FrameAndChecksumCarryDeviceNumber()
    {
        byte[] f = Sent((ip, l, r) => new newSendBell(ip, l, r).ReadTime(1));
        // Byte 4 carries device number 1 in both frames.
        Assert.Equal(1, f[4]);
        Assert.Equal(Check(f, 9), f[9]);
        f = Sent((ip, l, r) => Assert.True(new newSendBell(ip, l, r).LoadTime(1, new DateTime(2025, 6, 15, 14, 30, 5))));
        Assert.Equal(1, f[4]);
        Assert.Equal(Check(f, 16), f[16]);
    }

    [Fact]
    public void NewSendBell_ReadTime_TakesClockAfterReplyHeader()
    {
        string t = null;
        Sent((ip, l, r) => t = new newSendBell(ip, l, r).ReadTime(1), new byte[] { 0x02, 0x53, 0x4D, 0x00, 0x01, 0x00, 0x09, 0x10, 0x03, 0x25, 0x06, 0x15, 0x14, 0x30, 0x05, 0x07, 0x15, 0x03 });
        // The clock is read from reply bytes 9 to 14, each written as two hex digits, with 20
        // placed before the year: 0x25 0x06 0x15 0x14 0x30 0x05 gives the expected text.
        Assert.Equal("2025年06月15日14时30分05秒", t);
    }

    [Fact]
    public void NewSendBell_Setportinterface_SendsPortsHighByteFirst()
    {
        byte[] f = Sent((ip, l, r) => new newSendBell(ip, l, r).Setportinterface(1, "10012", "10013", "192.168.1.190", "255.255.255.0", "192.168.1.1"));
        // Ports go high byte first: 10012 is 0x271C and 10013 is 0x271D.
        Assert.Equal(new byte[] { 0x27, 0x1C, 0x27, 0x1D }, f.Skip(9).Take(4).ToArray());
    }

    [Fact]
    public void NewSendBell_AfterFiveUnansweredRequests_SendsAgain()
    {
        using (var silent = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        {
            var bell = new newSendBell("127.0.0.1", 0, ((IPEndPoint)silent.Client.LocalEndPoint).Port);
            // Six requests to a socket that never answers each return an empty string; the Sent
            // call after it shows that a new instance still sends and gets its reply.
            for (int i = 0; i < 6; i++) Assert.Equal("", bell.ReadTime(1));
        }
        Sent((ip, l, r) => new newSendBell(ip, l, r).ReadTime(1));
    }

    [Fact]
    public void NewSendBell_SilentController_GivesFalseOrFailureValue()
    {
        using (var silent = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        {
            var bell = new newSendBell("127.0.0.1", 0, ((IPEndPoint)silent.Client.LocalEndPoint).Port);
            Assert.False(bell.Holidayset("2024-12-25", "2024-12-26", 1));
            Assert.False(bell.AddUser(1, "0000000001", "1", 0, new DateTime(2030, 12, 31), "1", "000000", "", ""));
            // With no answer, the two bool calls give false and the two string calls give "1".
            Assert.Equal("1", bell.SelectUserNum(1));
            Assert.Equal("1", bell.Doorstuats(1));
        }
        Sent((ip, l, r) => new newSendBell(ip, l, r).ReadTime(1));
    }

    [Fact]
    public void NewSendBell_HolidaySpanOf64Days_IsRefused()
    {
        // The span between the two dates is 64 days (a 31-day month, a 29-day month and four
        // days), and Holidayset returns false for it.
        Assert.False(new newSendBell().Holidayset("2024-01-01", "2024-03-05", 1));
    }

    [Fact]
    public void GetCardNo_TenDigitCard()
    {
        // GetCardNo, used without any socket, gives the same seven card bytes as the DeleteUser
        // frame above.
        Assert.Equal(new byte[] { 0, 0, 0, 0xB2, 0xD0, 0x5E, 0 }, new DoorSerl_SendBell().GetCardNo("3000000000"));
    }

    [Fact]
    public void GetEntities_NullableColumnOfOtherType_IsConverted()
    {
        var t = new DataTable();
        t.Columns.Add("CarChannel", typeof(long));
        t.Columns.Add("EtcCPCorrection", typeof(int));
        t.Rows.Add(3L, 1);
        // The long 3 lands in CarChannel as 3 and the int 1 in EtcCPCorrection as true, so each
        // value is converted to its property's type.
        Model.MYGANGWEIKOUSET m = ORMHelper.GetEntities<Model.MYGANGWEIKOUSET>(t)[0];
        Assert.Equal(3, m.CarChannel);
        Assert.Equal(true, m.EtcCPCorrection);
    }
}
