/*
 * Settings panel for the measurement standard, working in one of two modes chosen at construction.
 * In dialog mode it shows a computed label describing the current radio standard, plus an action
 * that opens a preset-to-standard dialog; that dialog is handed the unsupported standards listed
 * in the view data's misc items. Otherwise it adds a plain preset-to-standard string entry and the
 * values named in the view data. The label text is built by GetMeasStdLabel from the RadioStandard
 * enum parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Agilent.SA;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [View(typeof(MeasStdPanelView))]
    public class MeasStdPanelViewModel : SettingsPanelViewModelEx
    {
        public static bool SuppressAddChildCalls { get; set; } = false;

        public MeasStdPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, bool isDialogView = false)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(MeasStdPanelViewModel))
            {
                // The shared setup runs before either mode adds its own values, and only when this
                // exact type is constructed.
                Initialize();
            }

            if (isDialogView)
            {
                // The radio-standard parameter is passed to the computed value as its source, and
                // GetFunction rebuilds the label text from that parameter through GetMeasStdLabel.
                var measStdData = Data.SafeGet<IEnumParameter>(Names.RadioStandard);

                AddValue(new ComputedValue<string>(Data, "MeasStdLabel", null, measStdData)
                {
                    GetFunction = () => GetMeasStdLabel()
                });

                AddPresetToStdDialog();
            }
            else
            {
                // In panel mode no dialog child is added; this entry only carries the
                // preset-to-standard title as its label.
                var presetToStdValue = new LocalStringValue("PresetToStd")
                {
                    LabelFunc = SoftpanelResources.Methods.PresetToStandardTitle
                };
                AddValue(presetToStdValue);

                ValueUtils.AddValuesByName(this, viewData);
            }
        }

        private void AddPresetToStdDialog()
        {
            // The factory leaves building the dialog view model to the wrapper. When it runs, it
            // reads the "UnsupportedStandards" misc item; a missing key and an item of another
            // type both end with an empty sequence rather than null.
            Func<VmaDDemodMeasStdPresetsDialogViewModel> viewModelFactory =
                () =>
                {
                    IEnumerable<VmaStandard> unsupportedStandards = null;

                    if (ViewData.ValuesInfo.MiscItems.ContainsKey("UnsupportedStandards"))
                    {
                        unsupportedStandards = ViewData.ValuesInfo.MiscItems["UnsupportedStandards"] as IEnumerable<VmaStandard>;
                    }

                    if (unsupportedStandards == null)
                    {
                        unsupportedStandards = Enumerable.Empty<VmaStandard>();
                    }

                    return new VmaDDemodMeasStdPresetsDialogViewModel(unsupportedStandards);
                };

            // The wrapper is created once and added as a child here, and the action below opens
            // that same instance each time.
            var presetToStdDialog = new VmaMeasStdPresetsDialogViewModelWrapper<VmaStandard>(
                ViewData,
                this,
                ViewLocator.CreateChild("RadioStandardPresetsDialog"),
                ServiceContext,
                viewModelFactory);
            AddChild(presetToStdDialog);

            var presetToStdDialogValue = new ActionValue("PresetToStdDialog")
            {
                LabelFunc = SoftpanelResources.Methods.PresetToStandardTitle,
                Action = () => NavigationService.OpenDialog(presetToStdDialog),
            };
            AddValue(presetToStdDialogValue);
        }

        /// <summary>
        /// Builds a multi-line label: the radio-standard heading and a colon on the first line,
        /// then a family name and a variant on the following lines. For example, Vmad_DDAPCO25EVM
        /// yields the heading line, then "APCO-25", then "CQPSK EVM", while Vmad_DDAPCO25 adds a
        /// third line, "Combined".
        /// </summary>
        private string GetMeasStdLabel()
        {
            StringBuilder strBuilder = new StringBuilder();

            strBuilder.Append(SoftpanelResources.RadioStd);
            strBuilder.Append(":");
            strBuilder.AppendLine();

            // The parameter's value is cast to VmaStandard here, and the grouped cases below read
            // the parameter again to get its GUI name.
            switch ((VmaStandard)Data.SafeGet<IEnumParameter>(Names.RadioStandard).Value)
            {
                case VmaStandard.Vmad_DDAPCO25:
                    strBuilder.Append("APCO-25");
                    strBuilder.AppendLine();
                    strBuilder.Append("C4FM/CQPSK");
                    strBuilder.AppendLine();
                    strBuilder.Append("Combined");
                    break;
                case VmaStandard.Vmad_DDAPCO25EVM:
                    strBuilder.Append("APCO-25");
                    strBuilder.AppendLine();
                    strBuilder.Append("CQPSK EVM");
                    break;
                case VmaStandard.Vmad_DDAPCO25HCPM:
                    strBuilder.Append("APCO-25");
                    strBuilder.AppendLine();
                    strBuilder.Append("HCPM");
                    break;
                case VmaStandard.Vmad_DDAPCO25HDQPSK:
                    strBuilder.Append("APCO-25");
                    strBuilder.AppendLine();
                    strBuilder.Append("HDQPSK");
                    break;
                case VmaStandard.Vmad_DDAPCO25HDQPSKEVM:
                    strBuilder.Append("APCO-25");
                    strBuilder.AppendLine();
                    strBuilder.Append("HDQPSK EVM");
                    break;
                // All Wi-SUN variants share one family line, and the second line comes from the
                // enum's GUI name rather than fixed text.
                case VmaStandard.Vmad_Wi_SUNFSK:
                case VmaStandard.Vmad_Wi_SUNOQPSK:
                case VmaStandard.Vmad_Wi_SUNOFDM:
                case VmaStandard.Vmad_Wi_SUNFSKFEC:
                case VmaStandard.Vmad_Wi_SUNOQPSKFEC:
                case VmaStandard.Vmad_Wi_SUNOFDMFEC:
                case VmaStandard.Vmad_Wi_SUNQAM:
                    strBuilder.Append("Wi-SUN");
                    strBuilder.AppendLine();
                    strBuilder.Append(EnumUtils.GetGuiName((Enum)Data.SafeGet<IEnumParameter>(Names.RadioStandard).Value, null));
                    break;
                // The DVB 16-APSK and 32-APSK groups work the same way: the family line is fixed
                // and the variant is taken from the GUI name.
                case VmaStandard.Vmad_DDDVB16APSK:
                case VmaStandard.Vmad_DDDVB16NAPSK:
                case VmaStandard.Vmad_DDDVB16APSKL:
                case VmaStandard.Vmad_DDDVB16NAPSKL:
                case VmaStandard.Vmad_DDDVB16APSKS2X:
                case VmaStandard.Vmad_DDDVB16NAPSKS2X:
                    strBuilder.Append("DVB 16-APSK");
                    strBuilder.AppendLine();
                    strBuilder.Append(EnumUtils.GetGuiName((Enum)Data.SafeGet<IEnumParameter>(Names.RadioStandard).Value, null));
                    break;
                case VmaStandard.Vmad_DDDVB32APSK:
                case VmaStandard.Vmad_DDDVB32NAPSK:
                case VmaStandard.Vmad_DDDVB32APSKL:
                case VmaStandard.Vmad_DDDVB32NAPSKL:
                case VmaStandard.Vmad_DDDVB32APSKS2X:
                    strBuilder.Append("DVB 32-APSK");
                    strBuilder.AppendLine();
                    strBuilder.Append(EnumUtils.GetGuiName((Enum)Data.SafeGet<IEnumParameter>(Names.RadioStandard).Value, null));
                    break;
                case VmaStandard.Vmad_DDMILSTD188181CCPM:
                    strBuilder.Append("MIL-STD CPM");
                    strBuilder.AppendLine();
                    strBuilder.Append("(188-181C Opt21)");
                    break;
                case VmaStandard.Vmad_DDSOQPSKTG:
                    strBuilder.Append("SOQPSK-TG");
                    strBuilder.AppendLine();
                    strBuilder.Append("(IRIG 106-04)");
                    break;
                // Any standard not listed gets a single line after the heading, holding its GUI
                // name alone.
                default:
                    strBuilder.Append(EnumUtils.GetGuiName((Enum)Data.SafeGet<IEnumParameter>(Names.RadioStandard).Value, null));
                    break;
            }

            return strBuilder.ToString();
        }
    }
}
