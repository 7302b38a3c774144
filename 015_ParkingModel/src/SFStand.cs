/*
 * Holds one charging standard per card type: free minutes, a top value TopSF, a billing length in
 * Hours and an amount JE. A new instance starts with 0 free minutes, TopSF 30, Hours 1, JE 0 and a
 * null CardType.
 */
namespace ParkingModel
{
    public class SFStand
    {

        /// <summary>
        /// 卡类型
        /// </summary>
        private string _cardtype;
        public string CardType
        {
            set { _cardtype = value; }
            get { return _cardtype; }
        }
        /// <summary>
        /// 免费分钟
        /// </summary>
        private int _freeminute = 0;
        public int FreeMinute
        {
            set { _freeminute = value; }
            get { return _freeminute; }
        }
        /// <summary>
        /// 顶时收费
        /// </summary>
        private int _topsf = 30;
        public int TopSF
        {
            set { _topsf = value; }
            get { return _topsf; }
        }
        /// <summary>
        /// 计费时长
        /// </summary>
        private int? _hours = 1;
        /// <summary>
        /// Hours and JE are nullable, so a caller can set them to null; the defaults of 1 and 0
        /// only hold for a fresh instance.
        /// </summary>
        public int? Hours
        {
            set { _hours = value; }
            get { return _hours; }
        }
        /// <summary>
        /// 计费金额
        /// </summary>
        private decimal? _je = 0;
        public decimal? JE
        {
            set { _je = value; }
            get { return _je; }
        }
    }
}
