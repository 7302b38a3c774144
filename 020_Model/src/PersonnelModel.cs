using System;

namespace Model
{
    public class PersonnelModel
    {
        /// <summary>
        /// BirthDate and WorkTime read DateTime.MinValue until set.
        /// </summary>
        public DateTime BirthDate { get; set; }
        public string CPH { get; set; } = "";
        public string CarColor { get; set; } = "";
        /// <summary>
        /// CarPhoto and PersonPhoto have no initializer and stay null until set.
        /// </summary>
        public byte[] CarPhoto { get; set; }
        public string CarPic { get; set; } = "";
        public string CarPlace { get; set; } = "";
        public string CarType { get; set; } = "";
        public string DeptName { get; set; } = "";
        public string ForeignLanguage { get; set; } = "";
        public string HighestDegree { get; set; } = "";
        public string HomeAddress { get; set; } = "";
        public int ID { get; set; }
        /// <summary>
        /// IDCard is text, like MobNumber, TelNumber and ZipCode, so leading zeros are kept.
        /// </summary>
        public string IDCard { get; set; } = "";
        public string Job { get; set; } = "";
        public string MaritalStatus { get; set; } = "";
        public string MobNumber { get; set; } = "";
        public string NativePlace { get; set; } = "";
        public byte[] PersonPhoto { get; set; }
        public string PicPath { get; set; } = "";
        public string PoliticalStatus { get; set; } = "";
        public string School { get; set; } = "";
        public string Sex { get; set; } = "";
        public string Skill { get; set; } = "";
        public string Speciality { get; set; } = "";
        public string TelNumber { get; set; } = "";
        public string UserNO { get; set; } = "";
        public string UserName { get; set; } = "";
        public DateTime WorkTime { get; set; }
        public string ZipCode { get; set; } = "";
    }
}
