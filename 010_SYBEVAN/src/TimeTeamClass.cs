/*
 * Pairs a week string with one TimeTeam object, both set by the constructor, and exposes the week
 * string through a read-write property.
 */
using System.Collections.Generic;
using Model;
namespace SYBEVAN
{
    public class TimeTeamClass
    {
        private string week;
        private TimeTeam timeteam;
        private List<TimeTeam> TimeTim = new List<TimeTeam>();
        public TimeTeamClass(string week, TimeTeam timeteam)
        {
            this.week = week; this.timeteam = timeteam;
        }
        /// <summary>
        /// 周
        /// </summary>
        public string Week
        {
            get { return week; }
            set { week = value; }
        }
    }
}
