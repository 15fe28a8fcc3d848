/*
 * Builds the IF path settings panel: a selector for IFPathMode whose labelled choices depend on
 * the hardware, plus an auto toggle. AddIFPathSettingsParameters reads the "PlatformDatabase"
 * hashtable from Data. Together with helper checks on that table or on Data itself, it fills a map
 * from IFPathMode to label provider. The finished map is kept in a field and handed to the
 * EnumParamValue for "IFPathMode".
 */
using System.Collections;
using System.Collections.Generic;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Presentation;
using Agilent.SA.Types;
using Agilent.SA.Utils;

using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(IFPathView))]
    public class IFPathViewModel : SettingsPanelViewModelEx
    {
        private Dictionary<object, LabelProvider> _enumLabelMap;

        public IFPathViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(IFPathViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            Name.GetFunction = SoftpanelResources.Methods.IFPathTitle;

            AddIFPathSettingsParameters();
        }

        private void AddIFPathSettingsParameters()
        {
            // The hashtable must hold bool entries "WBDIFAvailable" and "AuxWBDIFAvailable". A
            // missing key returns null, and unboxing null to bool throws NullReferenceException.
            Hashtable platformDatabaseInformation = Data.SafeGet<Hashtable>("PlatformDatabase");

            bool needsAuxIfPaths = false;

            // Each mode may be added only once, since Dictionary.Add throws on a duplicate key.
            // Wide is the single entry later replaced, and that is done through the indexer.
            Dictionary<object, LabelProvider> labelMap = new Dictionary<object, LabelProvider>();

            // Normal is offered only when the IsWBDIF2100MHz check is false, which is the same
            // check that later selects WbdifAux10MHz, so the two never appear together.
            if(!IFPathStateHelpers.IsWBDIF2100MHz(platformDatabaseInformation))
            {
                labelMap.Add(IFPathMode.Normal, new LabelProvider
                {
                    LabelFunc = SoftpanelResources.Methods.n10MHz,
                });
            }

            if (IFPathStateHelpers.IsMBDIF25MHzBwAvailable(platformDatabaseInformation))
            {
                labelMap.Add(IFPathMode.MBDIF25, new LabelProvider
                {
                    LabelFunc = SoftpanelResources.Methods.n25MHz,
                });
            }

            if (IFPathStateHelpers.IsMBDIF40MHzBwAvailable(platformDatabaseInformation))
            {
                labelMap.Add(IFPathMode.MBDIF40, new LabelProvider
                {
                    LabelFunc = SoftpanelResources.Methods.n40MHz,
                });
            }

            // Within this block exactly one of WbdifAux10MHz, MBDIF510, MBDIF255 or Wide is added,
            // checked in that order. The 510 and 255 checks read Data rather than the platform
            // table.
            if ((bool)platformDatabaseInformation["WBDIFAvailable"])
            {
                if (IFPathStateHelpers.IsWBDIF2100MHz(platformDatabaseInformation))
                {
                    labelMap.Add(IFPathMode.WbdifAux10MHz, new LabelProvider
                    {
                        LabelFunc = SoftpanelResources.Methods.n2100Mhz,
                    });
                }
                else if (IFPathStateHelpers.IsWBDIF510MHz(Data))
                {
                    labelMap.Add(IFPathMode.MBDIF510, new LabelProvider
                    {
                        LabelFunc = SoftpanelResources.Methods.n510MHz,
                    });
                }
                else if (IFPathStateHelpers.IsWBDIF255MHz(Data))
                {
                    labelMap.Add(IFPathMode.MBDIF255, new LabelProvider
                    {
                        LabelFunc = SoftpanelResources.Methods.n255MHz,
                    });
                }
                else
                {
                    labelMap.Add(IFPathMode.Wide, new LabelProvider
                    {
                        LabelFunc = SoftpanelResources.Methods.n140MHz,
                    });

                    // Only the Wide branch sets needsAuxIfPaths, so the relabelling below always
                    // finds a Wide entry to overwrite.
                    needsAuxIfPaths = true;

                    if (IFPathStateHelpers.IsWBPathExtended(Data))
                    {
                        labelMap.Add(IFPathMode.WideExt, new LabelProvider
                        {
                            LabelFunc = SoftpanelResources.Methods.n160MHz,
                        });
                    }
                }
            }

            // Wide keeps its n140MHz label unless IsWBDIF85MHz or IsWBDIF125MHz passes, tested in
            // that order. For example, a platform passing both checks gets n85MHz.
            if (needsAuxIfPaths)
            {
                if (IFPathStateHelpers.IsWBDIF85MHz(platformDatabaseInformation))
                {
                    labelMap[IFPathMode.Wide] = new LabelProvider
                    {
                        LabelFunc = SoftpanelResources.Methods.n85MHz,
                    };
                }
                else if (IFPathStateHelpers.IsWBDIF125MHz(platformDatabaseInformation))
                {
                    labelMap[IFPathMode.Wide] = new LabelProvider
                    {
                        LabelFunc = SoftpanelResources.Methods.n125MHz,
                    };
                }
            }

            if ((bool)platformDatabaseInformation["AuxWBDIFAvailable"])
            {
                labelMap.Add(IFPathMode.SAIQBOut, new LabelProvider
                {
                    LabelFunc = SoftpanelResources.Methods.n1GHz,
                });
            }

            // External is added only when IsAnyEdcSupportedIFOutLicensed is true on the
            // ExternalDigitizerControl license info.
            var ext = LicenseUtil.GetLicenseInfo(
                "ExternalDigitizerControl") as ExternalDigitizerControl;

            if (ext.IsAnyEdcSupportedIFOutLicensed)
            {
                labelMap.Add(IFPathMode.External, new LabelProvider
                {
                    LabelFunc = SoftpanelResources.Methods.External,
                });
            }

            _enumLabelMap = labelMap;

            // The value binds to the IFPathMode entry of Data with labelMap as its labels, so the
            // map built above decides which modes carry labels in this panel.
            var ifPathModeValue = new EnumParamValue(
                this.Data,
                "IFPathMode",
                labelMap);
            ifPathModeValue.LabelFunc = SoftpanelResources.Methods.IFPath;

            AddValue(ifPathModeValue);

            // IFPathModeAuto is bound as a separate boolean value using the Corrections label
            // style.
            AddValue(new BooleanParamValue(Data, "IFPathModeAuto", BoolLabelType.Corrections));
        }
    }
}
