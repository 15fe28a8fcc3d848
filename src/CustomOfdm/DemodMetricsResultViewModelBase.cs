/*
 * Base for table-style demod result views that keeps a title menu with a component carrier
 * selector and points _resultDic at the matching result set. Initialize loads the first carrier's
 * dictionary, then rebinds it whenever the menu's selection changes. It also replaces
 * ShowResultMenu so that it opens this menu under the view's result panel title.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.CustomOfdm
{
    using System;
    using System.Collections.Generic;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    using Keysight.XFramework.Model.Common;
    using System.Windows;

    using Agilent.SA.Utils;
    using Agilent.SA.Application.ResourceCatalog;

    using Keysight.XFramework.Controls.Infrastructure;
    using Agilent.SA.InstInterfaces;

    public class DemodMetricsResultViewModelBase : ResultViewModelEx
    {
        protected DemodResultPanelTitleMenuViewModel _titleMenu;
        protected LocalEnumValue<CustomOfdmComponentCarrier> _selectedCc;
        protected IDataDictionary _resultDic;
        public DemodMetricsResultViewModelBase(
            IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Guarded so that subclasses, whose own Initialize calls this one through
            // base.Initialize, do not run it twice.
            if (this.GetType() == typeof(DemodMetricsResultViewModelBase))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            _resultDic = Data.SafeGet<IDataDictionary>("MccMeasResultSet" + (int)CustomOfdmComponentCarrier.Cc0);
            _titleMenu = new DemodResultPanelTitleMenuViewModel(this, ViewLocator.CreateChild("Result"), ServiceContext);
            _selectedCc = _titleMenu.SelectedCc;
            _selectedCc.OnChange = cc =>
            {
                // Only the reference changes here; subclasses read the new carrier's data on their
                // next update.
                _resultDic = Data.SafeGet<IDataDictionary>("MccMeasResultSet" + (int) cc);
            };
            
            this.AddChild(_titleMenu);
            // The inherited ShowResultMenu entry is removed so the action added below is the one
            // bound to that name.
            Values.Remove("ShowResultMenu");
            AddValue(new LocalActionValue("ShowResultMenu")
            {
                Action = () =>
                {
                    var parentControl = UIHelper.FindChild<Keysight.XFramework.Controls.ResultPanelTitle>(View, includeMe: false);
                    _titleMenu.Show(parentControl);
                }
            });
        }
    }
}
