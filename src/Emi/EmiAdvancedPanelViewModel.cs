/*
 * Builds the advanced settings panel view model and the LISN dialogs it can open. When the
 * LISNLicense feature is licensed, the panel creates a LISN control settings dialog. For the
 * frequency scan measurement it also creates a LISN measurement control dialog. Each dialog is
 * registered as a child and exposed through an ActionValue that opens it through the navigation
 * service. The control dialog adds a LISNType selector and two LisnSettingsViewModel pages, one
 * for ESH2Z5 and one for ENV216. Each page takes its view type, user port line choices and label
 * from its stored LISN type, and its values are read-only while the current LISNType differs from
 * its own.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi
{
    /// <summary>
    /// The viewmodel of the advanced settings panel.
    /// </summary>
    [View(typeof(EmiAdvancedPanelView))]
    public class EmiAdvancedPanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// The key of the LISN control settings action.
        /// </summary>
        public const string LisnControlSettingsKey = "LisnControlSettingsKey";
        /// <summary>
        /// The key of the LISN measurement control settings action.
        /// </summary>
        public const string LisnControlSettingsMeasureKey = "LisnControlSettingsMeasureKey";

        /// <summary>
        /// Defines a constructor.
        /// </summary>
        /// <param name="viewData">The viewdata for the super class.</param>
        /// <param name="parent">The parents viewmodel for the super class.</param>
        /// <param name="viewLocator">The view locator for the super class.</param>
        /// <param name="serviceContext">The service context.</param>
        public EmiAdvancedPanelViewModel(IViewDataEx viewData, IViewModel parent,
            Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type check means a derived class must call Initialize itself; otherwise
            // its values and LISN actions are never added.
            if (GetType() == typeof(EmiAdvancedPanelViewModel))
                Initialize();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            // Adds the values held in ViewData to this panel by name, before any LISN action
            // values are appended.
            ValueUtils.AddValuesByName(this, ViewData, null, null);

            // LISN settings dialog
            if (LicenseUtil.IsFeatureLicensed("LISNLicense"))
            {
                // Without the license the panel has neither the LISN dialog nor its action value.
                AddLisnControlSettingsDialog();

                // The comparison is on the exact type, so a class derived from FreqScanMeasurement
                // does not get the measurement control dialog.
                if (Measurement.GetType() == typeof(Agilent.SA.Measurements.FrequencyScan.FreqScanMeasurement))
                {
                    AddLisnMeasCtrlSettingsDialog();
                }
            }

            Name.GetFunction = SoftpanelResources.Methods.AdvancedTitle;
        }

        /// <summary>
        /// Creates the dialog once with a child locator and registers it as a child. It then adds
        /// an ActionValue keyed by LisnControlSettingsKey whose action opens that dialog.
        /// </summary>
        private void AddLisnControlSettingsDialog()
        {
            LisnControlSettingsDialog lisnDialog = new LisnControlSettingsDialog(Measurement, this, ViewLocator.CreateChild("LisnControlSettings"), ServiceContext);
            AddChild(lisnDialog);
            Values.Add(new ActionValue(LisnControlSettingsKey, null)
            {
                LabelFunc = SoftpanelResources.Methods.LisnControlSettings,
                Action = () =>
                {
                    // The lambda captures this single dialog instance, so every time the action
                    // runs it reopens the same view model with its current state.
                    NavigationService.OpenDialog(lisnDialog);
                }
            });
        }

        /// <summary>
        /// Follows the same pattern as the control dialog, using its own child locator, key and
        /// label.
        /// </summary>
        private void AddLisnMeasCtrlSettingsDialog()
        {
            LisnMeasurementControlSettingsDialog lisnDialog = new LisnMeasurementControlSettingsDialog(Measurement, this, ViewLocator.CreateChild("LisnControlSettingsMeasure"), ServiceContext);
            AddChild(lisnDialog);
            Values.Add(new ActionValue(LisnControlSettingsMeasureKey, null)
            {
                LabelFunc = SoftpanelResources.Methods.LisnControlSettingsMeasure,
                Action = () =>
                {
                    NavigationService.OpenDialog(lisnDialog);
                }
            });
        }

        /// <summary>
        /// Shared static helper, also called by LisnControlSettingsDialog, that adds a LISN
        /// selector to any view model. If the LISNType entry is not an IEnumParameter, nothing is
        /// added.
        /// </summary>
        public static void AddLisnStateValue(IDataDictionary data, ViewModelBase viewModel)
        {
            var isLisnInstalled = data["LISNType"] as IEnumParameter;
            if (isLisnInstalled == null)
                return;

            // defining the enum list here
            List<object> enumList = new List<object>();
            // The selector offers exactly these three choices in this order, with None first.
            enumList.Add(LISNType.None);
            enumList.Add(LISNType.ESH2Z5);
            enumList.Add(LISNType.ENV216);

            viewModel.AddValue(new EnumParamValue(data, "LISNType", enumList, null) { LabelFunc = () => SoftpanelResources.Methods.LISNControl() });
        }
    }

    /// <summary>
    /// The viewmodel of the LISN control settings dialog page.
    /// </summary>
    [View(typeof(EmiLisnControlSettingsView))]
    class LisnControlSettingsDialog : DialogPageViewModelEx
    {
        /// <summary>
        /// Defines a constructor.
        /// </summary>
        /// <param name="meas">The measurement.</param>
        /// <param name="parent">The parent viewmodel for the super class.</param>
        /// <param name="viewLocator">The view locator for the super class.</param>
        /// <param name="serviceContext">The service context.</param>
        public LisnControlSettingsDialog(IMeasurementEx meas, IViewModel parent,
            Locator viewLocator, ServiceContext serviceContext)
            : base(meas, parent, viewLocator, serviceContext)
        {
            // Same exact-type guard as the panel, so a derived dialog must call Initialize itself.
            if (GetType() == typeof(LisnControlSettingsDialog))
                Initialize();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            // The order is title, then the LISNType selector, then the two per-type pages. All are
            // added whatever LISN type is current, and read-only state is handled inside each
            // page.
            Name.GetFunction = SoftpanelResources.Methods.LisnControlSettings;

            // create ESH2Z5 view model
            EmiAdvancedPanelViewModel.AddLisnStateValue(Data, this);
            // Each page gets its own child locator and fixed LISN type. This is the value that
            // GetLisnViewType, GetEnumList and the read-only modifiers later compare against.
            LisnSettingsViewModel esh2Z5LisnVM = new LisnSettingsViewModel(Measurement, this, ViewLocator.CreateChild("ESH2Z5Settings"),
                ServiceContext, LISNType.ESH2Z5);
            AddValue(new ViewModelValue("ESH2Z5Settings") { Value = esh2Z5LisnVM });
            // create ENV216 view model
            LisnSettingsViewModel env216LisnVM = new LisnSettingsViewModel(Measurement, this, ViewLocator.CreateChild("ENV216Settings"),
                ServiceContext, LISNType.ENV216);
            AddValue(new ViewModelValue("ENV216Settings") { Value = env216LisnVM });
        }
    }

    /// <summary>
    /// The viewmodel of the settings of a single LISN type.
    /// </summary>
    public class LisnSettingsViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// Set only when the runtime type is exactly LisnSettingsViewModel; otherwise it keeps the
        /// enum's default value.
        /// </summary>
        private LISNType _lisnType;
        /// <summary>
        /// Defines a constructor.
        /// </summary>
        /// <param name="meas">The measurement.</param>
        /// <param name="parent">The parent viewmodel for the super class.</param>
        /// <param name="viewLocator">The view locator for the super class.</param>
        /// <param name="serviceContext">The service context.</param>
        /// <param name="lisnType">The LISN type whose settings are shown.</param>
        public LisnSettingsViewModel(IMeasurementEx meas, IViewModel parent,
            Locator viewLocator, ServiceContext serviceContext, LISNType lisnType)
            : base(meas, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(LisnSettingsViewModel))
            {
                // Must be assigned before Initialize, because AddLisnValues and the helper methods
                // it uses all read it.
                _lisnType = lisnType;
                Initialize();
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            AddLisnValues();
        }

        /// <summary>
        /// Resolved from _lisnType on every read rather than fixed at construction.
        /// </summary>
        protected override System.Type ViewType
        {
            get { return GetLisnViewType(); }
        }

        /// <summary>
        /// For example, ESH2Z5 maps to EmiLisnEsh2Z5SettingsView. Any type other than ESH2Z5 or
        /// ENV216 falls back to the generic control settings view.
        /// </summary>
        private System.Type GetLisnViewType()
        {
            switch (_lisnType)
            {
                case LISNType.ESH2Z5:
                    return typeof(EmiLisnEsh2Z5SettingsView);
                case LISNType.ENV216:
                    return typeof(EmiLisnEnv216SettingsView);
                default:
                    return typeof(EmiLisnControlSettingsView);
            }
        }

        /// <summary>
        /// Builds the user port line choices for this page. ESH2Z5 offers four lines and ENV216
        /// offers two. Any other type returns an empty list.
        /// </summary>
        private List<object> GetEnumList()
        {
            List<object> enumList = new List<object>();
            switch (_lisnType)
            {
                case LISNType.ESH2Z5:
                    enumList.Add(UserPortLine.None);
                    enumList.Add(UserPortLine.T2);
                    enumList.Add(UserPortLine.T1R4);
                    enumList.Add(UserPortLine.T3R2);
                    break;
                case LISNType.ENV216:
                    enumList.Add(UserPortLine.None);
                    enumList.Add(UserPortLine.T2);
                    break;
            }
            return enumList;
        }

        /// <summary>
        /// For example, an ENV216 page is labeled with the ENV216 resource, a space, and the Phase
        /// resource. Other types get the Off text.
        /// </summary>
        private string GetLisnLabelFunc()
        {
            switch (_lisnType)
            {
                case LISNType.ESH2Z5:
                    return SoftpanelResources.Methods.ESH2Z5() + " " + SoftpanelResources.Methods.Phase();
                case LISNType.ENV216:
                    return SoftpanelResources.Methods.ENV216() + " " + SoftpanelResources.Methods.Phase();
                default:
                    return SoftpanelResources.Methods.Off();
            }
        }

        /// <summary>
        /// Reads the LISNType parameter once. Each value added here has a modifier tied to that
        /// parameter, so its read-only state is recomputed against the live LISN type.
        /// </summary>
        private void AddLisnValues()
        {
            // Current LISN type for refernce use
            IEnumParameter currentLisnType = Data["LISNType"] as IEnumParameter;
            // User line state
            IEnumParameter userPortLineState = Data["UserPortLine"] as IEnumParameter;
            // The user port line value is added only when the data holds UserPortLine as an
            // IEnumParameter.
            if (userPortLineState != null)
            {
                EnumParamValue uplState = new EnumParamValue(Data, "UserPortLine", GetEnumList())
                {
                    LabelFunc = () => GetLisnLabelFunc(),
                    Modifier = new ValueModifier<ParamValue>(pv =>
                                                {
                                                    // The value is editable only while the measurement's
                                                    // current LISN type matches this page. For example,
                                                    // with ENV216 current, the ESH2Z5 page's line
                                                    // becomes read-only.
                                                    pv.IsReadOnly = ((LISNType)currentLisnType.Value) != _lisnType;
                                                }, currentLisnType)
                };
                AddValue(uplState);
            }

            // ESH2Z5 settings
            IEnumParameter esh2Z5PEarthState = Data.SafeGet<IEnumParameter>("LISNPEarth");
            // The protective earth value appears only on the ESH2Z5 page, and only when SafeGet
            // finds the LISNPEarth parameter.
            if (esh2Z5PEarthState != null && _lisnType == LISNType.ESH2Z5)
            {
                EnumParamValue pEarthState = new EnumParamValue(Data, "LISNPEarth")
                {
                    LabelFunc = () => SoftpanelResources.Methods.ESH2Z5() + " " + SoftpanelResources.Methods.ProtectiveEarth(),
                    Modifier = new ValueModifier<ParamValue>(pv =>
                                                    {
                                                        // Given the guard above, this comparison is with
                                                        // this page's own type.
                                                        pv.IsReadOnly = ((LISNType)currentLisnType.Value) != LISNType.ESH2Z5;
                                                    }, currentLisnType)
                };
                AddValue(pEarthState);
            }

            // ENV216 settings
            IBooleanParameter hpEnableState = Data.SafeGet<IBooleanParameter>("HighPassFilterMode");
            // The high-pass filter value appears only on the ENV216 page, and only when SafeGet
            // finds HighPassFilterMode.
            if (hpEnableState != null && _lisnType == LISNType.ENV216)
            {
                BooleanParamValue pEarthState = new BooleanParamValue(Data, "HighPassFilterMode", null, default(BoolLabelType))
                {
                    LabelFunc = () => SoftpanelResources.Methods.ENV216() + " " + SoftpanelResources.Methods.Highpass(),
                    InitLabelType = BoolLabelType.OnOffAndYesNo,
                    Modifier = new ValueModifier<ParamValue>(pv =>
                                                    {
                                                        // Editable only while ENV216 is the current LISN
                                                        // type.
                                                        pv.IsReadOnly = ((LISNType)currentLisnType.Value) != LISNType.ENV216;
                                                    }, currentLisnType)
                };
                AddValue(pEarthState);
            }
        }
    }
}
