using Agilent.SA.Measurements;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
	public class SamMeasListViewModel : TableFormMeasListViewModel
	{
		#region Constructor
		/// <summary>
		/// SamMeasListViewModel constructor
		/// </summary>
		public SamMeasListViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
			: base(viewData, parent, locator, serviceContext)
		{
			ResultName = "MeasurenentList";
			// Derived classes skip this and are expected to initialize themselves.
			if (GetType() == typeof(SamMeasListViewModel))
			{
				// Initialize the SAM overall display if it is not 
				// overridden by a derived class
				Initialize();
			}
		}
		#endregion

		/// <summary>
		/// Counts the rows from the SAM manager that the engine holds in the measurement's data.
		/// </summary>
		protected new void Initialize()
		{
			base.Initialize();
			ResultTable.RowCountFunction = () => CountRowNumber(Data.SafeGet<SAMManager>("SAMManager"));
		}

		#region  Override methods
		/// <summary>
		/// Rebuilds the two parallel lists, one entry each per shown measurement, so a category and
		/// its measurement share an index. Returns the row count. For example, enabled Power,
		/// Power, Spectrum measurements give categories "Power", "", "Spectrum".
		/// </summary>
		private int CountRowNumber(SAMManager samManager)
		{
			// Initialize measurement name and category lists
			InitializeLists();

			var showAllItems = Data.SafeGet<IBooleanParameter>(SAMParameterNameString.ShowAllSummaryItems);

			// Loop thru all measurements.  Show active measurements.
			foreach (MeasurementInfo info in samManager.MeasurementInfoList)
			{
				// Make sure measurement is active
				if (showAllItems.Value || ((info.CategoryEnableData.Value) && ((info.MeasEnableData.Value))))
				{
					// Only display the category once for this measurement
					// category. (i.e. 'Power'.)
					if (_categoryList.Contains(info.CategoryName))
					{
						// Have previously seen this category. 
						// Set the previously seen category to an empty string
						_categoryList.Add(string.Empty);
					}
					else
					{
						// The first measurement of a category carries the heading. Later ones of
						// the same category get an empty string, so the heading appears only once.
						_categoryList.Add(info.CategoryName);
					}

					// Add the measurement name
					_measItemList.Add(info.MeasName);

				}	// if ( showAllItems.Value || 
				// ( (info.CategoryEnableData.Value) && ...
			}

			return _measItemList.Count;
		}
		#endregion
	}
}
