/*
 * Exposes a fixed set of named settings from the shared view data through this view model's
 * values, so the bound view can show and edit them. The constructor does the inclusion only when
 * the exact type is being built, through Initialize, which first runs the base setup and then adds
 * the values by name.
 */
using System;
using System.Linq.Expressions;
using System.Windows;


using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
    [View(typeof(LteEMTCView))]
    public class LteEMTCViewModel : DialogPageViewModelEx
    {
        public LteEMTCViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // A derived class skips this call and must invoke Initialize itself.
            if (this.GetType() == typeof(LteEMTCViewModel))
                this.Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            // The base setup runs first, then these names are added from ViewData.
            ValueUtils.IncludeValuesByName(this, this.ViewData, new String[] { "DemodEMTCAnalysis", "DemodEmtcConsecutiveSubframeNum", "DemodEmtcPuschTxSpan", "DemodEmtcPdschTxSpan",
                                                                                "DemodEmtcCeModeUplink", "DemodEmtcCeModeDownlink", "DemodEmtcAutoDetectMode", "DemodEmtcPuschAbsSubFrameNum", "DemodEmtcPdschAbsSubFrameNum",
                                                                                "PbchRepetitionActiveAlias",
                                                                                "TouchSetting"});
        }
    }
}
