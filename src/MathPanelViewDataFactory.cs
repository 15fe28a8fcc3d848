/*
 * Adds trace-math controls to each per-trace view data built by the base factory. The controls are
 * a mode selector, two operand selectors, reference and offset numerics, a dependency value that
 * reacts to mode changes, and a computed summary string. The summary and the visibility handler
 * both act on the trace chosen by the SelectedTrace parameter, converted from 1-based to an index
 * into ViewDataList. The parameter fields are reassigned on every loop pass, so after construction
 * they hold the parameters read from the last view data.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Keysight.SA.Data;

using SoftpanelResources = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
using TraceMathMode = Agilent.SA.GPSA.TraceMathMode;
using WhichTrace = Agilent.SA.GPSA.WhichTrace;

using Agilent.SA.InstInterfaces;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
	public class MathPanelViewDataFactory : TraceDetectorViewDataFactoryBase
	{
		#region Fields

		private IEnumParameterArray _mathType;
		private IIntParameter _selectedTrace;
		private IEnumParameterArray _traceMathOp1;
		private IEnumParameterArray _traceMathOp2;
		private IParameterArray _traceMathReference;
		private IParameterArray _traceMathOffset;

		#endregion

		#region Constructors

		public MathPanelViewDataFactory(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext, int numOfTraces) : base(meas, info, serviceContext, numOfTraces)
		{
			AddParamValues();
		}

		#endregion

		#region Methods

		private void AddParamValues()
		{
			// Only these modes are offered in the selector, in this display order.
			var mathModes = new List<object>
			{
				TraceMathMode.PowerDifference, 
				TraceMathMode.PowerSum, 
				TraceMathMode.LogarithmicOffset, 
				TraceMathMode.LogarithmicDifference, 
				TraceMathMode.None
			};

			// View data i binds element i of each parameter array, so list position and array
			// index match.
			for (var i = 0; i < ViewDataList.Count; i++)
			{
				var viewData = ViewDataList[i];

				_mathType = viewData.Data.SafeGet<IEnumParameterArray>("TraceMathType");
				_selectedTrace = viewData.Data.SafeGet<IIntParameter>("SelectedTrace");
				_traceMathOp1 = viewData.Data.SafeGet<IEnumParameterArray>("TraceMathOp1");
				_traceMathOp2 = viewData.Data.SafeGet<IEnumParameterArray>("TraceMathOp2");
				_traceMathReference = viewData.Data.SafeGet<IParameterArray>("TraceMathReference");
				_traceMathOffset = viewData.Data.SafeGet<IParameterArray>("TraceMathOffset");

				viewData.AddValue(new EnumParamValue(_mathType, i, typeof(TraceMathMode), mathModes) {LabelFunc = SoftpanelResources.Methods.MathFunction});
				viewData.AddValue(new EnumParamValue(viewData.Data.SafeGet<IEnumParameterArray>("TraceMathOp1"), i, typeof(WhichTrace), _traceEnumMemberList) {LabelFunc = SoftpanelResources.Methods.Operand1});
				viewData.AddValue(new EnumParamValue(viewData.Data.SafeGet<IEnumParameterArray>("TraceMathOp2"), i, typeof(WhichTrace), _traceEnumMemberList) {LabelFunc = SoftpanelResources.Methods.Operand2});

				viewData.AddNumericValue(viewData.Data.SafeGet<IParameterArray>("TraceMathReference"), i, Units.dBm, SoftpanelResources.Methods.Reference);

				//Used for Logarithmic Offset mode.
				viewData.AddNumericValue(viewData.Data.SafeGet<IParameterArray>("TraceMathOffset"), i, Units.ParseWithoutSemantics(UnitTerminations.DbTermination), SoftpanelResources.Methods.Offset);

				// Hooks OnMathTypeChange to this value's change action, with the math-type array
				// as its dependency.
				var mathTypeChangeViewValue = new DependencyValue(viewData.Data, "MathTypeChange", true, _mathType);
				mathTypeChangeViewValue.ChangedAction = OnMathTypeChange;
				viewData.AddValue(mathTypeChangeViewValue);

				// Lists all five math arrays as inputs; its text comes from
				// GetTraceMathFuncSummary.
				var traceMathFunctionValue = new ComputedValue<string>(viewData.Data, "TraceMathFunction", true, _mathType, _traceMathOp1, _traceMathOp2, _traceMathReference, _traceMathOffset);
				traceMathFunctionValue.GetFunction = GetTraceMathFuncSummary;
				viewData.AddValue(traceMathFunctionValue);
			}
		}

		private string GetTraceMathFuncSummary()
		{
			// SelectedTrace is 1-based, so trace 1 maps to ViewDataList[0] and to element 0 of the
			// mode array.
			var i = _selectedTrace.Value - 1;

			var refValue = ViewDataList[i].Values.SafeGetValue<ParamValue>("TraceMathReference");
			var offValue = ViewDataList[i].Values.SafeGetValue<ParamValue>("TraceMathOffset");

			var traceMathMode = (TraceMathMode)_mathType[i].Value;

			// Log difference appends the reference value and log offset appends the offset value.
			// The power modes add no value line, and None or any other mode gives an empty string.
			switch (traceMathMode)
			{
				case TraceMathMode.LogarithmicDifference:
					return FormatMathFuncSummaryText(i, "Log Difference", refValue, "-");

				case TraceMathMode.LogarithmicOffset:
					return FormatMathFuncSummaryText(i, "Log Offset", offValue, "+");

				case TraceMathMode.PowerDifference:
					return FormatMathFuncSummaryText(i, "Power Difference", null, "-");

				case TraceMathMode.PowerSum:
					return FormatMathFuncSummaryText(i, "Power Sum", null, "+");

				default:
					return String.Empty;
			}
		}

		/// <summary>
		/// Builds a heading, the mode name, and then an operand line. For example, operands with
		/// integer values 0 and 1 and operation "-" give "Trace 1 - Trace 2". When paramValue is
		/// given, a "+ value" line follows using its display text.
		/// </summary>
		private string FormatMathFuncSummaryText(int traceNum, string param, ParamValue paramValue, string operation)
		{
			var op1 = ViewDataList[traceNum].Values.SafeGetValue<ParamValue>("TraceMathOp1");
			var op2 = ViewDataList[traceNum].Values.SafeGetValue<ParamValue>("TraceMathOp2");

			var sb = new StringBuilder();

			sb.AppendLine("Math Function:");
			sb.AppendLine();
			sb.Append(param);
			sb.AppendLine();
			sb.AppendLine();

			sb.Append("Trace ");
			// Each operand's enum integer value is printed plus one.
			sb.Append(1 + (int)op1.Value);
			sb.Append(" ");
			sb.Append(operation);
			sb.Append(" ");
			sb.Append("Trace ");
			sb.Append(1 + (int)op2.Value);
			sb.AppendLine();

			if (paramValue != null)
			{
				sb.Append("+ ");
				sb.AppendLine(paramValue.ValueAsString);
				sb.AppendLine();
			}

			return sb.ToString();
		}

		/// <summary>
		/// Shows only the numeric the current trace's mode uses.
		/// </summary>
		private void OnMathTypeChange()
		{
			var currentTraceIndex = _selectedTrace.Value - 1;

			var refValue = ViewDataList[currentTraceIndex].Values.SafeGetValue<ParamValue>("TraceMathReference");
			var offValue = ViewDataList[currentTraceIndex].Values.SafeGetValue<ParamValue>("TraceMathOffset");

			// Both are hidden first. Power modes and None therefore leave both hidden, and
			// switching modes never leaves a stale field visible.
			refValue.IsVisible = false;
			offValue.IsVisible = false;

			switch ((TraceMathMode)_mathType[currentTraceIndex].Value)
			{
				case TraceMathMode.LogarithmicOffset:
					offValue.IsVisible = true;
					break;

				case TraceMathMode.LogarithmicDifference:
					refValue.IsVisible = true;
					break;
			}
		}

		#endregion
	}
}
