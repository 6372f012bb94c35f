/*
 * Supplies the boot-type choices for a ComboBox as key/value pairs, each pairing a
 * ServiceIdCommondTypeEnum member with its name as display text.
 */
using System.Collections.Generic;
using Jalvatia.WebServicesCommon;

namespace Common
{
    public static class PublicViewDatasHelper
    {
        /// <summary>
        /// 获取ComboBox
        /// </summary>
        /// <returns></returns>
        public static List<KeysValuesInfo<System.Enum, string>> InitBootTypeComboBoxValue()
        {
            // Each call builds a new list, so a caller can change it without affecting other
            // callers; the list holds MLB and then MQB, in that order.
            return new List<KeysValuesInfo<System.Enum, string>>()
            {
                new KeysValuesInfo<System.Enum, string>()
                {
                    Keys = ServiceIdCommondTypeEnum.MLB,
                    Values = ServiceIdCommondTypeEnum.MLB.ToString()
                },
                new KeysValuesInfo<System.Enum, string>()
                {
                    Keys = ServiceIdCommondTypeEnum.MQB,
                    Values = ServiceIdCommondTypeEnum.MQB.ToString()
                }
            };
        }
    }
}
