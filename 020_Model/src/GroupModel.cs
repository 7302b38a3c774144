using System;

namespace Model
{
    /// <summary>
    /// The string members start empty. GroupNo is 0 until set.
    /// </summary>
    public class GroupModel
    {
        public string GroupName { get; set; } = "";
        public int GroupNo { get; set; }
        public string Remarks { get; set; } = "";
    }
}
