/*
 * Converts limit interpolation enum values to display strings and back. The constructor pairs each
 * entry of the member list with the label delegate at the same position and caches the resulting
 * string. ConvertToString uses the value's integer as an index into the delegates.
 * ConvertFromString searches the cached strings and returns the matching member's value.
 */
using System.Collections.Generic;
using System.Linq;
using static Agilent.SA.Application.ResourceCatalog.EnumDisplayNames;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
  public class LimitInterpolationEnumConverter : ValueConverter
  {
    private List<EnumMemberInfo> _enumMemberList;
    /// <summary>
    /// Label delegates in a fixed order. Position 0 gives the logarithmic label and position 1 the
    /// linear label, and each must line up with the member at the same list position.
    /// </summary>
    private GetEnumString[] _getEnumStringList;
    private string[] _limitInterpolationStringList;

    public LimitInterpolationEnumConverter( List<EnumMemberInfo> enumMemberList )
    {
      _enumMemberList = enumMemberList;

      _getEnumStringList = new GetEnumString[] {
        Methods.Logarthmic,
        Methods.Linear
      };

      _limitInterpolationStringList = new string[_enumMemberList.Count];

      // One delegate exists per position, so the member list must hold no more than two entries.
      for ( int i = 0; i < _enumMemberList.Count; i++ )
      {
        _limitInterpolationStringList[i] = _getEnumStringList[i].Invoke( (System.Enum)_enumMemberList[i].Value );
      }
    }

    #region IValueConverter Members

    public string ConvertToString( object value, ValueConverterCulture culture = ValueConverterCulture.Current, object parameter = null )
    {
        // Unboxes the value. An enum whose value is 1 indexes the linear delegate, which is then
        // called with member 1's value.
        var enumid = (int)value;
        return enumid < 0 || _getEnumStringList.Count() <= enumid ? null : _getEnumStringList[enumid]((System.Enum)_enumMemberList[enumid].Value);
    }

    public object ConvertFromString( string value, System.Type type, ValueConverterCulture culture = ValueConverterCulture.Current, object parameter = null )
    {
      // The first cached string equal to the input wins. Returns null when nothing matches.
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
