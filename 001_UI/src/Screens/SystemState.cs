using System;
using System.Data;
using BLL;
using Model;

namespace UI
{
    /// <summary>系统状态：数据库、服务器时间、版本、本机工作站与授权等运行信息。</summary>
    public class SystemState : ScreenForm
    {
        public SystemState() : base("系统状态")
        {
            Btn("刷新", () => Reload());
            Btn("退出", Close);
            Reload = () =>
            {
                var bll = new SystemSetBLL();
                var t = new DataTable();
                t.Columns.Add("项目"); t.Columns.Add("状态");
                // Each item is evaluated on its own. A failure shows 错误： plus the message, and the
                // remaining rows still load.
                Action<string, Func<object>> add = (k, v) => { object o; try { o = v(); } catch (Exception ex) { o = "错误：" + ex.Message; } t.Rows.Add(k, Convert.ToString(o)); };
                add("数据库服务器", () => PubVal.sPubServer + "," + PubVal.sPubPort);
                add("数据库", () => PubVal.sPubDatabase);
                // Reads the first cell of the first row; an empty result shows as an error row.
                add("服务器时间", () => bll.GetServerSysTime().Rows[0][0]);
                add("数据库版本", () => bll.GetDBVersion());
                add("软件类型", () => bll.GetSoftType());
                add("控制模式", () => bll.GetControlMode());
                add("授权", () => bll.GetAuthorization() ? "已授权" : "未授权");
                add("电脑名", () => PubVal.sLocalPC);
                add("工作站编号", () => PubVal.iWorkstationNo);
                add("车场编号", () => PubVal.iParkingNo);
                add("操作员", () => PubVal.sUserName + "(" + PubVal.sUserCard + ")");
                add("出场记录数", () => new ParkingSetBLL().OutCount());
                // Null when there is no entry assembly; Convert.ToString then gives an empty cell.
                add("程序版本", () => System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version);
                Bind(t);
            };
        }
    }
}
