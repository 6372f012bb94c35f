/*
 * One user record for display, whose ChipId2 and KeyType getters turn stored codes into text
 * rather than returning the raw value.
 */
using System;

namespace MLBQuery
{
    public class MLBUserData
    {
        public string ServiceId { get; set; }

        public string CreateTime { get; set; }

        public string ChipId { get; set; }

        public string CsCode { get; set; }

        public string KeyVal { get; set; }

        public string IsPke { get; set; }

        public string ChipId2
        {
            get
            {
                // Null or empty gives "". The value FFFFFFFF in any letter case gives a fixed
                // message. Anything else is returned as set.
                if (string.IsNullOrEmpty(_ChipId2))
                    return "";
                else if (_ChipId2.ToUpper() == "FFFFFFFF")
                    return "Randomly generate ID";
                else
                    return _ChipId2;
            }
            set { _ChipId2 = value; }
        }

        private string _ChipId2;

        public string CreateTime2 { get; set; }

        /// <summary>
        /// 0原厂
        /// 1 LORLETIA
        /// </summary>
        public string KeyType
        {
            // "0" and "1" become display labels and any other value gives "", so a value set here
            // does not read back unchanged.
            get
            {
                if (_KeyType == "0")
                    return "Original factory key";
                else if (_KeyType == "1")
                    return "LORLETIA key";
                return "";
            }
            set { _KeyType = value; }
        }

        private string _KeyType;

        /// <summary>
        /// Nullable, so a missing value stays null instead of becoming 0.
        /// </summary>
        public int? IsSuccess { set; get; }

        public string Remark { set; get; }
    }

}
