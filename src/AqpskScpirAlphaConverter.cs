/*
 * Formats the AqpskScpir relative amplitude from the data dictionary as dB together with its
 * equivalent alpha angle in degrees, and parses text of that form back to a double.
 */
using System;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
    class AqpskScpirAlphaConverter : ValueConverter
    {
        private readonly IDataDictionary _data;
        public AqpskScpirAlphaConverter(IDataDictionary data)
        {
            _data = data;
        }
        /// <summary>
        /// The passed value is never read, because the text always comes from the dictionary. For
        /// example, 3 dB gives "3.0000 dB [...]", with the angle from GsmCommonUtilities written to
        /// two decimals.
        /// </summary>
        public string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.Ui, object parameter = null)
        {
            
            double scpirValue =_data.SafeGet<Keysight.SA.Data.IRelativeAmplitudeParameter>("AqpskScpir").Value;
            double scpirAlphaInDegree=Agilent.SA.Measurements.GsmCommonUtilities.ConvertScpirInDbToAlphaInDegree(scpirValue);
            string alpha = String.Format("{0:0.0000}", scpirValue);
            string val = String.Format("dB [{0:0.00} °]", scpirAlphaInDegree);
            

            return alpha + " " + val;




        }

        public object ConvertFromString(string value, Type type, ValueConverterCulture culture = ValueConverterCulture.Ui, object parameter = null)
        {
            if (value.Contains("["))
            {
                string[] str = value.Split('[');
                value = str[0];
                
            }
            if(value.Contains("dB"))
            {
                value = value.Replace("dB", string.Empty);
            }
            return Convert.ToDouble(value.Trim());
        }
    }
}
