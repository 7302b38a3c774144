/*
 * Holds a plate-recognition reply and compares the recognized plate number with the one first
 * requested. The number passed to the constructor is stored unchanged as OriginPlateNO and, after
 * normalization, as PlateNO.
 */
using System;

namespace UI.ETC
{
    public class PlateInfoAck
    {
        protected string _PlateNO;
        protected string _OriginPlateNO;

        public PlateInfoAck(string plateNoPrefered)
        {
            PlateNO = _OriginPlateNO = plateNoPrefered;
        }

        public enum PlateColorEnum { Unknown, Blue, Yellow, White, Black, Green, GreenWhite, GreenYellow };

        public bool IsSucceed { get; set; }

        /// <summary>
        /// 有可能为空（不匹配或者超时）
        /// </summary>
        public string PlateNO
        {
            get { return _PlateNO; }
            // Null or whitespace becomes ""; otherwise the text is cut at the first '\0', e.g.
            // "AB12\0\0" becomes "AB12".
            set { _PlateNO = string.IsNullOrWhiteSpace(value) ? "" : (value.IndexOf('\0') >= 0 ? value.Substring(0, value.IndexOf('\0')) : value); }
        }

        /// <summary>
        /// 有可能为空（不匹配或者超时）
        /// </summary>
        public PlateColorEnum PlateColor { get; set; }

        public byte[] OriginalData { get; set; }

        /// <summary>
        /// 最初指定的车牌号 
        /// </summary>
        public string OriginPlateNO
        {
            get { return _OriginPlateNO; }
            set { _OriginPlateNO = value; }
        }

        /// <summary>
        /// 识别的车牌和最初指定的车牌不同？
        /// </summary>
        public bool IsPlateNOCorrected
        {
            get
            {
                // Uses ordinal string inequality, so it is already true after construction when
                // the requested value was null, whitespace or contained '\0'. For example, null
                // gives PlateNO "" against OriginPlateNO null.
                return this.OriginPlateNO != this.PlateNO;
            }
            // Assignments are ignored; the value is always computed from the two plate numbers.
            set
            {
            }
        }

    }
}
