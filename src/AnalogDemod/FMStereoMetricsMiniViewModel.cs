using Agilent.SA.Types;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.AnalogDemod
{
	/// <summary>
	/// FM Stereo mini Metrics View View Model
	/// </summary>
	[View(typeof(FMStereoMetricsMiniView))]
	public class FMStereoMetricsMiniViewModel : ResultViewModelEx
	{
		#region Constructors

		public FMStereoMetricsMiniViewModel(IViewDataEx viewData, IViewModel parent, Locator locator,
			ServiceContext serviceContext)
			: base(viewData, parent, locator, serviceContext)
		{
			// Initialize is called only when this exact type is constructed, so a subclass must
			// call it itself after its own setup; otherwise it would run before that setup.
			if (GetType() == typeof(FMStereoMetricsMiniViewModel))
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
			// The base setup must run first, because Data, Values and WindowTitle are used below
			// and AddValue registers into the base collection.
			base.Initialize();

			//  Set the title
			WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.MPXMetrics);

			// ResultName and ResultNumber are fixed for this mini view, so this mini view always
			// reports result number 4 regardless of how it is created.
			ResultName = "MPX Metrics";
			Name.GetFunction = SoftpanelResources.Methods.MPXMetrics;
			ResultNumber = 4;

			// needed since the softpanel names need to be unique per display
			AddValue(new DependencyValue(Data, "MetricsDetectorStateDependency", Data["DetectorMetricState"])
			{
				ChangedAction = () =>
				{
					// Only the row-count delegate of the right table is replaced; it is rebuilt
					// with the same query, so the row count follows the new detector state.
					MetricsDetectorChanged();
				}
			});

			// SafeGet may hand back null here; the dependency is still registered with whatever
			// came back.
			IFrequencyParameter refDeviationParameter = Data.SafeGet<IFrequencyParameter>("RefDeviation");
			AddValue(new DependencyValue(Data, "RefDeviationDependency", true, refDeviationParameter)
			{
				ChangedAction = () =>
				{
					// The header text is stored rather than computed on demand, so it goes stale
					// unless this reassignment runs whenever the reference deviation changes.
					DeviationTitle.Value = ADemodResultUtils.GetRightTableHeader(DemodType.MPXMetrics, Data);
				}
			});

			// Each Configure call registers its table under a fixed key; the typed properties look
			// those keys up in Values, so they throw until the matching Configure call has run.
			ConfigureTopLeftResultsTable();
			ConfigureTopRightResultsTable();
			ConfigureRightResultsTable();

		}

		/// <summary>
		/// Gets the metrics detector state dependency.
		/// </summary>
		public DependencyValue MetricsDetectorStateDependency
		{
			get
			{
				// This cast fails if the value stored under this key has another type; the key
				// must match the name given to the DependencyValue in Initialize.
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
		/// Gets the top left metrics results table.
		/// </summary>
		public LocalDataTable TopLeftMetricsResults
		{
			get
			{
				return (LocalDataTable)Values["TopLeftMetricsResults"];
			}
		}

		/// <summary>
		/// Gets the top right metrics results table.
		/// </summary>
		public LocalDataTable TopRightMetricsResults
		{
			get
			{
				return (LocalDataTable)Values["TopRightMetricsResults"];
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
			// The right table is read through its property, so this handler needs
			// ConfigureRightResultsTable to have run first; both are set up in Initialize.
			RightMetricsResults.RowCountFunction = () =>
			{
				return ADemodResultUtils.GetRightTableRowCount(Data, DemodType.MPXMetrics);
			};
		}

		#endregion

		/// <summary>
		/// Configures the TopLeftResultsTable.
		/// </summary>
		private void ConfigureTopLeftResultsTable()
		{
			AddValue(new LocalDataTable("TopLeftMetricsResults")
			{
				RowCountFunction = () =>
				{
					// The top tables take no Data argument, so their row count depends only on the
					// demod type, not on live settings.
					return ADemodResultUtils.GetTopLeftTableRowCount(DemodType.MPXMetrics);
				},
			});

			TopLeftMetricsResults.AddColumn(new TableResultColumn("TopLeftRowHeader")
			{
				GetFunction = (i) =>
				{
					return ADemodResultUtils.GetTopLeftTableRowHeader(i, DemodType.MPXMetrics);
				}
			});

			TopLeftMetricsResults.AddColumn(new TableResultColumn("TopLeftResultColumn")
			{
				GetFunction = (i) =>
				{
					return ADemodResultUtils.GetTopLeftTableValues(i, Data, DemodType.MPXMetrics); ;
				}
			});
		}
		/// <summary>
		/// Configures the TopRightResultsTable.
		/// </summary>
		private void ConfigureTopRightResultsTable()
		{
			AddValue(new LocalDataTable("TopRightMetricsResults")
			{
				RowCountFunction = () =>
				{
					return ADemodResultUtils.GetTopRightTableRowCount(DemodType.MPXMetrics);
				},
			});

			TopRightMetricsResults.AddColumn(new TableResultColumn("TopRightRowHeader")
			{
				GetFunction = (i) =>
				{
					return ADemodResultUtils.GetTopRightTableRowHeader(i, DemodType.MPXMetrics);
				}
			});

			TopRightMetricsResults.AddColumn(new TableResultColumn("TopRightResultColumn")
			{
				GetFunction = (i) =>
				{
					return ADemodResultUtils.GetTopRightTableValues(i, Data, DemodType.MPXMetrics); ;
				}
			});
		}

		/// <summary>
		/// Configures the Right Results Table.
		/// </summary>
		private void ConfigureRightResultsTable()
		{
			// The header is set once here and later refreshed only by the RefDeviation handler in
			// Initialize.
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
					// The trailing 0 is the view index; this mini view always reads view 0,
					// whereas the full view passes its own index.
					return ADemodResultUtils.GetRightTableAverageResultsAbs(i, Data, DemodType.MPXMetrics, 0);
				}
			});

			RightMetricsResults.AddColumn(new TableResultColumn("ColumnAverageResultsRel")
			{
				// relative average column header
				LabelFunction = () => GetColumn2Header(),        // column header label

				// results
				GetFunction = (i) =>
				{
					return ADemodResultUtils.GetRightTableAverageResultsRel(i, Data, DemodType.MPXMetrics, 0);
				}
			});

			RightMetricsResults.AddColumn(new TableResultColumn("ColumnMaxholdResultsAbs")
			{
				// abs peak column header
				LabelFunction = () => (SoftpanelResources.Methods.MaxHold() + "\r\n    (Hz)"),         // column header label

				// results
				GetFunction = (i) =>
				{
					return ADemodResultUtils.GetRightTableMaxholdResultsAbs(i, Data, DemodType.MPXMetrics, 0);
				}
			});

			RightMetricsResults.AddColumn(new TableResultColumn("ColumnMaxholdResultsRel")
			{
				// rel peak column header
				LabelFunction = () => (SoftpanelResources.Methods.MaxHold() + "\r\n  (dBFs)"),         // column header label

				// results
				GetFunction = (i) =>
				{
					return ADemodResultUtils.GetRightTableMaxholdResultsRel(i, Data, DemodType.MPXMetrics, 0);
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

			// The label is rebuilt on every call, so it follows the averaging state at the time it
			// is read. A missing "Average State" parameter gives an empty header, not an error.
			var averageStateParam = Data.SafeGet<IBooleanParameter>("Average State");
			if (averageStateParam != null)
			{
				if (averageStateParam.Value)
				{
					// With averaging on the column shows Average, and with it off it shows
					// Current; the value getter is the same either way.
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

			// Same rule as GetColumn1Header, but with the dBFs suffix; keep both in step if the
			// averaging labels change.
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

				// False when no front panel service is registered, so a missing service counts the
				// same as a layout other than 4U.
				return (frontPanel != null) && (frontPanel.KeyboardLayout == KeyboardLayout.FourU);
			}
		}

	}
}
