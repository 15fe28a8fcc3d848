/*
 * Converts between a 1-based trace number and its display text for a list of enum members. The six
 * trace display functions are lined up with the list by position: member i is named by the
 * function for trace i+1. Display strings are worked out once in the constructor for reverse
 * lookup. Converting text back returns the enum member itself, not the number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Agilent.SA.Types;
using Object = System.Object;
namespace Xsa.Presentation
{
    public class FromToTraceEnumConverter: ValueConverter
    {
        private readonly List<EnumMemberInfo> _enumMemberList; 
        private readonly GetEnumString[] _getEnumStringList;
        private readonly string[] _traceStringList;
        public FromToTraceEnumConverter(List<EnumMemberInfo> enumMemberList)
        {
            _enumMemberList = enumMemberList;
            _getEnumStringList = new GetEnumString[]
            {
                EnumDisplayNames.Methods.Trace1,
                EnumDisplayNames.Methods.Trace2,
                EnumDisplayNames.Methods.Trace3,
                EnumDisplayNames.Methods.Trace4,
                EnumDisplayNames.Methods.Trace5,
                EnumDisplayNames.Methods.Trace6
            };
            _traceStringList = new string[_enumMemberList.Count];
            for (int i = 0; i < _enumMemberList.Count; i++)
            {
                // Position matters here: entry i gets the trace-(i+1) function applied to member
                // i, and ConvertFromString later searches this cached array.
                _traceStringList[i] = _getEnumStringList[i].Invoke((Enum)(object)_enumMemberList[i].Value);
            }
        }
        public string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.CurrentCulture, object parameter = null)
        {
            // For the measurement UI format flag no text is produced and the caller gets null.
            if (parameter is ValueConverterFormatFlag &&
                parameter.Equals(ValueConverterFormatFlag.MeasurementUiValue))
            {
                return null;
            }
            // The incoming number is 1-based. Example: value 2 gives index 1, so the Trace2
            // function is applied to member 1; 0 or 7 fall outside the six functions and give
            // null.
            var trc = (int)value - 1;
            if (trc >= 0 && trc < _getEnumStringList.Count())
                return _getEnumStringList[trc].Invoke((Enum)(object)_enumMemberList[trc].Value);
            return null;
        }

        public object ConvertFromString(string value, Type type, ValueConverterCulture culture = ValueConverterCulture.CurrentCulture, object parameter = null)
        {
            for (int i = 0; i < _traceStringList.Count(); i++)
            {
                // Equals is an exact, case-sensitive comparison, and the first matching position
                // wins; text that matches nothing returns null.
                if (value.Equals(_traceStringList[i]))
                {
                    return _enumMemberList[i].Value;
                }
            };
            return null;
        }
    }
}
