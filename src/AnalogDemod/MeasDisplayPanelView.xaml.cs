/*
 * Builds the view model behind the analog demod measurement display settings panel and pairs it
 * with its XAML view. The constructor reads the demod type from the measurement's
 * IDemodMeasInfoProvider, then Initialize adds the panel values named in the view data. For the
 * Wfm demod type only, Initialize also binds a phase-unit parameter. Its change handler and
 * Activated both run UpdateRatioReferenceValue, which shows RmsRatioReferenceValue in degrees or
 * radians to match that parameter.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using PresentationBase = Keysight.XFramework.Presentation.PresentationBase;
using CollectionComponent = Keysight.XFramework.Model.Common.CollectionComponent;
using settingsPanelPresentationBase = Keysight.XFramework.Presentation.SettingsPanelPresentationBase;
using IListDataObjConvertRule = Keysight.XFramework.Presentation.IListDataObjConvertRule;
using SelectionService = Keysight.XFramework.Model.Common.SelectionService;
using SetAction = Keysight.XFramework.Interpreter.SetAction;
using ViewLoadedEventArgs = Keysight.XFramework.Presentation.ViewLoadedEventArgs;
using master = Keysight.XFramework.Common.master;
using ViewParameter = Keysight.XFramework.Presentation.ViewParameter;
using LocalBoolCommand = Keysight.XFramework.Presentation.LocalBoolCommand;
using ParameterChangeExtension = Keysight.XFramework.Presentation.ParameterChangeExtension;
using IViewController = Keysight.XFramework.Presentation.IViewController;
using IViewIterator = Keysight.XFramework.Common.IViewIterator;
using LocalNumericValue = Keysight.XFramework.Presentation.LocalNumericValue;
using LogicalOperatorParamValue = Keysight.XFramework.Presentation.LogicalOperatorParamValue;
using Action = System.Action;

using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Types;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.AnalogDemod
{
	#region View
	/// <summary>
	/// Interaction logic for MeasDisplayPanelView.xaml
	/// </summary>
	[SelectionService.SaAppCitPassByValueAttribute(typeof(SelectionService.SelectionChangedEventArgs))] [SelectionService.SaAppCitPassByValueAttribute(typeof(Keysight.XFramework.Model.Common.SelectionChangedEventArgs))] [SelectionService.SaAppCitPassByValueAttribute(typeof(ViewLoadedEventArgs))] [ServedType("SaPresentationBase")]
    [SelectionService.SaAppCitRequestMarshalDeclaration(typeof(MeasDisplayPanelViewModel), typeof(Connection_4c3e993358574c3e9155f85d7b676f31))]
	[View("MeasDisplayPanelView")]
	public partial class MeasDisplayPanelView : settingsPanelPresentationBase
	{
		public MeasDisplayPanelView()
		{
			this.InitializeComponent();
		}
	}

	#endregion

	#region ViewModel

    [ViewAttribute(typeof(MeasDisplayPanelView))]
    internal class MeasDisplayPanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Set by Initialize only for the Wfm demod type. It stays null for other types, or when
        /// the data has no such parameter, and then UpdateRatioReferenceValue changes no units.
        /// </summary>
        IEnumParameter _demodWfmUnit;

		/// <summary>
		/// Both converters are built once and swapped onto RmsRatioReferenceValue by
		/// UpdateRatioReferenceValue, so a unit change reuses them instead of allocating new ones.
		/// </summary>
		private Keysight.XFramework.Common.NumericConverter radianConverter = new Keysight.XFramework.Common.NumericConverter(new Units("rad"), 3);
		private Keysight.XFramework.Common.NumericConverter degreeConverter = new Keysight.XFramework.Common.NumericConverter(new Units("deg"), 3);
		/// <summary>
		/// Stays Undefined until the constructor reads the measurement's demod type. Initialize and
		/// Activated branch on it, so it must be set before Initialize runs.
		/// </summary>
		private DemodType _demodType = DemodType.Undefined;

		#region Construction
		/// <summary>
		/// Constructs an instance of this class
		/// </summary>
		public MeasDisplayPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
			IDemodMeasInfoProvider infoProvider = base.Measurement.GetInterface<IDemodMeasInfoProvider>();
			_demodType = infoProvider.DemodType;

            //Suppress further initalization if sub-classed
            if (GetType() == typeof(MeasDisplayPanelViewModel))
            {
                // Only an exact instance runs Initialize here. A subclass must call it itself, or
                // its panel gets no values.
                Initialize();
            }
        }

        protected void Initialize()
        {
			base.Initialize();
			base.Name.GetFunction = SoftpanelResources.Methods.MeasDisplay;

			// RmsRatioReferenceValue must come from these view data values, because
			// UpdateRatioReferenceValue casts it to NumericParamValue without a check.
			this.AddValuesByName(base.ViewData);

			if (_demodType == DemodType.Wfm)
			{
				// for digi phase modulation demod
				_demodWfmUnit = base.Data.SafeGet<Keysight.SA.Data.IEnumParameter>("DemodWaveformUnitPM");
				if (_demodWfmUnit != null)
				{
					EnumParamValue<enumYAxisUnitPM> rmsRatioRefVal = new EnumParamValue<enumYAxisUnitPM>(_demodWfmUnit, "YUnit");
					// Each change of the unit parameter reapplies the units and converter of
					// RmsRatioReferenceValue.
					rmsRatioRefVal.OnChange = () => { this.UpdateRatioReferenceValue(); };
					this.AddValue(rmsRatioRefVal);
				}
			}

			// for Reference Trace selection visibility
			Keysight.XFramework.Presentation.LocalBoolValue  refTraceSelVisible = new Keysight.XFramework.Presentation.LocalBoolValue("ReferenceSelectionVisible");
			// Defaults to true, so the reference trace selection shows unless something sets this
			// value to false.
			refTraceSelVisible.Default = true;
			this.AddValue(refTraceSelVisible);
        }

		protected override void Activated(object view)
		{
			base.Activated(view);

			// The unit may have changed while the panel was inactive, so units are refreshed on
			// every activation, but only for Wfm, where the parameter can be bound.
			if (_demodType == DemodType.Wfm)
			{
				UpdateRatioReferenceValue();
			}
		}

		/// <summary>
		/// Deg gives degree units with degreeConverter, and any other unit value gives radians with
		/// radianConverter. NotifyChange runs even when _demodWfmUnit is null, so the view is
		/// refreshed without any unit change.
		/// </summary>
		private void UpdateRatioReferenceValue()
		{
			if (_demodWfmUnit != null)
			{
				if ((DemodWfmUnitPM)_demodWfmUnit.Value == DemodWfmUnitPM.Deg)
				{
					((NumericParamValue)base.Values["RmsRatioReferenceValue"]).Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.DegreeTerminations);
					((NumericParamValue)base.Values["RmsRatioReferenceValue"]).Converter = this.degreeConverter;
				}
				else
				{
					((NumericParamValue)base.Values["RmsRatioReferenceValue"]).Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.RadianTerminations);
					((NumericParamValue)base.Values["RmsRatioReferenceValue"]).Converter = this.radianConverter;
				}
			}
			((NumericParamValue)base.Values["RmsRatioReferenceValue"]).NotifyChange();
		}
		#endregion Construction
	}
	#endregion
}
