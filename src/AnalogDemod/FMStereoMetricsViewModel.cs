using System;

using Agilent.SA.Types;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.AnalogDemod
{
	/// <summary>
	/// FM Stereo Metrics View View Model
	/// </summary>
	[View(typeof(FMStereoMetricsView))]
	public class FMStereoMetricsViewModel : ResultViewModelEx
	{
		#region Data

		private int _viewIndex;
		private string _windowTitle = SoftpanelResources.Metrics;
		private Func<string> _resultNameFunc = SoftpanelResources.Methods.Metrics;
		/// <summary>
		/// These defaults apply only where the constructor gets null; resultNumber is always
		/// overwritten, so 7 never survives construction.
		/// </summary>
		private int _resultNumber = 7;

		#endregion

		#region Constructors

		public FMStereoMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator,
			ServiceContext serviceContext, int viewIndex, string windowTitle, Func<string> resultNameFunc, int resultNumber)
			: base(viewData, parent, locator, serviceContext)
		{
			_viewIndex = viewIndex;
			// A null title or name function keeps the default Metrics text, so callers can
			// override just one of them.
			if (windowTitle != null)
			{
				_windowTitle = windowTitle;
			}
			if (resultNameFunc != null)
			{
				_resultNameFunc = resultNameFunc;
			}
			_resultNumber = resultNumber;
			// Initialize is called only when this exact type is constructed; a subclass must call
			// it itself once its own fields are set.
			if (GetType() == typeof(FMStereoMetricsViewModel))
			{
				Initialize();
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Initializes this instance.
		/// </summary>
		protected new void Initialize()
		{
			// The base setup must run first, since Data, Values and WindowTitle are used below.
			base.Initialize();

			//  Set the title
			WindowTitle.LabelFunc = () => GetWindowTitle(_windowTitle);
			// ResultName stays "Metrics" for every instance; only the display name, title and
			// number vary per view.
			ResultName = "Metrics";
			Name.GetFunction = _resultNameFunc;
			ResultNumber = _resultNumber;

			// needed since the softpanel names need to be unique per display
			AddValue(new DependencyValue(Data, "MetricsDetectorStateDependency", Data["DetectorMetricState"])
			{
				ChangedAction = () =>
				{
					MetricsDetectorChanged();
				}
			});

			IFrequencyParameter refDeviationParameter = Data.SafeGet<IFrequencyParameter>("RefDeviation");
			AddValue(new DependencyValue(Data, "RefDeviationDependency", true, refDeviationParameter)
			{
				ChangedAction = () =>
				{
					// The stored header must be reassigned here, otherwise it keeps the text
					// computed when the table was configured.
					DeviationTitle.Value = ADemodResultUtils.GetRightTableHeader(DemodType.MPXMetrics, Data);
				}
			});

			ConfigureLeftResultsTable();
			ConfigureRightResultsTable();
		}

		/// <summary>
		/// Gets the metrics detector state dependency.
		/// </summary>
		public DependencyValue MetricsDetectorStateDependency
		{
			get
			{
				return (DependencyValue)Values["MetricsDetectorStateDependency"];
			}
		}

		/// <summary>
		/// Gets the reference deviation dependency.
		/// </summary>
		public DependencyValue RefDeviationDependency
		{
			get
			{
				return (DependencyValue)Values["RefDeviationDependency"];
			}
		}

		/// <summary>
		/// Gets the left metrics results table.
		/// </summary>
		public LocalDataTable LeftMetricsResults
		{
			get
			{
				return (LocalDataTable)Values["LeftMetricsResults"];
			}
		}

		/// <summary>
		/// Gets the deviation title.
		/// </summary>
		public LocalStringValue DeviationTitle
		{
			get
			{
				return (LocalStringValue)Values["DeviationTitle"];
			}
		}

		/// <summary>
		/// Gets the right metrics results table.
		/// </summary>
		public LocalDataTable RightMetricsResults
		{
			get
			{
				return (LocalDataTable)Values["RightMetricsResults"];
			}
		}

		/// <summary>
		/// Metrics Detector Changed
		/// </summary>
		private void MetricsDetectorChanged()
		{
			RightMetricsResults.RowCountFunction = () =>
			{
				return ADemodResultUtils.GetRightTableRowCount(Data, DemodType.MPXMetrics);
			};
		}

		#endregion

		/// <summary>
		/// Configures the LeftResultsTable.
		/// </summary>
		private void ConfigureLeftResultsTable()
		{
			AddValue(new LocalDataTable("LeftMetricsResults")
			{
				RowCountFunction = () =>
				{
					// The left table depends on _viewIndex and Data, so each view instance can
					// show different rows; the index is fixed at construction.
					return ADemodResultUtils.GetLeftTableRowCount(DemodType.MPXMetrics, _viewIndex, Data);
				},
			});

			LeftMetricsResults.AddColumn(new TableResultColumn("LeftRowHeader")
			{
				GetFunction = (i) =>
				{
					return ADemodResultUtils.GetLeftTableRowHeader(i, DemodType.MPXMetrics, _viewIndex, Data);
				}
			});

			LeftMetricsResults.AddColumn(new TableResultColumn("LeftResultColumn")
			{
				GetFunction = (i) =>
				{
					return ADemodResultUtils.GetLeftTableValues(i, Data, DemodType.MPXMetrics, _viewIndex); ;
				}
			});
		}

		/// <summary>
		/// Configures the Right Results Table.
		/// </summary>
		private void ConfigureRightResultsTable()
		{
			// The title must be registered before any RefDeviation change arrives, because the
			// handler reads it through DeviationTitle.
			LocalStringValue deviationTitle = new LocalStringValue("DeviationTitle")
			{
				Value = ADemodResultUtils.GetRightTableHeader(DemodType.MPXMetrics, Data)
			};
			AddValue(deviationTitle);

			AddValue(new LocalDataTable("RightMetricsResults")
			{
				RowCountFunction = () =>
				{
					return ADemodResultUtils.GetRightTableRowCount(Data, DemodType.MPXMetrics);
				},
			});

			RightMetricsResults.AddColumn(new TableResultColumn("RightRowHeader")
			{
				GetFunction = (i) =>
				{
					return ADemodResultUtils.GetRightTableRowHeader(i, Data, DemodType.MPXMetrics);
				}
			});

			RightMetricsResults.AddColumn(new TableResultColumn("ColumnAverageResultsAbs")
			{
				// absolute average column header
				LabelFunction = () => GetColumn1Header(),       // column header label

				// results
				GetFunction = (i) =>
				{
					// Every value column passes _viewIndex so that all cells in one view read the
					// same index.
					return ADemodResultUtils.GetRightTableAverageResultsAbs(i, Data, DemodType.MPXMetrics, _viewIndex);
				}
			});

			RightMetricsResults.AddColumn(new TableResultColumn("ColumnAverageResultsRel")
			{
				// relative average column header
				LabelFunction = () => GetColumn2Header(),        // column header label

				// results
				GetFunction = (i) =>
				{
					return ADemodResultUtils.GetRightTableAverageResultsRel(i, Data, DemodType.MPXMetrics, _viewIndex);
				}
			});

			RightMetricsResults.AddColumn(new TableResultColumn("ColumnMaxholdResultsAbs")
			{
				// abs peak column header
				LabelFunction = () => (SoftpanelResources.Methods.MaxHold() + "\r\n    (Hz)"),         // column header label

				// results
				GetFunction = (i) =>
				{
					return ADemodResultUtils.GetRightTableMaxholdResultsAbs(i, Data, DemodType.MPXMetrics, _viewIndex);
				}
			});

			RightMetricsResults.AddColumn(new TableResultColumn("ColumnMaxholdResultsRel")
			{
				// rel peak column header
				LabelFunction = () => (SoftpanelResources.Methods.MaxHold() + "\r\n  (dBFs)"),         // column header label

				// results
				GetFunction = (i) =>
				{
					return ADemodResultUtils.GetRightTableMaxholdResultsRel(i, Data, DemodType.MPXMetrics, _viewIndex);
				}
			});

		}

		/// <summary>
		/// Gets the column1 header.
		/// </summary>
		/// <returns></returns>
		private string GetColumn1Header()
		{
			string averageString;

			// A missing "Average State" parameter gives an empty header; otherwise the label
			// switches between Average and Current on each read.
			var averageStateParam = Data.SafeGet<IBooleanParameter>("Average State");
			if (averageStateParam != null)
			{
				if (averageStateParam.Value)
				{
					averageString = SoftpanelResources.Average + "\r\n   (Hz)";
				}
				else
				{
					averageString = SoftpanelResources.Current + "\r\n   (Hz)";
				}
			}
			else
			{
				averageString = string.Empty;
			}

			return averageString;
		}
		/// <summary>
		/// Gets the column2 header.
		/// </summary>
		/// <returns></returns>
		private string GetColumn2Header()
		{
			string averageString;

			// Same rule as GetColumn1Header but with the dBFs suffix; keep both in step.
			var averageStateParam = Data.SafeGet<IBooleanParameter>("Average State");
			if (averageStateParam != null)
			{
				if (averageStateParam.Value)
				{
					averageString = (SoftpanelResources.Average + "\r\n (dBFs)");
				}
				else
				{
					averageString = (SoftpanelResources.Current + "\r\n (dBFs)");
				}
			}
			else
			{
				averageString = string.Empty;
			}

			return averageString;
		}

		/// <summary>
		/// Gets a value indicating whether this instance is a 4U box.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is a 4U box; otherwise, <c>false</c>.
		/// </value>
		public bool Is4UBox
		{
			get
			{
				IFrontPanel frontPanel = ServiceContext.Get<IFrontPanel>();

				// A missing front panel service counts as not 4U.
				return (frontPanel != null) && (frontPanel.KeyboardLayout == KeyboardLayout.FourU);
			}
		}

	}
}
