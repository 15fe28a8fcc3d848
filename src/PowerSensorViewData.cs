/*
 * Builds the panel values for a power sensor: model number, option and serial number text,
 * calibration date, a reference cal factor shown in percent, a clear action, and an editable cal
 * factor table. The constructor order matters: InitializeDataObjects fetches the two list
 * parameters first, because AddCalFactorTable binds them as the table's frequency and cal factor
 * columns. The table is exposed to the view as a LocalValue named CalFactorTable, together with
 * its row control values.
 */
using System;
using System.Linq;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Xsa.Presentation.NoiseFigure;
using Keysight.XFramework;

namespace Xsa.Presentation
{
	#region View Data

	public class PowerSensorViewData : ViewData
    {
        #region Private Fields

		/// <summary>
		/// This list backs the frequency column of the cal factor table.
		/// </summary>
		private IListParameter _calFactorFreq;
		/// <summary>
		/// This list backs the cal factor column of the same table, paired by row with the
		/// frequency list.
		/// </summary>
		private IListParameter _calFactorData;

        #endregion

        #region Constructor

		/// <summary>
		/// PowerSensorViewData constructor
		/// </summary>
		/// <param name="meas">MeasurementEx interface</param>
		/// <param name="info">ValueInfo</param>
		/// <param name="serviceContext">ServiceContext instance, allow to query services from debugger</param>
		public PowerSensorViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
			: base(meas, info, serviceContext)
		{
			InitializeDataObjects();
			AddParameters();
			AddCalFactorTable();
        }
		
		#endregion

		#region Private Common Functions

        /// <summary>
        /// Performs initialization of Data objects (scope of this measurement)
        /// </summary>
        private void InitializeDataObjects()
        {
            _calFactorFreq = Data.SafeGet<IListParameter>("PowerSensorCfFreq");
			_calFactorData = Data.SafeGet<IListParameter>("PowerSensorCfData");
        }
         
		/// <summary>
		/// Adds parameters to the measurement's view model
		/// </summary>
        private void AddParameters()
        {
            // The modelno variable is reused for three string values; each AddValue registers a
            // separate object.
            var modelno = new StringParamValue(Data, "PowerSensorModelNumber");
            modelno.LabelFunc = SoftpanelResources.Methods.ModelNumber;
            AddValue(modelno);

            modelno = new StringParamValue(Data, "PowerSensorOption");
            modelno.LabelFunc = SoftpanelResources.Methods.Options;
            AddValue(modelno);

            modelno = new StringParamValue(Data, "PowerSensorSerialNumber");
            modelno.LabelFunc = SoftpanelResources.Methods.SerialNumberLabel;
            AddValue(modelno);

			var calDate = new NumericParamValue(Data, "PowerSensorCalDate", null, true);
			calDate.LabelFunc = SoftpanelResources.Methods.CalibrationDate;
			AddValue(calDate);

			// The converter is used only by the reference cal factor value and formats it in
			// percent units.
			var converter = new NumericConverter(new Units("%"), 8);

			var refCal = new NumericParamValue(Data, "PowerSensorRefCf", null, true);
			refCal.LabelFunc = SoftpanelResources.Methods.ReferenceCalFactor;
			refCal.Units = Units.ParseWithoutSemantics(UnitTerminations.PercentTerminations);
			refCal.Converter = converter;
			AddValue(refCal);

			var actionClear = new ActionValue("PowerSensorClear");
			actionClear.LabelFunc = SoftpanelResources.Methods.ClearPowerSensor;
			// Unlike the power meter actions, this callback runs synchronously on the invoking
			// thread.
			actionClear.Action = () =>
			{
				var actionImm = Data.SafeGet<ImmediateAction>("PowerSensorClear");
				if (actionImm != null && actionImm.CallbackDelegate != null)
				{
                    actionImm.CallbackDelegate.DynamicInvoke();
				}
			};
			AddValue(actionClear);
        }

		/// <summary>
		/// Add the CalFactor table to the measurement's view model
		/// </summary>
		private void AddCalFactorTable()
		{
			// The helper table wraps Data and this view data, and it builds the local table from
			// the column info below.
			TwoColumnsDataTable table = new TwoColumnsDataTable(this, Data);
			TwoColumnsDataTable.TwoColumnsDataTableInfo tableInfo = new TwoColumnsDataTable.TwoColumnsDataTableInfo()
			{
				TableName = "CalFactor",
				Column1Name = "XAxisColumn",
				Column2Name = "YAxisColumn",
				Column1LabelFunc = SoftpanelResources.Methods.Freq,
				Column2LabelFunc = SoftpanelResources.Methods.CalFactorWithPercInBrackets,
				Column1ListParam = _calFactorFreq,
				Column2ListParam = _calFactorData,
			};

			table.CreateLocalDataTable(tableInfo, false);
			// The same info object is kept on the table after the local table has been created
			// from it.
			table.DataTableInfo = tableInfo;

			// These names select the row operations offered for the table: go to row, insert
			// below, delete one row and delete all rows.
			string[] ctrlMenu = { "GoToRow", "InsertRowBelow", "DeleteRow", "DeleteAllRow" };

			table.CreateTableControlValues(ctrlMenu);
			// Wrapping the table in a LocalValue lets the view bind to it by name like any other
			// value.
			LocalValue<LocalDataTable> value = new LocalValue<LocalDataTable>("CalFactorTable");
			value.Value = table.DataTable;
			AddValue(value);
		}


		#endregion
    }
    #endregion
}
