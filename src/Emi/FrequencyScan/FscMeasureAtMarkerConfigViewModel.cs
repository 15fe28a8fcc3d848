/*
 * Defines the column keys and the view model for the measure-at-marker configuration dialog page.
 * Initialize registers, in order, a settings label, three on/off switches bound to data-dictionary
 * parameters, and a table whose row count is the size of the MAMDetector parameter array. It then
 * adds a selected-row value and a touch-setting label. The table gets a row header column, three
 * header bands and three array-backed columns: detector, dwell time and limit-for-delta. The typed
 * properties fetch these values back from Values by the keys used when adding them. Changing the
 * selected row writes the one-based detector index to the SelectedDetector parameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Xsa.Presentation;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Agilent.SA.Measurements.FrequencyScan;
using Agilent.SA.Types;

namespace Xsa.Presentation.Emi.FrequencyScan
{
    /// <summary>
    /// Keys naming the configuration table's columns. The column objects created below are
    /// registered under these strings.
    /// </summary>
    public static class MeasConfTableColumnKeys
    {
        public static string Index = "Index";
        public static string DetType = "DetType";
        public static string DwellTime = "DwellTime";
        public static string Limit = "Limit";
    }

    [View(typeof(FscMeasureAtMarkerConfigView))]
    public class FscMeasureAtMarkerConfigViewModel : DialogPageViewModelEx
    {
        public FscMeasureAtMarkerConfigViewModel(IDataDictionary data, IViewModel parent, Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext) :
            base(data, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type, so derived classes can call it after
            // their own construction.
            if (this.GetType() == typeof(FscMeasureAtMarkerConfigViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            LocalLabel measConfSetting = new LocalLabel("MeasConfSetting");
            measConfSetting.LabelFunc = SoftpanelResources.Methods.MeasConfSetting;
            AddValue(measConfSetting);
            
            // Each switch binds by key to a boolean parameter in Data and shows On/Off labels.
            BooleanParamValue mAMCenterPresel = new BooleanParamValue(this.Data, "MAMCenterPresel");
            mAMCenterPresel.InitLabelType = BoolLabelType.LabelOnOff;
            mAMCenterPresel.LabelFunc = SoftpanelResources.Methods.PreselCenter;
            AddValue(mAMCenterPresel);

            BooleanParamValue autoRange = new BooleanParamValue(this.Data, NameStrings.FinalMeasAutoRange);
            autoRange.InitLabelType = BoolLabelType.LabelOnOff;
            autoRange.LabelFunc = SoftpanelResources.Methods.Autorange;
            AddValue(autoRange);

            BooleanParamValue finalMeasAutoPreamp = new BooleanParamValue(this.Data, NameStrings.FinalMeasAutoPreamp);
            finalMeasAutoPreamp.InitLabelType = BoolLabelType.LabelOnOff;
            finalMeasAutoPreamp.LabelFunc = SoftpanelResources.Methods.AutoPreamp;
            AddValue(finalMeasAutoPreamp);

            // The row count is read from the array size once, here. The RowCountFunction closure
            // returns this captured number, so a later size change is not reflected.
            int numberOfDet = Data.SafeGet<Keysight.SA.Data.IEnumParameterArray>("MAMDetector").Size;
            AddValue(new LocalDataTable("MeasConfigTable")
            {
                RowCountFunction = () => numberOfDet,
                UpdateResultSource = () => { }
            });
            // These calls must follow AddValue of the table, because the helpers reach it through
            // the MeasConfigTable property, which looks it up in Values. The row header goes
            // first, then the bands, then the detector, dwell and limit columns, matching the band
            // order.
            AddRowHeader();
            AddColumnHeader();
            AddDetectorParameters();
            AddDwellTimeParameters();
            AddLimitParameters();
            //////////////Widgets////////
            LocalIntValue selectedIndex = new LocalIntValue("SelectedIndex");
            // Any change of the selected index calls SelectedRowChanged, which rereads
            // SelectedIndex instead of using the value argument.
            selectedIndex.OnChange = (int value) => { SelectedRowChanged(null, null); };

            AddValue(selectedIndex);
            // Touch setting 
            LocalLabel touchSetting = new LocalLabel("TouchSetting");
            touchSetting.LabelFunc = SoftpanelResources.Methods.TouchSetting;
            AddValue(touchSetting);
        }

        /// <summary>
        /// Each property casts the entry in Values stored under the key used in Initialize, so the
        /// two keys must stay identical.
        /// </summary>
        public LocalLabel MeasConfSetting
        {
            get 
            { 
                return (LocalLabel)Values[("MeasConfSetting")]; 
            }
        }

        public BooleanParamValue MAMCenterPresel
        {
            get 
            { 
                return (BooleanParamValue)Values[("MAMCenterPresel")]; 
            }
        }

        public BooleanParamValue FinalMeasAutoRange
        {
            get 
            { 
                return (BooleanParamValue)Values[(NameStrings.FinalMeasAutoRange)]; 
            }
        }
        
        public BooleanParamValue FinalMeasAutoPreamp
        {
            get 
            { 
                return (BooleanParamValue)Values[(NameStrings.FinalMeasAutoPreamp)]; 
            }
        }
        
        public LocalDataTable MeasConfigTable
        {
            get 
            { 
                return (LocalDataTable)Values[("MeasConfigTable")]; 
            }
        }
        
        public LocalIntValue SelectedIndex
        {
            get 
            { 
                return (LocalIntValue)Values[("SelectedIndex")]; 
            }
        }
        
        public LocalLabel TouchSetting
        {
            get 
            { 
                return (LocalLabel)Values[("TouchSetting")]; 
            }
        }

        private void AddLimitParameters()
        {
            // Maps stored limit values 1 to 6 to labels made from the Limit resource, a space and
            // the digit. For example, 3 shows as the Limit text followed by " 3".
            var limitEnum = new Dictionary<object, LabelProvider>
			{
                {1,     new LabelProvider(){LabelFunc = ()=>SoftpanelResources.Methods.Limit()+' '+'1'}},
                {2,     new LabelProvider(){LabelFunc = ()=>SoftpanelResources.Methods.Limit()+' '+'2'}},
                {3,     new LabelProvider(){LabelFunc = ()=>SoftpanelResources.Methods.Limit()+' '+'3'}},
                {4,     new LabelProvider(){LabelFunc = ()=>SoftpanelResources.Methods.Limit()+' '+'4'}},
                {5,     new LabelProvider(){LabelFunc = ()=>SoftpanelResources.Methods.Limit()+' '+'5'}},
                {6,     new LabelProvider(){LabelFunc = ()=>SoftpanelResources.Methods.Limit()+' '+'6'}},
            };

            MeasConfigTable.AddColumn(new TableEnumViewParameterArrayColumn(MeasConfTableColumnKeys.Limit, Data)
            {
                LabelFunction = SoftpanelResources.Methods.LimitForDeltaTitle,
                ParameterKeyName = "MAM Limit For Delta",
                EnumLabels = limitEnum
            });
        }

        private void AddDwellTimeParameters()
        {
            // Dwell cells bind to the MAMDetDwell array, accept time units, and display through
            // the A6 format with "s" appended.
            MeasConfigTable.AddColumn(new TableNumericViewParameterArrayColumn(MeasConfTableColumnKeys.DwellTime, Data)
            {
                Units = UnitTerminations.TimeUnits,
                FormatString = "{0:A6}" + "s",
                LabelFunction = SoftpanelResources.Methods.DwellTime,
                ParameterKeyName = "MAMDetDwell"
            });
        }

        private void AddDetectorParameters()
        {
            // Keys are DetectorMAM values. All but Off take their label from EnumDisplayNames,
            // while Off uses the soft-panel Off text.
            var detEnum = new Dictionary<object, LabelProvider>
			{
			    {DetectorMAM.Peak, new LabelProvider {EnumToLabelFunc = EnumDisplayNames.Methods.DetectorPeak}},
			    {DetectorMAM.Cispr, new LabelProvider {EnumToLabelFunc = EnumDisplayNames.Methods.DetectorQuasiPeak}},
			    {DetectorMAM.Emi_Avg, new LabelProvider {EnumToLabelFunc = EnumDisplayNames.Methods.DetectorEmiAverage}},
			    {DetectorMAM.Rms_Avg, new LabelProvider {EnumToLabelFunc = EnumDisplayNames.Methods.DetectorRmsAverage}},
			    {DetectorMAM.Avg, new LabelProvider {EnumToLabelFunc = EnumDisplayNames.Methods.DetectorAverage}},
			    {DetectorMAM.NegPeak, new LabelProvider {EnumToLabelFunc = EnumDisplayNames.Methods.DetectorNegPeak}},
			    {DetectorMAM.Off, new LabelProvider {LabelFunc = SoftpanelResources.Methods.Off}}
			};
            MeasConfigTable.AddColumn(new TableEnumViewParameterArrayColumn(MeasConfTableColumnKeys.DetType, Data)
            {
                LabelFunction = SoftpanelResources.Methods.Detector,
                ParameterKeyName = "MAMDetector",
                EnumLabels = detEnum,
            });
        }

        /// <summary>
        /// Three header bands, in the same order as the data columns added after the row header.
        /// </summary>
        private void AddColumnHeader()
        {
            MeasConfigTable.AddBand(new TableBand("DetectorTypeBand") { LabelFunction = SoftpanelResources.Methods.Detector });
            MeasConfigTable.AddBand(new TableBand("DwellTimeBand") { LabelFunction = SoftpanelResources.Methods.DwellTime });
            MeasConfigTable.AddBand(new TableBand("LimitBand") { LabelFunction = SoftpanelResources.Methods.LimitForDeltaTitle });
        }

        private void AddRowHeader()
        {
            // The label for row i is the Detector resource formatted with i+1, so row 0 is
            // numbered 1 wherever that text has a {0} placeholder.
            MeasConfigTable.AddColumn(new TableResultColumn("RowHeader")
            {
                GetFunction = (i) => { return string.Format(SoftpanelResources.Methods.Detector(),i+1);},
            });
        }

        /// <summary>
        /// sender and e are ignored, so the method can be called with nulls, as the SelectedIndex
        /// handler does.
        /// </summary>
        protected void SelectedRowChanged(object sender, PropertyChangedEventArgs e)
        {
            IIntParameter selectedDet;
            selectedDet = this.Data.SafeGet<IIntParameter>(NameStrings.SelectedDetector);
            // Converts the zero-based row to one-based: selecting row 2 writes 3.
            selectedDet.Value = SelectedIndex.Value + 1;
        }
    }
}
