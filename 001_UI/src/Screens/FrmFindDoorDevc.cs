using System;
using System.Data;
using System.Net.NetworkInformation;
using BLL;

namespace UI.SearchUpdateIP
{
    /// <summary>查找/更新IP：列出全部通道控制器，逐个 ping 其 IP 查看是否在线，并可修改 IP。</summary>
    public class FrmFindDoorDevc : UI.Parking.ParkingOfflineSetIP
    {
        public FrmFindDoorDevc() : base("查找/更新IP")
        {
            Btn("查找", Find);
            Reload = () => Bind(bll.GetChannelSet());
        }

        public void Find()
        {
            var t = Data;
            // The column is added only once, so running Find again reuses it.
            if (!t.Columns.Contains("在线")) t.Columns.Add("在线");
            using (var p = new Ping())
                foreach (DataRow r in t.Rows)
                {
                    bool on = false;
                    // An empty IP, a bad address or a failed send all count as offline. Each ping
                    // waits up to 500 ms, so a pass can take half a second per device.
                    try { on = r["IP"].ToString() != "" && p.Send(r["IP"].ToString(), 500).Status == IPStatus.Success; } catch (PingException) { } catch (ArgumentException) { } catch (System.Net.Sockets.SocketException) { }
                    r["在线"] = on ? "在线" : "离线";
                }
            Bind(null);   // 重新绑定，表格才显示新加的“在线”列
            Bind(t);
        }
    }
}
