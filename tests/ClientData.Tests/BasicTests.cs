using System;
using System.Data;
using System.Linq;
using BLL;
using Model;
using Xunit;

namespace ClientData.Tests
{
    [Collection("db")]
    public class BasicTests
    {
        /// <summary>
        /// Db.Init runs before every test, so each test starts from the same database. The "db"
        /// collection keeps these classes from running in parallel against it.
        /// </summary>
        public BasicTests() { Db.Init(); }

        [Fact]
        public void Department_AddedOnce_DuplicateCodeRefused()
        {
            var bll = new DepartmentBLL();
            // AddDepartment returns 1 when added, 3 when the code already exists and 2 when the
            // code is empty.
            Assert.Equal(1, bll.AddDepartment(new DepartmentModel { Code = "D01", Name = "保安部" }));
            Assert.Equal(3, bll.AddDepartment(new DepartmentModel { Code = "D01", Name = "Other" }));
            Assert.Equal(2, bll.AddDepartment(new DepartmentModel { Code = "", Name = "X" }));
            // The refused duplicate leaves the first department's name in place.
            var row = bll.GetDepartment().Tables[0].Select("DeptNO='D01'").Single();
            Assert.Equal("保安部", row["DeptName"]);
        }

        [Fact]
        public void OperatorLog_IsStoredAndFoundByTime()
        {
            Assert.True(OptLogBLL.Instance.Add("发行", "发行卡 C100"));
            // The ±5 minute window absorbs the time between writing and reading.
            DataTable dt = OptLogBLL.Instance.GetLog(DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5));
            Assert.Contains(dt.Rows.Cast<DataRow>(), r => (string)r["OptContent"] == "发行卡 C100" && (string)r["UserName"] == "tester");
        }

        [Fact]
        public void Holiday_SetAndChecked()
        {
            var bll = new ParkingSetBLL();
            var day = new DateTime(2026, 10, 1);
            bll.AddHoliday(day, "0");
            // Only the date counts: 09:00 on the holiday is still a holiday.
            Assert.Equal(1, bll.IsHoliday(day.AddHours(9)));
            Assert.Equal(0, bll.IsHoliday(day.AddDays(1)));
            // Removal uses the same type "0" that the holiday was added with.
            bll.DeleteHoliday(day, "0");
            Assert.Equal(0, bll.IsHoliday(day));
            bll.AddHoliday(day.AddDays(9), "工作日");                          // a work day is no holiday
            Assert.Equal(0, bll.IsHoliday(day.AddDays(9)));
            bll.AddHoliday(day.AddDays(9), "节假日");                          // in both lists: still a work day
            Assert.Equal(0, bll.IsHoliday(day.AddDays(9)));
        }
    }
}
