/*
 * Adds the GSM modulation scheme setup values for normal and high symbol rate bursts. Whether the
 * EDGE license is present is computed once and sets the visibility of every HSR, AQPSK and manual
 * sync method value, plus the defaults of the two separator flags. The normal burst label and
 * scheme selector are always visible.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation
{
     public class GsmMeasSetupModSchemeViewData : ViewData
    {
        public GsmMeasSetupModSchemeViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            Measurement = meas;
            Data = Measurement.DataDictionary;

            // The license check happens once at construction; these IsVisible and Default settings
            // are not recomputed later.
            var emEnabled = GsmCommonUtilities.IsLicensed(Agilent.SA.LogicalLicenseInterfaces.GSMType.EDGE);

            //Normal Burst
            AddValue(new LocalLabel("NormalBurstNb") { LabelFunc = SoftpanelResources.Methods.NormalBurstNb });
            // These LocalBoolValues hold no instrument parameter; their default is the license
            // state.
            AddValue(new LocalBoolValue("IsNormalBurstSeparatorVisible") { Default = emEnabled });

            // HSR
            AddValue(new LocalLabel("HighSymbolRateHsrBurstHb") { LabelFunc = SoftpanelResources.Methods.HighSymbolRateHsrBurstHb, IsVisible = emEnabled });
            AddValue(new LocalBoolValue("IsHsrBurstSeparatorVisible") { Default = emEnabled });

            // The normal burst choices are Auto plus four explicit schemes, and ModSchemeAuto is a
            // separate auto switch next to them.
            var normalBustModSchemes = new List<object> { GsmModSchemeType.Auto, 
                GsmModSchemeType.Msk, GsmModSchemeType.Aqpsk, GsmModSchemeType.Eight_Psk, GsmModSchemeType.Sixteen_Qam };
            AddValue(new EnumParamValue(Data, "ModScheme", normalBustModSchemes) { LabelFunc = SoftpanelResources.Methods.NormalBurstNb });
            AddValue(new BooleanParamValue(Data, "ModSchemeAuto", BoolLabelType.Auto));
            var aqpskAutoDetectModes = new List<object> { GsmIncludeExclude.Include, GsmIncludeExclude.Exclude };
            AddValue(new EnumParamValue(Data, "AqpskAutoDet", aqpskAutoDetectModes) 
                { LabelFunc = SoftpanelResources.Methods.AqpskAutoDetect, IsVisible = emEnabled });
            // SCPIR is entered in dB through a converter built on the same data dictionary.
            AddValue(new NumericParamValue(Data, "AqpskScpir") 
            { 
                LabelFunc = SoftpanelResources.Methods.AqpskScpir, 
                IsVisible = emEnabled,
                Units = UnitTerminations.DbUnits, 
                Converter = new AqpskScpirAlphaConverter(Data) 
            });

            // HSR bursts offer three schemes with no Auto entry; ModSchemeHsrAuto supplies auto
            // selection.
            var hsrModSchemes = new List<object> { GsmHsrModSchemeType.Msk, GsmHsrModSchemeType.Eight_Psk, GsmHsrModSchemeType.Sixteen_Qam };            
            AddValue(new EnumParamValue(Data, "ModSchemeHsr", hsrModSchemes) { LabelFunc = SoftpanelResources.Methods.HsrBurstHb, IsVisible = emEnabled });
            AddValue(new BooleanParamValue(Data, "ModSchemeHsrAuto", BoolLabelType.Auto) { IsVisible = emEnabled });            

            var hsrPulseShapingFilterTypes = new List<object> { GsmHsrPulseShapeFilter.Normal, GsmHsrPulseShapeFilter.Eight_Psk };
            AddValue(new EnumParamValue(Data, "HsrPulseShapeFilter", hsrPulseShapingFilterTypes) 
                { LabelFunc = SoftpanelResources.Methods.HsrPulseShapingFilter, IsVisible = emEnabled });

            // Each manual method has a full label and a short label.
            var manualSyncMethodTypes = new Dictionary<object, LabelProvider>();
            manualSyncMethodTypes.Add(GsmManualMethod.ForceTypeOnAllSlots, 
                new LabelProvider { LabelFunc = SoftpanelResources.Methods.ForceSelectedMethodOnAllSlots, ShortLabelFunc = SoftpanelResources.Methods.ForceMethod });
            manualSyncMethodTypes.Add(GsmManualMethod.DiscardNonMatchingSlots, 
                new LabelProvider { LabelFunc = SoftpanelResources.Methods.DiscardNonMatchingSlots, ShortLabelFunc = SoftpanelResources.Methods.DiscardMismatch });
            AddValue(new EnumParamValue(Data, "ManualMethod", manualSyncMethodTypes) 
                { LabelFunc = SoftpanelResources.Methods.ConfigManualSyncMethod, IsVisible = emEnabled });
        }
    }
}
