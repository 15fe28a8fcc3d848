/*
 * Holds the string keys that name the columns of the GSM carrier configuration table, and each
 * key's value equals its field name.
 */
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    public static class GsmCarrierConfigTableColumnKeys
    {
        public static string Index = "Index";
        public static string CoupledTo = "CoupledTo";
        public static string CarrierPwrPresent = "CarrierPwrPresent";
        public static string CarrierInterval = "CarrierInterval";
        public static string AbsFrequency = "AbsFrequency";
    }
}
