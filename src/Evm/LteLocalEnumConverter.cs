/*
 * Converts enum values of T to and from GUI text: the to-string side uses EnumUtils.GetGuiName on
 * the boxed value, and the from-string side parses member names case-insensitively with
 * Enum.Parse. Culture and parameter are ignored.
 */
using System;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Evm
{
    public class LteLocalEnumConverter<T> : ValueConverter where T : struct
    {
        public string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.Gui,
            object parameter = null)
        {
            return EnumUtils.GetGuiName((Enum) value);
        }

        public object ConvertFromString(string value, Type type,
            ValueConverterCulture culture = ValueConverterCulture.Gui, object parameter = null)
        {
            return Enum.Parse(typeof(T), value, true);
        }
    }
}
