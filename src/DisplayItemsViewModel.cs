/*
 * Builds the Annotation settings panel as a set of display on/off toggles plus a title field, each
 * created only when its item is present. Initialize runs AddParameters, which builds one
 * MappedParameter from the data and the ValuesInfo and passes it to each Add method. Most items
 * are gated by MappedParameter.ItemExists, while the frequency annotation toggle is gated by the
 * data store directly.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [ViewAttribute(typeof(DisplayItemsPanelView))]
    internal class DisplayItemsViewModel : SettingsPanelViewModelEx
    {
        public DisplayItemsViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the exact type initializes here; a subclass must call Initialize(info) itself.
            if (GetType() == typeof(DisplayItemsViewModel))
            {
                Initialize(info);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize();

            AddParameters(info);

            Name.GetFunction = SoftpanelResources.Methods.Annotation;
        }

        private void AddParameters(ValuesInfo info)
        {
            IDictionary<string, string> keyMap = info.KeyMap;
            // With no key map, nothing is added at all, including the frequency annotation toggle,
            // even though that toggle does not consult the key map.
            if(keyMap == null || keyMap.Count == 0)
			{
				return;
			}

            // The same MappedParameter is shared by every check below, and AddValue is called in
            // this fixed sequence, ending with the title.
            var mappedParameter = new MappedParameter(Data, info);
            AddGraticuleState(info, mappedParameter);
            AddScreenAnnotState(info, mappedParameter);
            AddTraceAnnotState(info, mappedParameter);
            AddControlAnnotState(info, mappedParameter);
            AddFreqAnnotState();
            AddMeasBarVisible(info, mappedParameter);
            AddDisplayTitle(info, mappedParameter);
        }

        private void AddGraticuleState(ValuesInfo info, MappedParameter mappedParameter)
        {
            // The Boolean items share one pattern: a BooleanParamValue bound to Data under the
            // same name, with the OrigYesNo label type and a resource label, then added.
            if(mappedParameter.ItemExists("GraticuleState"))
            {
                var graticuleState = new BooleanParamValue(Data, "GraticuleState", null);
                graticuleState.InitLabelType = BoolLabelType.OrigYesNo;
                graticuleState.LabelFunc = SoftpanelResources.Methods.Graticule;
                AddValue(graticuleState);
            }
        }

        private void AddScreenAnnotState(ValuesInfo info, MappedParameter mappedParameter)
        {
            if(mappedParameter.ItemExists("ScreenAnnotState"))
            {
                var screenAnnotState = new BooleanParamValue(Data, "ScreenAnnotState", null);
                screenAnnotState.InitLabelType = BoolLabelType.OrigYesNo;
                screenAnnotState.LabelFunc = SoftpanelResources.Methods.ScreenAnnotation;
                AddValue(screenAnnotState);
            }
        }

        private void AddTraceAnnotState(ValuesInfo info, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("TraceAnnotState"))
            {
                // The toggle is read-only only when ReadOnlyState holds a true entry for
                // TraceAnnotState; a missing entry leaves it editable. With AddDefaultKeyMap(info,
                // true) the entry is true, so the toggle is shown but cannot be changed.
                bool isReadOnly = false;
                if (info.ReadOnlyState.ContainsKey("TraceAnnotState")) isReadOnly = info.ReadOnlyState["TraceAnnotState"];

                var traceAnnotState = new BooleanParamValue(Data, "TraceAnnotState", null);
                traceAnnotState.InitLabelType = BoolLabelType.OrigYesNo;
                traceAnnotState.LabelFunc = SoftpanelResources.Methods.TraceAnnotation;
                traceAnnotState.IsReadOnly = isReadOnly;
                AddValue(traceAnnotState);
            }
        }

        private void AddControlAnnotState(ValuesInfo info, MappedParameter mappedParameter)
        {
            if(mappedParameter.ItemExists("ActiveFunctionVisible"))
            {
                var controlAnnotState = new BooleanParamValue(Data, "ActiveFunctionVisible", null);
                controlAnnotState.InitLabelType = BoolLabelType.OrigYesNo;
                controlAnnotState.LabelFunc = SoftpanelResources.Methods.ControlAnnotation;
                AddValue(controlAnnotState);
            }
        }

        private void AddFreqAnnotState()
        {
            // This is checked against Data rather than the mapped parameter, so the toggle appears
            // whenever the data holds FrequencyAnnotationVisible, provided the key map was
            // non-empty.
            if(Data.Contains("FrequencyAnnotationVisible"))
            {
                var freqAnnotState = new BooleanParamValue(Data, "FrequencyAnnotationVisible", null);
                freqAnnotState.InitLabelType = BoolLabelType.OrigYesNo;
                freqAnnotState.LabelFunc = SoftpanelResources.Methods.FrequencyAnnotation;
                AddValue(freqAnnotState);
            }
        }

        private void AddMeasBarVisible(ValuesInfo info, MappedParameter mappedParameter)
        {
            if(mappedParameter.ItemExists("MeasBarVisible"))
            {
                var measBarVisible = new BooleanParamValue(Data, "MeasBarVisible", null);
                measBarVisible.InitLabelType = BoolLabelType.OrigYesNo;
                measBarVisible.LabelFunc = SoftpanelResources.Methods.MeasBarTitle;
                AddValue(measBarVisible);
            }
        }

        private void AddDisplayTitle(ValuesInfo info, MappedParameter mappedParameter)
        {
            // DisplayTitle is the only text item, so it uses StringParamValue and has no Yes/No
            // label type; AddDefaultKeyMap never adds this key.
            if(mappedParameter.ItemExists("DisplayTitle"))
            {
                var dispTitle = new StringParamValue(Data, "DisplayTitle", null);
                dispTitle.LabelFunc = SoftpanelResources.Methods.TitleLabel;
                AddValue(dispTitle);
            }
        }
    }
}
