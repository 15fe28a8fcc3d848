/*
 * Builds a read-only table listing the current measurement's SCPI commands with a display name,
 * SCPI text and value for each row. AddParameters walks the measurement's SCPI command table and,
 * through one AddParameter overload per command type, fills three parallel lists that the table
 * columns read by row index, while a fourth list holds the commands' SCPI keys. Rows for plain
 * parameters keep a null value text so their value is read live through GetValue whenever the cell
 * is drawn. When the view data carries a refresh dependency, the lists are rebuilt each time that
 * dependency signals a change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;

using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
	[View(typeof(SamParameterListView))]
	public sealed partial class SamParameterListViewModel : ResultViewModelEx
	{
		public const string ParametersRefreshDependencyKey = "ParametersRefreshDependency";

		/// <summary>
		/// Parallel to _values and _parameters: each AddParameter overload appends exactly one
		/// entry to all three, so index i describes the same row in each.
		/// </summary>
		private List<string> _names;
		private List<string> _scpis;
		private List<string> _values;
		private List<IParameter> _parameters;

		public SamParameterListViewModel(IViewDataEx viewData, ViewModelBase parent, Locator loactor)
			: base(viewData, parent, loactor, parent.ServiceContext)
		{
			ResultName = "ParameterList";
			Initialize();
			// override the name
			WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.ParameterList);
			Name.GetFunction = SoftpanelResources.Methods.ParameterList;

			// With a dependency present, the fill is handed to its ChangedAction instead of being
			// run here.
			var dep = viewData.Values[ParametersRefreshDependencyKey] as DependencyValue;
			if (dep == null)
			{
				AddParameters();
			}
			else
			{
				dep.ChangedAction = AddParameters;
			}


			// The stored row number is 1-based and the table index is 0-based, so a stored value
			// of 3 selects row index 2, and selecting index 2 writes 3 back.
			var selectedRowNum = new TransformedParamValue<int>(Data.SafeGet<IParameter>(SAMParameterNameString.SelectedRowNum), SAMParameterNameString.SelectedRowNum)
			{
				GetFunction = parameter => (int) parameter.Value - 1,
				SetFunction = (parameter, value) => parameter.Value = value + 1
			};

			AddValue(selectedRowNum);

			var table = new LocalDataTable("ParameterList")
			{
				RowCountFunction = () => _names.Count,
				SelectedRowIndexValue = selectedRowNum
			};
			table.AddColumn(new TableResultColumn("Name")
			{
				LabelFunction = SoftpanelResources.Methods.Name,
				GetFunction = i => _names[i]
			});
			table.AddColumn(new TableResultColumn("Scpi")
			{
				LabelFunction = SoftpanelResources.Methods.SCPI,
				GetFunction = i => _scpis[i]
			});
			table.AddColumn(new TableResultColumn("Value")
			{
				LabelFunction = SoftpanelResources.Methods.Value,
				GetFunction = i => _values[i] ?? GetValue(_parameters[i])
			});

			AddValue(table);
		}

		private void AddParameters()
		{
			// list all the scpi commands
			_names = new List<string>();
			_scpis = new List<string>();
			_values = new List<string>();

			_parameters = new List<IParameter>();

			foreach (DictionaryEntry cmd in GetScpiCommandTable(Measurement))
			{
				// The Scpi column lines up with the other columns only when exactly one of the
				// AddParameter calls below accepts the command value.
				_scpis.Add(cmd.Key.ToString());
				// get the parameters' current values
				AddParameter((cmd.Value as NonDataObjectScpiCommand));
				AddParameter((cmd.Value as ImmediateScpiCommand));
				AddParameter((cmd.Value as OneDimensionalImmediateScpiCommand));
				AddParameter((cmd.Value as OneDimensionalImmediateScpiCommandWithOneArg<int>));
				AddParameter((cmd.Value as TwoDimensionalScpiCommand));
				AddParameter((cmd.Value as TwoDimensionalImmediateActionCommand));
				AddParameter((cmd.Value as IParameterArray));
				AddParameter((cmd.Value as IParameter));
			}
		}

		private void AddParameter(NonDataObjectScpiCommand command)
		{
			if (command == null)
				return;

			_names.Add(command.Name);
			var builder = new StringBuilder();
			builder.Append("List:");
			builder.Append(GetParamterTypeName(command.ElementType));
			builder.Append("[");
			// Runs the command's query with its stored arguments when the list is built and shows
			// only the length, e.g. "List:Frequency[5]".
			builder.Append( ((ListValue)command.QueryDelegate.DynamicInvoke(command.QueryArgs)).Length);
			builder.Append("]");
			_values.Add(builder.ToString());
			_parameters.Add(null);
		}

		private void AddParameter(ImmediateScpiCommand command)
		{
			if (command == null)
				return;

			_names.Add(command.Name);
			_values.Add("Immediate");
			_parameters.Add(null);
		}

		private void AddParameter(OneDimensionalImmediateScpiCommand command)
		{
			if (command == null)
				return;

			_names.Add(command.Name);
			_values.Add("Immediate");
			_parameters.Add(null);
		}

		private void AddParameter(OneDimensionalImmediateScpiCommandWithOneArg<int> command)
		{
			if (command == null)
				return;

			_names.Add(command.Name);
			_values.Add("Immediate");
			_parameters.Add(null);
		}

		private void AddParameter(TwoDimensionalScpiCommand command)
		{
			if (command == null)
				return;

			_names.Add(command.Name);
			_values.Add("Values");
			_parameters.Add(null);
		}

		private void AddParameter(TwoDimensionalImmediateActionCommand command)
		{
			if (command == null)
				return;

			_names.Add(command.Name);
			_values.Add("Immediate");
			_parameters.Add(null);
		}

		private void AddParameter(IParameterArray parameterArray)
		{
			if (parameterArray == null)
				return;

			// Falls back to the array's key when the first element has no display name.
			var name0 = parameterArray[0].DisplayName;
			if (string.IsNullOrEmpty(name0))
			{
				_names.Add(parameterArray.Key);
			}
			else if (parameterArray.Size == 1)
			{
				_names.Add(name0);
			}
			else
			{
				// if there're more than 1 parameters, we'll check if the displayname[0] ends with 1, if it does and displaynames belong to the same measurement.
				// e.g. it can be Ssa measurement's Differential Port1 and Port2, Both of these two has displayName as Differential Port (Say "SaPortFormatDiffPort". Reference: S403). For this case, we remove "1" from Port1
				// in the call back, let include more measurement's scpi name. Must be careful NO other measurement has port1 ends with 1 but the port2 is something else
				var name1 = parameterArray[1].DisplayName;
				// For example "Port1" and "Port2" give "Port"; identical names, or a first name
				// not ending in 1, are kept unchanged.
				if (name0 != name1 && name0.EndsWith("1"))
				{
					_names.Add(name0.Substring(0, name0.Length - 1));
				}
				else
				{
					_names.Add(name0);
				}
			}
			_values.Add("Values");
			_parameters.Add(null);
		}

		private void AddParameter(IParameter parameter)
		{
			if (parameter == null)
				return;

			// An empty display name falls back to the parameter key.
			var displayName = parameter.DisplayName;
			if (string.IsNullOrEmpty(displayName))
			{
				_names.Add(parameter.Key);
			}
			else
			{
				_names.Add(displayName);
			}

			// The null value text tells the Value column to call GetValue on each read, so the
			// shown value follows later changes to the parameter.
			_values.Add(null);
			_parameters.Add(parameter);
		}

		private static string GetValue(IParameter parameter)
		{
			var enumParameter = parameter as IEnumParameter;
			if (enumParameter != null)
			{
				// Enum values are shown by their member's SCPI string rather than the enum name.
				return enumParameter.Members[(Enum)parameter.Value].SCPIString;
			}

			var listParameter = parameter as IListParameter;
			// Lists with no element type or no value drop through to FormattedValue.
			if (listParameter != null && listParameter.ElementType != null && listParameter.Value != null)
			{
				var builder = new StringBuilder();
				builder.Append("List:");
				builder.Append(GetParamterTypeName(listParameter.ElementType));
				builder.Append("[");
				builder.Append(listParameter.Value.Length);
				builder.Append("]");
				return builder.ToString();
			}

			// anyway, Value.ToString() is not good enough
			// use FormattedValue
			return parameter.FormattedValue;
		}

		private static string GetParamterTypeName(IParameter elemType)
		{
			// The checks run in order and the first match decides the label, so a parameter
			// matching several interfaces gets the earliest one; anything matching none stays
			// "Value".
			var paramType = "Value";
			if (elemType is IBooleanParameter)
			{
				paramType = "Boolean";
			}
			else if (elemType is IEnumParameter)
			{
				paramType = "Enum";
			}
			else if (elemType is IFrequencyParameter)
			{
				paramType = "Frequency";
			}
			else if (elemType is ITimeParameter)
			{
				paramType = "Time";
			}
			else if (elemType is IAmplitudeParameter || elemType is IRelativeAmplitudeParameter)
			{
				paramType = "Amplitude";
			}
			else if (elemType is IDoubleParameter)
			{
				paramType = "Double";
			}
			else if (elemType is IIntParameter)
			{
				paramType = "Integer";
			}

			return paramType;
		}
	}
}
