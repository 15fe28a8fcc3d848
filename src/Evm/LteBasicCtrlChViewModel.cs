/*
 * Builds the basic control channel page of the LTE channel profile. It pulls the
 * include/exclude-all actions, two edit actions and three include tables into the page. It also
 * creates two child pages, one for editing basic control channels and one for the PDCCH, which the
 * edit actions open through SwitchPage.
 */
using Agilent.SA.InstInterfaces;
using MeasCore;
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
	[View(typeof(LteBasicCtrlChView))]
	public class LteBasicCtrlChViewModel : DialogPageViewModelEx
	{
        public string CompositeIncludeExcludeAllHeader {
            get { return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.CompositeIncludeExcludeAllHeader; }
        }

        public LteBasicCtrlChViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
		  base(viewData, parent, viewLocator, serviceContext)
		{
		  // Only the exact type initializes here; a subclass has to call Initialize itself.
		  if (GetType() == typeof(LteBasicCtrlChViewModel))
			Initialize();
		}

		protected void Initialize()
		{
			base.Initialize();
            // Add some values not automatically added
            ValueUtils.IncludeValuesByName(this, ViewData, new string[] { "CompositeIncludeAll", "CompositeExcludeAll", "EditBasicCtrlCh", "EditPDCCHCtrlCh", "BasicCtrlInclude1Table", "BasicCtrlInclude2Table", "BasicCtrlInclude3Table" });

            // Both children share this page's view data and get child locators named after the
            // action that opens them.
            LteEditBasicCtrlChViewModel editBCCVM = new LteEditBasicCtrlChViewModel(ViewData, this, ViewLocator.CreateChild("EditBasicCtrlCh"), ServiceContext);
            AddChild(editBCCVM);
            // Change the Action using a lambda
            ActionValue av = (ActionValue)ViewData["EditBasicCtrlCh"];
            // The lambda captures the child instance, so this action opens that page in place of
            // whatever action the view data held.
            av.Action = () => SwitchPage(editBCCVM); 

            LteEditPdcchViewModel editPDCCHCCVM = new LteEditPdcchViewModel(ViewData, this, ViewLocator.CreateChild("EditPDCCHCtrlCh"), ServiceContext);
            AddChild(editPDCCHCCVM);
            // Change the Action using a lambda
            av = (ActionValue)ViewData["EditPDCCHCtrlCh"];
            av.Action = () => SwitchPage(editPDCCHCCVM);

            Name.GetFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.BasicCtrlCh;
        }

	}
}
