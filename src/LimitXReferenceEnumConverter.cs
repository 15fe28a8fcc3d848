/*
 * Maps limit X-reference enum members to display strings and back, by position. The i-th member of
 * the supplied list is labelled by the i-th of four display-name methods. Labels are cached in the
 * constructor for reverse lookup, while forward conversion calls the method again on each use.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Xsa.Presentation
{
    public class LimitXReferenceEnumConverter : ValueConverter
    {
        private readonly List<EnumMemberInfo> _enumMemberList;
        private readonly GetEnumString[] _getEnumStringList;
        private readonly string[] _limitReferenceStringList;

        public LimitXReferenceEnumConverter(List<EnumMemberInfo> enumMemberList)
        {
            this._enumMemberList = enumMemberList;
            _getEnumStringList = new GetEnumString[] {
                EnumDisplayNames.Methods.CommonFixed, 
                EnumDisplayNames.Methods.RelativeToCF, 
                EnumDisplayNames.Methods.RelativeToTrigger, 
                EnumDisplayNames.Methods.RelativeToSync };

            // The list can hold at most four members, one per display-name method; a longer list
            // makes this loop read past the method array.
            this._limitReferenceStringList = new string[this._enumMemberList.Count];
            for (int i = 0; i < this._enumMemberList.Count; i++)
                this._limitReferenceStringList[i] = this._getEnumStringList[i](this._enumMemberList[i].Value);
        }

        public string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.UI, object parameter = null)
        {
            // The incoming value is used as a position, not as a member value: 1 gives the
            // RelativeToCF label of the second member, and positions outside 0 to 3 give null.
            int intValue = ((int)value);
            if (intValue >= 0 && intValue < this._getEnumStringList.Count())
                return this._getEnumStringList[intValue](this._enumMemberList[intValue].Value);
            else
                return null;
        }

        public object ConvertFromString(string value, Type type, ValueConverterCulture culture = ValueConverterCulture.UI, object parameter = null)
        {
            // The match is exact and case-sensitive against the cached labels. The first hit
            // returns that member's Value, and no hit returns null.
            for (int i = 0; i < this._limitReferenceStringList.Count(); i++)
                if (value.Equals(this._limitReferenceStringList[i]))
                    return this._enumMemberList[i].Value;
            return null;
        }
    }
}
