/*
 * Translates limit Y-unit enum members to display labels and back. The position of a member in the
 * supplied list selects one of eight display-name methods, ranging from None through Units_Second.
 * Labels are precomputed once in the constructor so that parsing only compares strings.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Xsa.Presentation
{
    public class LimitYUnitEnumConverter : ValueConverter
    {
        private readonly List<EnumMemberInfo> _enumMemberList;
        private readonly GetEnumString[] _getEnumStringList;
        private readonly string[] _limitYUnitStringList;

        public LimitYUnitEnumConverter(List<EnumMemberInfo> enumMemberList)
        {
            this._enumMemberList = enumMemberList;
            _getEnumStringList = new GetEnumString[] {
                EnumDisplayNames.Methods.None, 
                EnumDisplayNames.Methods.Units_dBm, 
                EnumDisplayNames.Methods.Units_dB,
                EnumDisplayNames.Methods.Units_V, 
                EnumDisplayNames.Methods.Units_Hz, 
                EnumDisplayNames.Methods.Units_Percent, 
                EnumDisplayNames.Methods.Units_Degree, 
                EnumDisplayNames.Methods.Units_Second};

            // Because member i is labelled by method i, the list must not exceed the eight
            // methods, or the loop indexes past them.
            this._limitYUnitStringList = new string[this._enumMemberList.Count];
            for (int i = 0; i < this._enumMemberList.Count; i++)
                this._limitYUnitStringList[i] = this._getEnumStringList[i](this._enumMemberList[i].Value);
        }

        public string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.UI, object parameter = null)
        {
            // The numeric value selects a position: 2 gives the Units_dB label of the third
            // member, and any position outside 0 to 7 gives null.
            int intValue = ((int)value);
            if (intValue >= 0 && intValue < this._getEnumStringList.Count())
                return this._getEnumStringList[intValue](this._enumMemberList[intValue].Value);
            else
                return null;
        }

        public object ConvertFromString(string value, Type type, ValueConverterCulture culture = ValueConverterCulture.UI, object parameter = null)
        {
            // The text is compared exactly with each cached label in order. The first match
            // returns the corresponding member's Value, and no match returns null.
            for (int i = 0; i < this._limitYUnitStringList.Count(); i++)
                if (value.Equals(this._limitYUnitStringList[i]))
                    return this._enumMemberList[i].Value;
            return null;
        }
    }
}
