using System;

namespace Model
{
    /// <summary>
    /// The flags read false and the numbers 0 until set.
    /// </summary>
    public class MyAutoCPHSetModel
    {
        public bool ArmPol { get; set; }
        public bool Army2 { get; set; }
        public int AutoColorSet { get; set; }
        public int AutoDeleteImg { get; set; }
        public bool AutoKZ { get; set; }
        public bool AutoMinutes { get; set; }
        public int AutoPattern { get; set; }
        public int AutoPlateDBJD { get; set; }
        public bool AutoPlateEn { get; set; }
        public int AutoSetMinutes { get; set; }
        public int AutoYTime { get; set; }
        /// <summary>
        /// CphDelay, SameCphDelay and YImageSave are text rather than numbers, so parsing is left
        /// to the reader.
        /// </summary>
        public string CphDelay { get; set; } = "";
        public bool Darmpolice { get; set; }
        public bool Embassy { get; set; }
        public int InAutoOpenModel { get; set; }
        public int InMothOpenModel { get; set; }
        public bool InOutConfirm { get; set; }
        public bool Indivi { get; set; }
        public string LocalProvince { get; set; } = "";
        /// <summary>
        /// Nothing here keeps MinPlateWidth at or below MaxPlateWidth.
        /// </summary>
        public int MaxPlateWidth { get; set; }
        public int MinPlateWidth { get; set; }
        public bool Night { get; set; }
        public bool OnlyDyellow { get; set; }
        public bool OnlyLocation { get; set; }
        public int OutAutoOpenModel { get; set; }
        public bool OutConfirm { get; set; }
        public int OutMothOpenModel { get; set; }
        public string PCName { get; set; } = "";
        public int ReadCardTime { get; set; }
        public string SameCphDelay { get; set; } = "";
        public bool Tractor { get; set; }
        public string YImageSave { get; set; } = "";
        public bool Yellow2 { get; set; }
        /// <summary>
        /// These four members share their names with static members of PubVal.
        /// </summary>
        public bool bCarInGate { get; set; }
        public bool bCarOutGate { get; set; }
        public bool bCarYellowTmp { get; set; }
        public string strCarYellowTmpType { get; set; } = "";
    }
}
