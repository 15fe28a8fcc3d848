/*
 * Builds the Detector/Sweep tab of the spurious-emission configuration dialog by adding labelled
 * bands and editable columns to the inherited DialogTable. Each column is bound through
 * ParameterKeyName to one array parameter in Data, and the class keeps no values of its own.
 * Covered are sweep time, point count and two detector choices. Construction triggers Initialize
 * once, which runs base.Initialize before building the table.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.SpuriousEmission;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpuriousEmission
{
    /// <summary>
    /// Associates this view model with SpurDetectorSweepTabView through the framework's View
    /// attribute.
    /// </summary>
    [Keysight.XFramework.Presentation.View(typeof(SpurDetectorSweepTabView))]
    internal class SpurDetectorSweepTabViewModel : SpurConfigurationTabViewModelBase
    {
        #region constructors

        public SpurDetectorSweepTabViewModel(IViewDataEx viewData, IViewModel parent,
            Locator viewLocator, ServiceContext serviceContext)
            :base(viewData, parent, viewLocator, serviceContext)	
        {
            // Initialize runs here only when the object is exactly this class. A derived class's
            // constructor must run initialization itself, or none of the bands and columns below
            // are added.
            if (this.GetType() == typeof(SpurDetectorSweepTabViewModel))
            {
                this.Initialize();
            }            
        }

        #endregion

        #region initialization
        
        protected void Initialize()
        {
            base.Initialize();
            // The title is assigned as a function, so the resource text is fetched each time it is
            // read, not fixed at construction.
            Name.GetFunction = SoftpanelResources.Methods.DetectorSweep;

            // This band has no column of its own; the Auto and Value bands that follow carry the
            // two sweep-time columns.
            DialogTable.AddBand(new TableBand("BandSweepTime")
            {
                LabelFunction = SoftpanelResources.Methods.SweepTime
            });

            DialogTable.AddBand(new TableBand("BandSweepTimeAuto")
            {
                LabelFunction = SoftpanelResources.Methods.Auto
            });
            // An on/off column bound to the sweep-time mode array, placed beside the numeric
            // sweep-time column added next.
            DialogTable.AddColumn(new TableOnOffViewParameterArrayColumn("SweepTimeAuto", Data)
            {
                LabelFunction = SoftpanelResources.Methods.Auto,
                ParameterKeyName = SpuriousEmissionNameStrings.RangeSweepTimeModeArray,
            });

            DialogTable.AddBand(new TableBand("BandSweepTimeValue")
            {
                LabelFunction = SoftpanelResources.Methods.Value,
            });
            // Values are entered in TimeUnits and displayed with the A4 format specifier followed
            // by the literal suffix s.
            DialogTable.AddColumn(new TableNumericViewParameterArrayColumn("SweepTime", Data)
            {
                Units = TimeUnits,
                FormatString = "{0:A4}s",
                LabelFunction = SoftpanelResources.Methods.Value,
                ParameterKeyName = SpuriousEmissionNameStrings.RangeSweepTimeArray,
            });

            // Like the sweep-time group, this is a label-only band whose Auto and Value bands
            // follow with the columns.
            DialogTable.AddBand(new TableBand("BandPoints")
            {
                LabelFunction = SoftpanelResources.Methods.Points
            });

            DialogTable.AddBand(new TableBand("BandPointsAuto")
            {
                LabelFunction = SoftpanelResources.Methods.Auto
            });
            DialogTable.AddColumn(new TableOnOffViewParameterArrayColumn("PointsAuto", Data)
            {
                LabelFunction = SoftpanelResources.Methods.Auto,
                ParameterKeyName = SpuriousEmissionNameStrings.RangePointsModeArray,
            });

            DialogTable.AddBand(new TableBand("BandPointsValue")
            {
                LabelFunction = SoftpanelResources.Methods.Value,
            });
            // Unlike SweepTime, this column sets no Units or FormatString, so point counts use the
            // column's own defaults.
            DialogTable.AddColumn(new TableNumericViewParameterArrayColumn("PointsValue", Data)
            {
                LabelFunction = SoftpanelResources.Methods.Value,
                ParameterKeyName = SpuriousEmissionNameStrings.RangePointsArray,
            });

            // The label is a lambda, so the localized Detector text is joined with the number each
            // time the label is read.
            DialogTable.AddBand(new TableBand("BandDetector1") { LabelFunction = () => SoftpanelResources.Detector + " 1" });
            // EnumLabels maps each Detector1Selection value to its display label. Detector 1
            // offers no Off choice.
            DialogTable.AddColumn(new TableEnumViewParameterArrayColumn("Detector1", Data)
            {
                LabelFunction = () => SoftpanelResources.Detector + " 1",
                EnumType = typeof(Detector1Selection),
                ParameterKeyName = SpuriousEmissionNameStrings.RangeDetector1Array,
                EnumLabels 
                    = new Dictionary<object, LabelProvider>()
                        {
                            {Detector1Selection.Normal, new LabelProvider() {LabelFunc = SoftpanelResources.Methods.Normal}},
                            {Detector1Selection.Average, new LabelProvider() {LabelFunc = SoftpanelResources.Methods.Average}},
                            {Detector1Selection.Peak, new LabelProvider() {LabelFunc = SoftpanelResources.Methods.Peak}},
                            {Detector1Selection.Sample, new LabelProvider() {LabelFunc = SoftpanelResources.Methods.Sample}},
                            {Detector1Selection.NegativePeak, new LabelProvider() {LabelFunc = SoftpanelResources.Methods.NegativePeak}},
                        },
            });

            DialogTable.AddBand(new TableBand("BandDetector2") { LabelFunction = () => SoftpanelResources.Detector + " 2" });
            // Differs from Detector 1 only in its enum type, its parameter key and an added Off
            // entry listed first.
            DialogTable.AddColumn(new TableEnumViewParameterArrayColumn("Detector2", Data)
            {
                LabelFunction = () => SoftpanelResources.Detector + " 2",
                EnumType = typeof(Detector2Selection),
                ParameterKeyName = SpuriousEmissionNameStrings.RangeDetector2Array,
                EnumLabels
                    = new Dictionary<object, LabelProvider>()
                        {
                            {Detector2Selection.Off, new LabelProvider() {LabelFunc = SoftpanelResources.Methods.Off}},
                            {Detector2Selection.Normal, new LabelProvider() {LabelFunc = SoftpanelResources.Methods.Normal}},
                            {Detector2Selection.Average, new LabelProvider() {LabelFunc = SoftpanelResources.Methods.Average}},
                            {Detector2Selection.Peak, new LabelProvider() {LabelFunc = SoftpanelResources.Methods.Peak}},
                            {Detector2Selection.Sample, new LabelProvider() {LabelFunc = SoftpanelResources.Methods.Sample}},
                            {Detector2Selection.NegativePeak, new LabelProvider() {LabelFunc = SoftpanelResources.Methods.NegativePeak}},
                        },
            });
        }

        #endregion
    }
}
