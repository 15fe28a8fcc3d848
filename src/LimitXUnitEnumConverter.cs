/*
 * Converts limit X-unit enum members to labels and back by list position, pairing each member with
 * one of three display-name methods (FreqUnit_Hz, TimeUnit_Sec, TimeUnit_Sym). The constructor
 * caches the labels for parsing.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Xsa.Presentation
{
    public class LimitXUnitEnumConverter : ValueConverter
    {
        private readonly List<EnumMemberInfo> _enumMemberList;
        private readonly GetEnumString[] _getEnumStringList;
        private readonly string[] _limitXUnitStringList;

        public LimitXUnitEnumConverter(List<EnumMemberInfo> enumMemberList)
        {
            this._enumMemberList = enumMemberList;
            _getEnumStringList = new GetEnumString[] {
                EnumDisplayNames.Methods.FreqUnit_Hz, 
                EnumDisplayNames.Methods.TimeUnit_Sec, 
                EnumDisplayNames.Methods.TimeUnit_Sym };

            // Each member i is labelled by method i, so the supplied list may hold no more than
            // three members.
            this._limitXUnitStringList = new string[this._enumMemberList.Count];
            for (int i = 0; i < this._enumMemberList.Count; i++)
                this._limitXUnitStringList[i] = this._getEnumStringList[i](this._enumMemberList[i].Value);
        }

        public string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.UI, object parameter = null)
        {
            // The value is taken as a position: 0 yields the FreqUnit_Hz label of the first
            // member, and anything below 0 or above 2 yields null.
            int intValue = ((int)value);
            if (intValue >= 0 && intValue < this._getEnumStringList.Count())
                return this._getEnumStringList[intValue](this._enumMemberList[intValue].Value);
            else
                return null;
        }

        public object ConvertFromString(string value, Type type, ValueConverterCulture culture = ValueConverterCulture.UI, object parameter = null)
        {
            // A linear search stops at the first label equal to the text and returns that member's
            // Value. Unknown text gives null.
            for (int i = 0; i < this._limitXUnitStringList.Count(); i++)
                if (value.Equals(this._limitXUnitStringList[i]))
                    return this._enumMemberList[i].Value;
            return null;
        }
    }
}
