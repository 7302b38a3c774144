using System;

namespace Model
{
    /// <summary>
    /// The string members start empty. ID and Pid are 0 until set.
    /// </summary>
    public class DepartmentModel
    {
        public string Code { get; set; } = "";
        public int ID { get; set; }
        public string Name { get; set; } = "";
        public int Pid { get; set; }
    }
}
