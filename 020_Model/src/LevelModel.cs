using System;

namespace Model
{
    /// <summary>
    /// All members are strings and start empty rather than null.
    /// </summary>
    public class LevelModel
    {
        public string FormName { get; set; } = "";
        public string KEYVALUE { get; set; } = "";
        public string MenuName { get; set; } = "";
        public string MenuText { get; set; } = "";
    }
}
