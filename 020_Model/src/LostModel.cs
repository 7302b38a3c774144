using System;

namespace Model
{
    public class LostModel
    {
        public string CarLostOKID { get; set; } = "";
        /// <summary>
        /// The flags are plain bools and read false until set. The two ID members are strings.
        /// </summary>
        public bool CarLostOKNO { get; set; }
        public bool CarOptCard { get; set; }
        public bool CarUnLostOKNO { get; set; }
        public string CardNO { get; set; } = "";
        public string CardState { get; set; } = "";
        public DateTime LossregDate { get; set; }
        public string MJLostOKID { get; set; } = "";
        public bool MJLostOKNO { get; set; }
        public bool MJUnLostOKNO { get; set; }
        public string OperatorCardNO { get; set; } = "";
    }
}
