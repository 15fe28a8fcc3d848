/*
 * Builds the measurement-setup panel data for the log plot measurement. The constructor merges in
 * the shared settings values, adds a limits tab as a child, then registers values bound to
 * data-dictionary parameters along with a few local labels. The AM rejection and overdrive toggles
 * both hold the AM rejection offset parameter: their labels read it and their modifiers refresh
 * their metadata. The nested param value and converter show the integer reference trace as
 * localized trace text and parse it back. A reference-lock bandwidth crossover value is added only
 * when the data reports a DDS loop LO.
 */
using Agilent.SA.Measurements.LogPlot;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Utils;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;

namespace Xsa.Presentation.LogPlot
{
   internal class LogPlotMeasSetupViewData : MeasSetupViewData
   {
      public LogPlotMeasSetupViewData( IMeasurementEx meas, ValuesInfo info , ServiceContext context )
         : base( meas, info, context )
      {
         // Brings the common measurement-setup settings values into this panel before the
         // log-plot-specific values are added.
         this.Merge( new MeasSetupSettingsViewData(meas, info, context), null, null);

         this.AddChild(LimitsTab, new LogPlotLimitViewData(this.Measurement, info, this.ServiceContext));

         // Only PhaseNoise and Danl get label providers, so these two enum members are the choices
         // with display text.
         var measTypeValue = new EnumParamValue(this.Data, LogPlotUINames.MeasType, 
            new Dictionary<object, LabelProvider>
            {
               {MeasType.PhaseNoise, 
                  new LabelProvider
                  {
                     LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.PhaseNoise
                  }
               }, 
               {MeasType.Danl, 
                  new LabelProvider
                  {
                     LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.DanlFloor
                  }
               }
         }) { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasType };
         this.AddValue(measTypeValue);

         // PercentConverter shows smoothing as a percentage with two decimals.
         this.AddValue(
           new NumericParamValue(this.Data, LogPlotUINames.Smoothing)
              {
                 LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Smoothing,
                 Converter = new PercentConverter("{0:f2}")
              }
           );
          
         this.AddValue(new BooleanParamValue(this.Data, LogPlotUINames.NoiseCancel ) { InitLabelType = BoolLabelType.OnOff,
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.NoiseCancel});

         this.AddValue(new ReferenceTraceParamValue(this.Data, LogPlotUINames.RefTrace) { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.RefTrace });

         this.AddValue(new NumericParamValue(this.Data, LogPlotUINames.Threshold) {
                 LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Threshold
                   });

          // The offset parameter is fetched once here; the same reference is captured by both
          // label lambdas and passed to both modifiers below.
          var amRejectionOffset = this.Data.SafeGet<IFrequencyParameter>(LogPlotUINames.AmRejectionOffset);
           // The label is rebuilt on each LabelFunc call: the resource text, a newline, then
           // supplemental text for the "offset ≤ 1 MHz" case, so it follows the offset's current
           // value.
           this.AddValue(new BooleanParamValue(this.Data, LogPlotUINames.AMRejection) { InitLabelType = BoolLabelType.OnOff,
              LabelFunc = () => { return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.AMRejection + Environment.NewLine + SoftPanelUtils.GetSupplementalTextForAmRejection(amRejectionOffset,Agilent.SA.Application.ResourceCatalog.SoftpanelResources.OffsetLessThanOrEqualTo1MHz); },
              Modifier = new ValueModifier<ParamValue>(value => ((IViewValueLifecycleNotifications)value).RefreshMetadata(), amRejectionOffset),
           });
           // Units are restricted to the frequency terminations.
           this.AddValue(new NumericParamValue(this.Data, LogPlotUINames.AmRejectionOffset) { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AmRejectionOffset, Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations) });
           // Same pattern as AM rejection, but the supplemental text is for the "offset > 1 MHz"
           // case, so the two toggles describe opposite offset ranges.
           this.AddValue(new BooleanParamValue(this.Data, LogPlotUINames.OverdriveWithMechAtten) { InitLabelType = BoolLabelType.OnOff,
              LabelFunc = () => { return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.OverdriveWithMechAtten + Environment.NewLine + SoftPanelUtils.GetSupplementalTextForAmRejection(amRejectionOffset,Agilent.SA.Application.ResourceCatalog.SoftpanelResources.OffsetGreaterThan1MHz); },
              Modifier = new ValueModifier<ParamValue>(value   => ((IViewValueLifecycleNotifications)value).RefreshMetadata(), amRejectionOffset),
           });

          this.AddValue(new BooleanParamValue(this.Data, LogPlotUINames.AllowZeroAtten) { InitLabelType = BoolLabelType.OnOff,
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Allow0dbAtten}    );

          // Local labels are not backed by data-dictionary parameters; they carry only the key and
          // the localized label function.
          var averagingLabel = new LocalLabel("Averaging") { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Averaging };
          this.AddValue(averagingLabel);

          var measSettingsLabel = new LocalLabel("MeasSettings") { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasSettings };
          this.AddValue(measSettingsLabel);

          // Unlike the labels around it, this text is read from resources once at construction and
          // stored as a value, so it is fixed from then on.
          var touchSettingLabel = new LocalStringValue("TouchSetting") { Value = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TouchSetting() };
          this.AddValue(touchSettingLabel);

          var noiseCancelLabel = new LocalLabel("NoiseCancel") { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.NoiseCancel };
          this.AddValue(noiseCancelLabel);
          
          var advancedLabel = new LocalLabel(AdvancedTab) { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Advanced };
          this.AddValue(advancedLabel);

          // The key is given as a literal rather than a LogPlotUINames constant, and units are
          // limited to dBm.
          this.AddValue(new NumericParamValue(this.Data, "MinCarrierPower") {
              LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MinCarrierLevel,
              Units = Keysight.XFramework.Common.UnitTerminations.DbmOnlyUnits});

          // DDSLoop or no DDSLoop
          if (LogPlotMeasurement.HasDdsLoopLo(this.Data))
          {
              // Only the kHz and Hz terminations are accepted for the crossover value.
              NumericParamValue refLockBwValue = new NumericParamValue(this.Data, LogPlotUINames.RefLockBwCrossover, null) { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.RefLockBwCrossOver };
              refLockBwValue.Units = Units.ParseWithoutSemantics(new[] { "kHz", "Hz" });
              this.AddValue(refLockBwValue);
          }
       }

       /// <summary>
       /// Presents an integer parameter as an enumerated choice, so the reference trace can be
       /// picked from a list of trace numbers.
       /// </summary>
       private class ReferenceTraceParamValue : ParamValue, IEnumViewValue
       {
           public IEnumerable<EnumMemberInfo> Values { get; private set; }

           public override Type Type { get { return typeof(int);} }
           
           public ReferenceTraceParamValue(IDataDictionary data, string key)
               : base(data, key, null)
           {
               // If the parameter is not an IIntParameter, the constructor returns early, so
               // Values stays null and no converter is set.
               var parameter = Parameter as IIntParameter;
               if (parameter == null)
                   return;
               // Enumerable.Range takes a start and a count, so MinValue 1 with MaxValue 6 yields
               // the members 1 through 6. The query is lazy and re-reads nothing after this point.
               this.Values = Enumerable.Range(parameter.MinValue, parameter.MaxValue).Select( number => new EnumMemberInfo(number, true, true, ""));
               this.Converter = new ReferenceTraceConverter();
           }
         
           /// <summary>
           /// Copy constructor used by Clone; the clone shares the same Values sequence instead of
           /// rebuilding it.
           /// </summary>
           protected ReferenceTraceParamValue(ReferenceTraceParamValue another)
               :base(another)
           {
               this.Values = another.Values;
           }

           #region Overrides of ParamValue

           public override ParamValue Clone()
           {
               return new ReferenceTraceParamValue(this);
           }

           #endregion

           /// <summary>
           /// Formats the number into the localized trace pattern, so the text depends on the
           /// current resource culture.
           /// </summary>
           public static string ConvertToString(int value)
           {
            // to satisfy resource extractor, don't move this string inline to below
            string tracestr = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.TraceFormat;
            return string.Format(tracestr, value);
           }

           /// <summary>
           /// Only the last character is read. For example, text ending in '3' gives '3' minus 48,
           /// which is 3. Null, empty text, or text whose last character is not a digit gives 1.
           /// </summary>
           public static int   ConvertFromString(string value)
           {
               if (!string.IsNullOrEmpty(value) && Char.IsDigit(value.Last()))
               {
                   // neccesary for localization
                   var charnum = value.Last();
                   return charnum - 48;
                   
               }
               return 1;
           }
       }

       /// <summary>
       /// Routes the framework's conversion calls to the static helpers on
       /// ReferenceTraceParamValue, so display and parsing stay in one place.
       /// </summary>
       private class ReferenceTraceConverter : ValueConverter
       {
           public object ConvertFromString(string value, Type type, ValueConverterCulture culture = ValueConverterCulture.CurrentCulture, object parameter = null)
           {
               return ReferenceTraceParamValue.ConvertFromString(value);
           }

           public string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.CurrentCulture, object parameter = null)
           {
               // When the caller passes the DisableUnits flag, no text is produced and null is
               // returned.
               if (parameter is ValueConverterFormatFlag && parameter.Equals(ValueConverterFormatFlag.DisableUnits))
               {
                   return null;
               }

               // Casts the value to int; a boxed value of any other type throws
               // InvalidCastException.
               return ReferenceTraceParamValue.ConvertToString((int)value);
           }
       }
   }
}
