/*
 * Two converters between enum values and display strings, one for RF ports and one for RFIO device
 * roles. Each holds a fixed table of display names indexed by the enum's integer value rather than
 * by list position. The constructor looks up a name for every member in the list. ConvertToString
 * reads the table directly, so any in-range integer gets a name even if it is not in the member
 * list. ConvertFromString only recognises names of listed members and returns null otherwise.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using System.Linq;

namespace Xsa.Presentation
{
    public class LimitRfPortEnumConverter : ValueConverter
    {
        private List<EnumMemberInfo> _enumMemberList;
        /// <summary>
        /// Display names ordered by enum integer value. Inserting or reordering entries changes
        /// which port each value shows as.
        /// </summary>
        private string[] _getEnumStringList;
        private string[] _limitInterpolationStringList;

        public LimitRfPortEnumConverter( List<EnumMemberInfo> enumMemberList )
        {
            _enumMemberList = enumMemberList;

            _getEnumStringList = new string[] {
            EnumDisplayNames.RfInput1,
            EnumDisplayNames.RfOutput,
            EnumDisplayNames.RFIO1,
            EnumDisplayNames.RFIO2,
            EnumDisplayNames.GPSOutput,        // GPS
            EnumDisplayNames.RFIO3,
            EnumDisplayNames.RFIO4,
            EnumDisplayNames.RFIOHD,           // RFIO HD
            EnumDisplayNames.RFIOFD ,           // RFIO FD
            };

            _limitInterpolationStringList = new string[_enumMemberList.Count];
            
            for ( int i = 0; i < _enumMemberList.Count; i++ )
            {
                // Indexes by the member's integer value, not by i. A member whose value is 3 gets
                // the RFIO2 name whichever list position it occupies, and a value of 9 or more
                // would throw.
                _limitInterpolationStringList[i] = _getEnumStringList[(int)_enumMemberList[i].Value];
            }
        }

        #region IValueConverter Members

        public string ConvertToString( object value, ValueConverterCulture culture = ValueConverterCulture.Current, object parameter = null )
        {
            var enumid = ( int )value;
            // Returns null for negative integers and for any integer of 9 or more. Otherwise it
            // returns the table entry without consulting the member list.
            return enumid < 0 || _getEnumStringList.Count() <= enumid ? null : _getEnumStringList[enumid];
        }

        public object ConvertFromString( string value, System.Type type, ValueConverterCulture culture = ValueConverterCulture.Current, object parameter = null )
        {
            // Only names produced for listed members can match. The value returned is that
            // member's value.
            for ( int i = 0; i < _limitInterpolationStringList.Count(); i++ )
            {
                if ( value.Equals( _limitInterpolationStringList[i] ) )
                {
                    return _enumMemberList[i].Value;
                }
            }

            return null;
        }

        #endregion
    }

    /// <summary>
    /// Same scheme as the port converter, over a three-entry table of device roles.
    /// </summary>
    public class LimitRfioDeviceEnumConverter : ValueConverter
    {
        private List<EnumMemberInfo> _enumMemberList;
        private string[] _getEnumStringList;
        private string[] _limitInterpolationStringList;

        public LimitRfioDeviceEnumConverter( List<EnumMemberInfo> enumMemberList )
        {
            _enumMemberList = enumMemberList;

            _getEnumStringList = new string[] {
            EnumDisplayNames.RFIODeviceSource,
            EnumDisplayNames.RFIODeviceAnalyzer,
            EnumDisplayNames.RFIODeviceBoth,            // Both
            };

            _limitInterpolationStringList = new string[_enumMemberList.Count];

            for ( int i = 0; i < _enumMemberList.Count; i++ )
            {
                // Values 0, 1 and 2 map to source, analyzer and both. Any other integer indexes
                // past the table.
                _limitInterpolationStringList[i] = _getEnumStringList[(int)_enumMemberList[i].Value];
            }
        }

        #region IValueConverter Members

        public string ConvertToString( object value, ValueConverterCulture culture = ValueConverterCulture.Current, object parameter = null )
        {
            var enumid = ( int )value;
            // Integers outside 0 to 2 give null.
            return enumid < 0 || _getEnumStringList.Count() <= enumid ? null : _getEnumStringList[enumid];
        }

        public object ConvertFromString( string value, System.Type type, ValueConverterCulture culture = ValueConverterCulture.Current, object parameter = null )
        {
            for ( int i = 0; i < _limitInterpolationStringList.Count(); i++ )
            {
                if ( value.Equals( _limitInterpolationStringList[i] ) )
                {
                    return _enumMemberList[i].Value;
                }
            }

            return null;
        }

        #endregion
    }
}
