/*
 * Builds a configuration tab page that owns a child trace view model and points that trace's
 * highlighted bars at the selected table row. The constructor runs Initialize only when the object
 * is exactly this type, so a derived class must call Initialize itself. Initialize binds
 * IndexParameter to "RadioDeviceIndex" and runs the base setup. It then builds a key map and,
 * unless the static SuppressAddChildCalls flag is set, creates and attaches TraceResult. When
 * SelectedRowChanged is invoked, it turns the "SelectedIndex" value into a lower-side and an
 * upper-side bar index for that child.
 */
using System;
using System.ComponentModel;
using Agilent.SA.Measurements.Acpr;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.Acp
{
    public class AcpConfigurationTabViewModelBase : DialogTablePageViewModel
    {
        /// <summary>
        /// When set, the trace result child view is not created
        /// </summary>
        public static bool SuppressAddChildCalls = false;

        public AcpTraceViewModel TraceResult { get; set; }

        protected const int RadioDeviceBtsIndex = 0;
        protected const int RadioDeviceMsIndex = 1;

        protected virtual void SelectedRowChanged(object sender, PropertyChangedEventArgs e)
        {
            AcpOffsettUtil util = new AcpOffsettUtil(this.Data);
            // SelectedBar gets a two-element array, lower-side index first. Both indexes are
            // derived from the same selected row by AcpOffsettUtil.
            TraceResult.SelectedBar = new int[] { util.ConvertToLowerSideIndex(this.Values["SelectedIndex"]), util.ConvertToUpperSideIndex(this.Values["SelectedIndex"]) };
        }

        public AcpConfigurationTabViewModelBase(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Base constructors run before the derived constructor body, so this check keeps
            // Initialize from running while a subclass is still half built.
            if (this.GetType() == typeof(AcpConfigurationTabViewModelBase))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            // The cast yields null if the entry is not an IIntParameter. It is assigned before
            // base.Initialize, so it is already set when the base setup runs.
            this.IndexParameter = this.Data["RadioDeviceIndex"] as IIntParameter;
            base.Initialize();

            // Create a ConfigTrace View
            ValuesInfo valuesInfo = this.ConfigTraceViewValuesInfo();
            // The key map is still built when suppression is on. No trace child is created or
            // added, so TraceResult keeps its previous value.
            if (SuppressAddChildCalls)
            {
                return;
            }

            this.TraceResult = new AcpTraceViewModel(this.ViewData, valuesInfo, this, this.ViewLocator.CreateChild("TraceResult", LocatorTokenFlags.None), this.ServiceContext)
            {
                IsMenuDropDownVisible = false,
      
            };
            this.AddChild(this.TraceResult);
        }
        protected ValuesInfo ConfigTraceViewValuesInfo()
        {
            ValuesInfo valuesInfo = new ValuesInfo();
            // Each entry pairs a key the trace view asks for with the data parameter that supplies
            // it. For example, ViewSpan reads Span.
            valuesInfo.KeyMap.Add("ViewCenterFreq", "Center Frequency UI");
            valuesInfo.KeyMap.Add("ViewSpan", "Span");
            valuesInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
            valuesInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            valuesInfo.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            valuesInfo.KeyMap.Add("InputZ", "Impedance");

            // The ReferenceLevel unit is copied only when the view data has a ValuesInfo carrying
            // that key. Otherwise the trace gets no unit entry for it.
            if (this.ViewData.ValuesInfo != null && this.ViewData.ValuesInfo.Units.ContainsKey("ReferenceLevel"))
            {
                Units units = this.ViewData.ValuesInfo.Units["ReferenceLevel"];
                valuesInfo.Units.Add("ReferenceLevel", units);
            }

            return valuesInfo;
        }
    }
}
