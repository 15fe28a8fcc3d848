/*
 * Converts limit reference enum values to display strings and back. The constructor pairs each
 * member in the list with the label delegate at the same position, fixed first and relative
 * second, and caches the label strings. ConvertToString picks a delegate by the value's integer
 * and returns null outside the delegate range. ConvertFromString does a linear search of the
 * cached labels and returns the member value of the first match.
 */
using System.Collections.Generic;
using static Agilent.SA.Application.ResourceCatalog.EnumDisplayNames;
using Keysight.XFramework.Common;
using System.Linq;

namespace Xsa.Presentation
{
  public class LimitReferenceEnumConverter : ValueConverter
  {
    private List<EnumMemberInfo> _enumMemberList;
    private GetEnumString[] _getEnumStringList;
    private string[] _limitReferenceStringList;

    public LimitReferenceEnumConverter( List<EnumMemberInfo> enumMemberList )
    {
      _enumMemberList = enumMemberList;

      _getEnumStringList = new GetEnumString[] {
        Methods.CommonFixed,
        Methods.CommonRelative
      };

      // Cached labels share indices with the member list, which ConvertFromString relies on to map
      // a label back to its value.
      _limitReferenceStringList = new string[_enumMemberList.Count];

      for ( int i = 0; i < _enumMemberList.Count; i++ )
      {
        _limitReferenceStringList[i] = _getEnumStringList[i].Invoke( (System.Enum)_enumMemberList[i].Value );
      }
    }

    #region IValueConverter Members

    public string ConvertToString( object value, ValueConverterCulture culture = ValueConverterCulture.Current, object parameter = null )
    {
      var enumid = ( int )value;
      // An integer of 0 returns the fixed label built from member 0. Any negative integer, or one
      // of 2 or more, returns null.
      return enumid < 0 || _getEnumStringList.Count() <= enumid ? null : _getEnumStringList[enumid]((System.Enum)_enumMemberList[enumid].Value);
    }

    public object ConvertFromString( string value, System.Type type, ValueConverterCulture culture = ValueConverterCulture.Current, object parameter = null )
    {
      for ( int i = 0; i < _limitReferenceStringList.Count(); i++ )
      {
        if ( value.Equals( _limitReferenceStringList[i] ) )
        {
          return _enumMemberList[i].Value;
        }
      }

      return null;
    }

    #endregion
  }
}
