/*
 * Builds the preferences dialog page by adding four local values, including them with further
 * named values from the view data, and setting the page title from resources. PreferencesView, the
 * empty view class bound by the View attribute, displays it.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Fsp
{
	using System;
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;
	using Agilent.SA.Application.ResourceCatalog;

	[View(typeof(PreferencesView))]
	class PreferencesViewModel : DialogPageViewModelEx
	{
        public PreferencesViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(PreferencesViewModel))
            {
                this.Initialize();
            }

        }

        protected void Initialize()
        {
            base.Initialize();
            LocalLabel BasicConfigViewVal_1 = new LocalLabel(Agilent.SA.Names.BasicConfig) {
                LabelFunc = SoftpanelResources.Methods.BasicConfig
            };
            this.AddValue(BasicConfigViewVal_1);
            LocalLabel ErrorReportViewVal_2 = new LocalLabel(Agilent.SA.Names.ErrorReport) {
                LabelFunc = SoftpanelResources.Methods.ErrorReport
            };
            this.AddValue(ErrorReportViewVal_2);
            // Unlike the other local values, TouchSetting gets its text by calling the resource
            // method once here, so the value is fixed at initialization rather than read through a
            // label delegate.
            LocalStringValue TouchSettingViewVal_3 = new LocalStringValue("TouchSetting") {
                Value = SoftpanelResources.Methods.TouchSetting()
            };
            this.AddValue(TouchSettingViewVal_3);
            LocalStringValue IDNResponseViewVal_4 = new LocalStringValue(Agilent.SA.Names.IDNResponse) {
                LabelFunc = SoftpanelResources.Methods.IdnResponse
            };
            this.AddValue(IDNResponseViewVal_4);
            // The list names the values to include, so it repeats the four local value names added
            // above alongside view data names such as the RSRLC strings and the detection
            // settings.
            ValueUtils.IncludeValuesByName(this, this.ViewData, new string[] { Agilent.SA.Names.BasicConfig, Agilent.SA.Names.ErrorReport, Agilent.SA.Names.IDNResponse, "TouchSetting", "Current RSRLC Mode", "Current IDN Mode", "RSRLC FSE String", "RSRLC FSP String", "RSRLC FSU String", "RSRLC ESU String", "RSRLC FSL String", "BandTypeFftAuto", "FftLimitWidthSel", "InvalidCharacterDetection", "DataOutOfRangeDetection" });
            this.Name.GetFunction = SoftpanelResources.Methods.Preferences;
        }
    }

    public class PreferencesView : Keysight.XFramework.Controls.View
    {
        public PreferencesView()
        {
        }
    }
}
