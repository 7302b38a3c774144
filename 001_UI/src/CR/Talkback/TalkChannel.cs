/*
 * Holds one talkback channel as settable properties with no logic; TalkUtils keeps a list of
 * these, and DataTableToList can fill them from table columns named like these properties.
 */
using System;

namespace UI.CR.Talkback
{
    public class TalkChannel
    {
        public string TalkBackStatus { get; set; }

        public int ID { get; set; }
        public int CtrlNumber { get; set; }
        public string IntercomIP { get; set; }
        public int Type { get; set; }
        public string SerialNumber { get; set; }
        public string ChannelIP { get; set; }
        public string IP { get; set; }
        public string InOutName { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// 是否设置地址编号为1的值
        /// </summary>
        public bool IsActiveForNo1 { get; set; }
    }
}
