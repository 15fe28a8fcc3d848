/*
 * The view model shows an X range as a start plus a length, read from double parameters found
 * through the ValuesInfo key map. The constructor runs Initialize only when the object is exactly
 * this class, so a derived type calls Initialize itself at the point it chooses. Initialize
 * registers a NumericParamValue for each key that is present, taking its label and units from
 * ValuesInfo or from defaults. The axis overrides read the cached parameters, and
 * UpdateXRangeOverride turns a start/stop pair back into start and length.
 */
using System;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Application;
using Keysight.XFramework.Common;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
	#region View Model
    public class GeneralTraceStartLengthResultViewModel : TraceResultViewModelBase
	{
		#region Private Fields

		private IDoubleParameter _xStart;
		private IDoubleParameter _xLength;

		#endregion

		#region Constructor

		/// <summary>
		/// GeneralTraceStartLengthResultViewModel constructor
		/// </summary>
		/// <param name="viewData">Measurement specific ViewData</param>
		/// <param name="info">ValuesInfo</param>
		/// <param name="parent">The parent ViewModel</param>
		/// <param name="locator">Locator object to register types</param>
		/// <param name="serviceContext">ServiceContext object for looking for services</param>
		public GeneralTraceStartLengthResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
			: base(viewData, info, parent, locator, serviceContext)
		{
			// In a subclass this check fails, so Initialize does not run from here; the subclass
			// calls it after its own setup.
			if (this.GetType() == typeof(GeneralTraceStartLengthResultViewModel))
			{
				Initialize(info);
			}
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Initialize XStart and XLength parameters
		/// </summary>
		/// <param name="info">ValuesInfo object</param>
		protected void Initialize(ValuesInfo info)
		{
			var keyMap = info.KeyMap;

			base.Initialize(info);

            // Both keys are optional; when one is absent, neither its cached parameter nor its
            // value entry is created.
            if (keyMap.ContainsKey("XStart"))
            {
                // The raw parameter is cached because GetXAxisMin and GetXAxisMax read it directly
                // rather than going through Values.
                this._xStart = Data.SafeGet<IDoubleParameter>(keyMap["XStart"]);
                var labelFunc = GetLabelFunc("XStart");
                var units = GetUnits("XStart");

                var yAxisMax = new NumericParamValue(Data, "XStart", keyMap, true);
                // GetLabelFunc and GetUnits return null when ValuesInfo defines nothing for the
                // key, so these fallbacks apply.
                yAxisMax.LabelFunc = labelFunc ?? SoftpanelResources.Methods.Start;
                yAxisMax.Units = units ?? Units.NoUnits; // No Units if not defined
                AddValue(yAxisMax);
            }

            if (keyMap.ContainsKey("XLength"))
            {
                this._xLength = Data.SafeGet<IDoubleParameter>(keyMap["XLength"]);
                var labelFunc = GetLabelFunc("XLength");
                var units = GetUnits("XLength");

                // The XLength value is added only when the parameter resolves, whereas the XStart
                // value is added whenever its key exists.
                if (this._xLength != null)
                {
                    var yAxisMin = new NumericParamValue(Data, "XLength", keyMap, true);
                    yAxisMin.LabelFunc = labelFunc ?? SoftpanelResources.Methods.Stop;
                    yAxisMin.Units = units ?? Units.NoUnits; // No Units if not defined
                    AddValue(yAxisMin);
                }
            }
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the X start value
		/// </summary>
		public NumericParamValue XStart
		{
			// This looks up the entry that Initialize registered under the same key.
			get { return (NumericParamValue)Values["XStart"]; }
		}

		/// <summary>
		/// Gets the X length value
		/// </summary>
		public NumericParamValue XLength
		{
			get { return (NumericParamValue)Values["XLength"]; }
		}

		#endregion

		#region Protected Methods
		
		protected override double GetXAxisMax()
		{
			// The axis end is start plus length; for example, start 10 and length 5 give a maximum
			// of 15.
			return this._xStart.Value + this._xLength.Value;
		}

		protected override double GetXAxisMin()
		{
			return this._xStart.Value;
		}

		private System.Func<string> GetLabelFunc(string key)
		{
			System.Func<string> labelFunc = null;
			// Null is returned both when the dictionary is missing and when it lacks the key, so
			// the caller treats both cases the same way.
			if (this.ValuesInfo.LabelFuncs != null && this.ValuesInfo.LabelFuncs.ContainsKey(key))
			{
				labelFunc = this.ValuesInfo.LabelFuncs[key];
			}
			return labelFunc;
		}

		private Units GetUnits(string key)
		{
			Units units = null;
			if (this.ValuesInfo.Units != null && this.ValuesInfo.Units.ContainsKey(key))
			{
				units = this.ValuesInfo.Units[key];
			}
			return units;
		}

        protected bool IsXStartAndXLengthExisting()
        {
            if (this.XStart != null && this.XLength != null)
            {
                return true;
            }
            return false;
        }

        protected override void UpdateXRangeOverride(double xStart, double xStop)
		{
			// Both entries must be present before either one is written, so a partial update
			// cannot happen.
			if (IsXStartAndXLengthExisting())
			{
				this.XStart.Value = xStart;
				// This is the inverse of GetXAxisMax; for example, xStart 2 and xStop 7 store
				// Start 2 and Length 5.
				this.XLength.Value = xStop - xStart;
			}
		}
		#endregion
	}
	#endregion
}
