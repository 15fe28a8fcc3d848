/*
 * Builds the measurement standard settings panel. It shows a computed label with the current radio
 * standard and a button that opens a preset-to-standard dialog. The dialog is created as a child
 * view model and handed the list of unsupported standards from the view data's misc items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Agilent.SA;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(VmaMeasStdPanelView))]
    public class VmaMeasStdPanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Being static, this flag is shared by every instance of the panel.
        /// </summary>
        private static bool _suppressAddChildCalls;

        public static bool SuppressAddChildCalls
        {
            get { return _suppressAddChildCalls; }
            set { _suppressAddChildCalls = value; }
        }

        public VmaMeasStdPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, bool isDialogView = false)
            : base(viewData, parent, viewLocator, serviceContext)
        {

            // Only Initialize depends on the exact type. The label and the dialog below are added
            // for derived types too.
            if (GetType() == typeof(VmaMeasStdPanelViewModel))
            {
                Initialize();
            }

            var radioStandard = Data.SafeGet<IEnumParameter>(Names.RadioStandard);

            // The label is recomputed from GetMeasStdLabel, with radioStandard passed as the
            // object it depends on.
            AddValue(new ComputedValue<string>(Data, "MeasStdLabel", (IDictionary<string, string>)null, new object[1] { radioStandard }) { GetFunction = () => (this.GetMeasStdLabel()) });

            // add button to bring in modal for entering in preset to standard

            AddPresetToStdDialog();
        }

        private void AddPresetToStdDialog()
        {
            // The lambda builds the inner dialog view model. A missing UnsupportedStandards entry,
            // or one that is not an IEnumerable<VmaStandard>, yields an empty list instead of
            // null.
            var presetToStdDialog = new VmaMeasStdPresetsDialogViewModelWrapper<VmaStandard>(ViewData, this, ViewLocator.CreateChild("RadioStandardPresetsDialog", LocatorTokenFlags.None), ServiceContext, () =>
            {
                IEnumerable<VmaStandard> list = null;
                if (ViewData.ValuesInfo.MiscItems.ContainsKey("UnsupportedStandards"))
                {
                    list = ViewData.ValuesInfo.MiscItems["UnsupportedStandards"] as IEnumerable<VmaStandard>;
                }

                if (list == null)
                {
                    list = Enumerable.Empty<VmaStandard>();
                }
                return new VmaDDemodMeasStdPresetsDialogViewModel(list);
            });

            // The dialog is added as a child here; the action below opens this same instance.
            AddChild(presetToStdDialog);

            var presetToStdAction = new ActionValue("PresetToStdDialog", null);
            presetToStdAction.LabelFunc = SoftpanelResources.Methods.PresetToStandardTitle;
            presetToStdAction.Action = () =>
            {
                NavigationService.OpenDialog(presetToStdDialog);
            };
            AddValue(presetToStdAction);
        }

        private string GetMeasStdLabel()
        {
            // The result has two lines: the RadioStd resource text followed by a colon, then the
            // GUI name of the selected VmaStandard.
            var stdStr = new StringBuilder();
            stdStr.Append(SoftpanelResources.RadioStd);
            stdStr.Append(":");
            stdStr.AppendLine();
            var standard = (VmaStandard)Data.SafeGet<IEnumParameter>(Names.RadioStandard).Value;
            stdStr.Append(Agilent.SA.Utils.EnumUtils.GetGuiName(standard));
            return stdStr.ToString();
        }
    }
}
