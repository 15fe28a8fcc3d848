/*
 * Converts between TraceViewBlank members and their display names, which come from
 * EnumDisplayNames. One instance, created lazily, is shared through Instance. ConvertToString maps
 * each of the four members to its display name. ConvertFromString fetches all four names again on
 * each call and compares the input against them in turn. Input that is not recognized yields null
 * in both directions, and the culture and parameter arguments are not consulted.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
    public class TraceViewBlankEnumConverter : ValueConverter
    {
        /// <summary>
        /// Created on first access to Instance; the private constructor leaves Instance as the only
        /// way to get a converter.
        /// </summary>
        private static TraceViewBlankEnumConverter _instance;
        private TraceViewBlankEnumConverter()
        {
        }

        internal static TraceViewBlankEnumConverter Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TraceViewBlankEnumConverter();
                }
                return _instance;
            }
        }

        public string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.ControlSourceCulture, object parameter = null)
        {
            // The value is cast directly to TraceViewBlank, so callers must pass a member of that
            // enum.
            switch ((TraceViewBlank)value)
            {
                case TraceViewBlank.Active:
                    return EnumDisplayNames.Methods.Active(Agilent.SA.Types.TraceViewBlank.Active);
                case TraceViewBlank.View:
                    return EnumDisplayNames.Methods.View(Agilent.SA.Types.TraceViewBlank.View);
                case TraceViewBlank.Blank:
                    return EnumDisplayNames.Methods.Blank(Agilent.SA.Types.TraceViewBlank.Blank);
                case TraceViewBlank.Background:
                    return EnumDisplayNames.Methods.Background(Agilent.SA.Types.TraceViewBlank.Background);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Uses exact, case-sensitive string Equals against the current display names. Text that
        /// differs only in letter case from the Active display name therefore returns null.
        /// </summary>
        public object ConvertFromString(string value, Type type, ValueConverterCulture culture = ValueConverterCulture.ControlSourceCulture, object parameter = null)
        {
            var c = EnumDisplayNames.Methods.Active(Agilent.SA.Types.TraceViewBlank.Active);
            var v = EnumDisplayNames.Methods.View(Agilent.SA.Types.TraceViewBlank.View);
            var b = EnumDisplayNames.Methods.Blank(Agilent.SA.Types.TraceViewBlank.Blank);
            var i = EnumDisplayNames.Methods.Background(Agilent.SA.Types.TraceViewBlank.Background);

            if (value.Equals(c))
            {
                return TraceViewBlank.Active;
            }

            if (value.Equals(v))
            {
                return TraceViewBlank.View;
            }

            if (value.Equals(b))
            {
                return TraceViewBlank.Blank;
            }

            if (value.Equals(i))
            {
                return TraceViewBlank.Background;
            }

            return null;
        }
    }
}
