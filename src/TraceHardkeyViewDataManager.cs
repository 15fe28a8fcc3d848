/*
 * Gathers the view data for the trace hardkey's panels and records, for each panel, how to build
 * its view model. Each Create*ViewData method gets a list of ViewData objects from a panel
 * factory. It pairs that list with a lambda that builds the matching panel view model under a
 * named child locator, then registers the pair through AddViewDataAndCreator. Registering appends
 * the pair to ViewDataAndCreatorList and copies every view data into the inherited
 * ViewDataCollection. That lets GetViewValues search all registered panels for a value by name.
 * ViewModelCreatorTable is created empty here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.SA.Hooks;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Keysight.XFramework;

namespace Xsa.Presentation
{
	public class TraceHardkeyViewDataManager : ViewData
	{
		public TraceHardkeyViewDataManager(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
		{
			ViewDataAndCreatorList = new List<ViewDataAndCreator>();

			this.ViewModelCreatorTable = new Dictionary<Type, Func<int, IViewModel, IViewDataEx, IViewModel>>();

			// AddSelectedTraceValue is virtual and runs inside the base-class constructor chain,
			// so an override runs before any derived constructor body; both collections are
			// assigned first so they are non-null by then.
			AddSelectedTraceValue(info);
		}

		public List<ViewDataAndCreator> ViewDataAndCreatorList { get; private set; }

		public Dictionary<Type, Func<int, IViewModel, IViewDataEx, IViewModel>> ViewModelCreatorTable { get; private set; }

		protected virtual void AddSelectedTraceValue(ValuesInfo info)
		{
			// The selected-trace value is added only when the key map names a parameter for it; it
			// is marked not undoable.
			if (info.KeyMap.ContainsKey(nameof(ValuesInfo.SelectedTrace)))
			{
				this.AddValue(new NumericParamValue(Data.SafeGet<IIntParameter>(info.KeyMap[nameof(ValuesInfo.SelectedTrace)]), nameof(ValuesInfo.SelectedTrace), true)
				{
					Undoable = false,
				});
			}
		}

		public List<IViewValue> GetViewValues(string name)
		{
			// Asks every registered view data for the named value and drops null results, so the
			// list may be empty but holds no nulls.
			return ViewDataCollection.Select(viewData => viewData[name]).Where(viewValue => viewValue != null).ToList();
		}

		public void  AddViewDataAndCreator(ViewDataAndCreator viewDataAndCreator)
		{
			ViewDataAndCreatorList.Add(viewDataAndCreator);

			// ViewDataList must be non-null here, or ForEach throws.
			viewDataAndCreator.ViewDataList.ForEach((vd) => { ViewDataCollection.Add(vd); });
		}

		public virtual void CreateTraceControlViewData(int numOfTraces = 1, Dictionary<object, Func<string>> clearRestartActionLabel = null)
		{
			var panelViewDataFactory = CreateTracePanelViewDataManager(numOfTraces, clearRestartActionLabel);

			ViewDataAndCreator viewDataAndCreator
				= new ViewDataAndCreator()
				{
					ViewDataList = panelViewDataFactory.ViewDataList,
					ViewModelCreator = (traceNumber, parent, viewData)
				  => new TraceControlPanelViewModel(viewData, traceNumber, parent, parent.ViewLocator.CreateChild("Trace", LocatorTokenFlags.None), ServiceContext)
				};

			AddViewDataAndCreator(viewDataAndCreator);
		}

		/// <summary>
		/// Virtual so a derived manager can supply a different trace panel factory with the same
		/// arguments.
		/// </summary>
		protected virtual TracePanelViewDataFactory CreateTracePanelViewDataManager(int numOfTraces, Dictionary<object, Func<string>> clearRestartActionLabel)
		{
			TracePanelViewDataFactory panelViewDataFactory
				= new TracePanelViewDataFactory(Measurement, ValuesInfo, ServiceContext, numOfTraces, clearRestartActionLabel);
			return panelViewDataFactory;
		}

		public void CreateDetectorViewData(int numOfTraces = 1, IEnumerable<KeyValuePair<object, LabelProvider>> detctorEnumLabels = null, bool attachSuper = false)
		{
			var panelViewDataFactory = CreateDetectorPanelViewDataManager(numOfTraces, detctorEnumLabels);

			ViewDataAndCreator viewDataAndCreator
				= new ViewDataAndCreator()
				{
					ViewDataList = panelViewDataFactory.ViewDataList,
					ViewModelCreator = (traceNumber, parent, viewData) 
				  => new DetectorPanelViewModel(viewData, traceNumber, parent, parent.ViewLocator.CreateChild("Detector", LocatorTokenFlags.None), ServiceContext),
					AttachToSuperMaster = attachSuper
				};

			AddViewDataAndCreator(viewDataAndCreator);
		}

		/// <summary>
		/// Virtual hook for substituting the detector panel factory.
		/// </summary>
		protected virtual DetectorPanelViewDataFactory CreateDetectorPanelViewDataManager(int numOfTraces, IEnumerable<KeyValuePair<object, LabelProvider>> detctorEnumLabels)
		{
			DetectorPanelViewDataFactory panelViewDataFactory
				= new DetectorPanelViewDataFactory(Measurement, ValuesInfo, ServiceContext, numOfTraces, detctorEnumLabels);
			return panelViewDataFactory;
		}

		public void CreateMathViewData(int numOfTraces = 1, Dictionary<object, Func<string>> clearRestartActionLabel = null)
		{
			var panelViewDataFactory = new MathPanelViewDataFactory(Measurement, ValuesInfo, ServiceContext, numOfTraces);

			ViewDataAndCreator viewDataAndCreator
				= new ViewDataAndCreator()
				{
					ViewDataList = panelViewDataFactory.ViewDataList,
					ViewModelCreator = (traceNumber, parent, viewData)
						=> new MathPanelViewModel(viewData, traceNumber, parent, parent.ViewLocator.CreateChild("Math", LocatorTokenFlags.None), ServiceContext)
				};

			AddViewDataAndCreator(viewDataAndCreator);
		}

		/// <summary>
		/// Pairs a panel's view data list with the function that builds its view model, plus
		/// whether the panel attaches to the super master.
		/// </summary>
		public class ViewDataAndCreator
		{
			public List<ViewData> ViewDataList { get; set; }
			public Func<int, IViewModel, IViewDataEx, IViewModel> ViewModelCreator { get; set; }
			public bool AttachToSuperMaster { get; set; }
		}
	}
}
