/*
 * Backs a measurement time diagram dialog that pairs interval settings with five result graphs.
 * Initialize pulls interval and result-length values in by name and reads the radio-standard and
 * result-length parameters. From these it adds a computed CaptureInterval. It then creates polar,
 * EVM-vs-symbol, EVM-vs-carrier, magnitude-error and phase-error view models, each wrapped in a
 * ViewModelValue and added as a child, plus fixed title strings. A dependency on the radio
 * standard sets the OFDM flags that the view binds to.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
	[View(typeof (EvmTimeDialogView))]
	class EvmTimeDialogViewModel : DialogPageViewModelEx
	{
		Keysight.SA.Data.IEnumParameter _radioStd;

		public EvmTimeDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
					 : base(viewData, parent, viewLocator, serviceContext)
		{
			if (GetType() == typeof(EvmTimeDialogViewModel))
			{
				// Runs only for an exact instance; the title below is set in every case.
				Initialize(viewData.ValuesInfo);
			}

			Name.GetFunction = SoftpanelResources.Methods.MeasTimeDiagram;
		}

		/// <summary>
		/// IsOfdm and IsNotOfdm are always opposite, because the radio-standard dependency sets and
		/// notifies both together.
		/// </summary>
		public bool IsOfdm { get; private set; }

		public bool IsNotOfdm { get; private set; }

		/// <summary>
		/// This getter and those below look up entries that Initialize adds under the same names,
		/// then cast them. A value of another type under a name makes the cast throw.
		/// </summary>
		public NumericParamValue MeasInterval
		{
			get { return (NumericParamValue)Values[NameStrings.MeasInterval]; }
		}

		public NumericParamValue MeasOffset
		{
			get { return (NumericParamValue)Values[NameStrings.MeasOffset]; }
		}

		public ComputedValue<double> CaptureInterval {
			get { return (ComputedValue<double>)Values["CaptureInterval"]; }
		}

		public ViewModelValue PolarView
		{
			get { return (ViewModelValue)Values["PolarView"]; }
		}

		public ViewModelValue EvmVsSymbolView
		{
			get { return (ViewModelValue)Values["EvmVsSymbolView"]; }
		}

		public ViewModelValue EvmVsCarrierView
		{
			get { return (ViewModelValue)Values["EvmVsCarrierView"]; }
		}

		public ViewModelValue MagErrorView
		{
			get { return (ViewModelValue)Values["MagErrorView"]; }
		}

		public ViewModelValue PhaseErrorView
		{
			get { return (ViewModelValue)Values["PhaseErrorView"]; }
		}

		public LocalStringValueEx AcquisitionPoint
		{
			get { return (LocalStringValueEx)Values["AcquisitionPoint"]; }
		}

		/// <summary>
		/// Initialize sets this to 1, and nothing in this class changes it afterwards.
		/// </summary>
		public LocalIntValue MeasIntervalToCaptureIntervalScale
		{
			get { return (LocalIntValue)Values["MeasIntervalToCaptureIntervalScale"]; }
		}

		public LocalStringValueEx IqMeasuredPolarVector
		{
			get { return (LocalStringValueEx)Values["IqMeasuredPolarVector"]; }
		}

		public LocalStringValueEx EvmVsSymbolTitle
		{ 
			get { return (LocalStringValueEx)Values["EvmVsSymbolTitle"]; }
		}

		public LocalStringValueEx EvmVsCarrierTitle
		{
			get { return (LocalStringValueEx)Values["EvmVsCarrierTitle"]; }
		}

		public LocalStringValueEx MagErrorTitle
		{
			get { return (LocalStringValueEx)Values["MagErrorTitle"]; }
		}

		public LocalStringValueEx PhaseErrorTitle
		{
			get { return (LocalStringValueEx)Values["PhaseErrorTitle"]; }
		}

		protected void Initialize(ValuesInfo valuesInfo)
		{
			base.Initialize();

			ValueUtils.IncludeValuesByName(this, ViewData,
				NameStrings.MeasInterval,
				NameStrings.MeasOffset,
				NameStrings.ResultLengthIn,
				NameStrings.MaxResultLength,
				NameStrings.FromHtSig,
				NameStrings.ResultLengthInAuto);

			// These parameters are captured by the CaptureInterval function and read again on each
			// evaluation.
			_radioStd = this.Data.SafeGet<Keysight.SA.Data.IEnumParameter>("WLANRadioStd");
			var resultLength = this.Data.SafeGet<Keysight.SA.Data.IIntParameter>(NameStrings.ResultLengthIn);
			var maxResultLength = this.Data.SafeGet<Keysight.SA.Data.IIntParameter>(NameStrings.MaxResultLength);
			var fromSignal = this.Data.SafeGet<Keysight.SA.Data.IBooleanParameter>(NameStrings.FromHtSig);
			var resultLengthAuto = this.Data.SafeGet<Keysight.SA.Data.IBooleanParameter>(NameStrings.ResultLengthInAuto);

			AddValue(new ComputedValue<double>(null, "CaptureInterval", null, resultLength, maxResultLength, fromSignal, resultLengthAuto, _radioStd)
			{
				GetFunction = () =>
				{
					// An automatic result length takes priority over everything else. For example,
					// with auto on, max 64 and length 20, the result is 64 whatever the standard.
					if (resultLengthAuto.Value == true)
						return maxResultLength.Value;

					// For the 11ac, 11ax, 11n, 11af and 11ah standards, FromHtSig being set also
					// yields the maximum. Other standards ignore FromHtSig.
					if (Utilities.Is11ac(_radioStd) || Utilities.Is11ax(_radioStd) || Utilities.Is11n(_radioStd) || Utilities.Is11af(_radioStd) || Utilities.Is11ah(_radioStd))
					{
						if (fromSignal.Value == true)
						{
							return maxResultLength.Value;
						}
					}

					// Otherwise the manual length is used. For example, with auto off, FromHtSig
					// off, max 64 and length 20, the result is 20, widened from int to double.
					return resultLength.Value;
				}
			});

			LocalIntValue measIntervalToCaptureIntervalScale = new LocalIntValue("MeasIntervalToCaptureIntervalScale");
			measIntervalToCaptureIntervalScale.Value = 1;
			AddValue(measIntervalToCaptureIntervalScale);

			// Each graph follows the same steps: build the view model under its own child locator,
			// hide its result menu, wrap it in a ViewModelValue under the name its property getter
			// reads, and add it both as a value and as a child.
			var TracePolarView = new WlanEvmPolarTraceViewModel(ViewData, this, ViewLocator.CreateChild("PolarDiagram"), ServiceContext, null);
			TracePolarView.ShowResultMenu.IsVisible = false;
			var tracePolarView = new ViewModelValue("PolarView") { Value = TracePolarView };
			AddValue(tracePolarView);
			AddChild(TracePolarView);

			// Graph settings come from EvmResultUtil with a null second argument. The same pattern
			// repeats for the carrier, magnitude and phase graphs.
			var info = EvmResultUtil.ConfigEvmVsSymbolGraphInfo(ViewData, null);
			var traceEvmVsSymbolView = new EvmVsSymbolViewModel(info, ViewData, this, ViewLocator.CreateChild("EvmVsSymbol"), ServiceContext);
			traceEvmVsSymbolView.ShowResultMenu.IsVisible = false;
			var evmVsSymbolView = new ViewModelValue("EvmVsSymbolView") { Value = traceEvmVsSymbolView };
			AddValue(evmVsSymbolView);
			AddChild(traceEvmVsSymbolView);

			var evmVsCarrierInfo = EvmResultUtil.ConfigEvmVsCarrierGraphInfo(ViewData, null);
			var evmVsCarrierView = new EvmVsCarrierViewModel(evmVsCarrierInfo, ViewData, this, ViewLocator.CreateChild("EvmVsCarrier"), ServiceContext);
			evmVsCarrierView.ShowResultMenu.IsVisible = false;
			var traceEvmVsCarrierView = new ViewModelValue("EvmVsCarrierView") { Value = evmVsCarrierView };
			AddValue(traceEvmVsCarrierView);
			AddChild(evmVsCarrierView);

			var magErrInfo = EvmResultUtil.ConfigMagErrorGraphInfo(ViewData, null);
			var magErrVsCarrierView = new EvmMagnitudeErrorViewModel(magErrInfo, ViewData, this, ViewLocator.CreateChild("MagError"), ServiceContext);
			magErrVsCarrierView.ShowResultMenu.IsVisible = false;
			var traceMagErrVsCarrierView = new ViewModelValue("MagErrorView") { Value = magErrVsCarrierView };
			AddValue(traceMagErrVsCarrierView);
			AddChild(magErrVsCarrierView);

			var phaseErrInfo = EvmResultUtil.ConfigPhaseErrorGraphInfo(ViewData, null);
			var phaseErrVsCarrierView = new EvmPhaseErrorViewModel(phaseErrInfo, ViewData, this, ViewLocator.CreateChild("PhaseError"), ServiceContext);
			phaseErrVsCarrierView.ShowResultMenu.IsVisible = false;
			var tracePhaseErrVsCarrierView = new ViewModelValue("PhaseErrorView") { Value = phaseErrVsCarrierView };
			AddValue(tracePhaseErrVsCarrierView);
			AddChild(phaseErrVsCarrierView);

			// The title strings are set from resources once, here, and this class does not update
			// them afterwards.
			LocalStringValueEx acquisitionPoint = new LocalStringValueEx("AcquisitionPoint");
			acquisitionPoint.Value = SoftpanelResources.AcquisitionPoint;
			AddValue(acquisitionPoint);

			LocalStringValueEx iqMeasuredPolarVector = new LocalStringValueEx("IqMeasuredPolarVector");
			iqMeasuredPolarVector.Value = SoftpanelResources.IqMeasuredPolarVector;
			AddValue(iqMeasuredPolarVector);

			LocalStringValueEx evmVsSymbolTitle = new LocalStringValueEx("EvmVsSymbolTitle");
			evmVsSymbolTitle.Value = SoftpanelResources.EvmVsSymbol;
			AddValue(evmVsSymbolTitle);

			LocalStringValueEx evmVsCarrierTitle = new LocalStringValueEx("EvmVsCarrierTitle");
			evmVsCarrierTitle.Value = SoftpanelResources.EvmVsCarrier;
			AddValue(evmVsCarrierTitle);

			LocalStringValueEx magErrorTitle = new LocalStringValueEx("MagErrorTitle");
			magErrorTitle.Value = SoftpanelResources.MagnitudeError;
			AddValue(magErrorTitle);

			LocalStringValueEx phaseErrorTitle = new LocalStringValueEx("PhaseErrorTitle");
			phaseErrorTitle.Value = SoftpanelResources.PhaseError;
			AddValue(phaseErrorTitle);



			// Sets the OFDM flags from the radio standard. Is11bg_DSSS gives IsOfdm false and
			// IsNotOfdm true, and every other standard gives the reverse. Both flags are then
			// notified so their bindings update.
			AddValue(new DependencyValue(Data, "RadioStdDependency", _radioStd)
			{
				ChangedAction = () =>
				{
					if (Utilities.Is11bg_DSSS(_radioStd))
					{
						IsOfdm = false;
						IsNotOfdm = true;
					}
					else
					{
						IsOfdm = true;
						IsNotOfdm = false;
					}
						
					NotifyOfPropertyChange(() => IsOfdm);
					NotifyOfPropertyChange(() => IsNotOfdm);
				}
			});
		}

	}
}
