/*
 * Base view model for a metrics result panel that adds a component-carrier selector. Initialize
 * first loads the result dictionary for the primary carrier. It then creates the title menu, hides
 * and disables the carriers at and above enabledCCNum, and reloads _resultDic from the matching
 * "MccMeasResultSet" key whenever the selection changes. It also replaces the inherited
 * ShowResultMenu action so the menu opens at the panel's title control. The constructor calls
 * Initialize only for this exact type, so a subclass must call it itself after its own setup.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Controls.Infrastructure;
using Keysight.XFramework.Presentation;
using System;
using System.Windows;
using Agilent.SA.Types;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Dsp;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.Common
{
    public class MccDemodMetricsResultViewModelBase : ResultViewModelEx
    {
        protected MccDemodResultPanelTitleMenuViewModel _titleMenu;
        protected LocalEnumValue<MccMeasComponentCarrier> _selectedCc;
        protected IDataDictionary _resultDic;
        private int _enabledCCNum;

        #region Constructor
        public MccDemodMetricsResultViewModelBase(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, int enabledCCNum)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            _enabledCCNum = enabledCCNum;
            if (this.GetType() == typeof(MccDemodMetricsResultViewModelBase))
            {
                this.Initialize();
            }
        }

        #endregion

        #region Methods
        protected void Initialize()
        {
            base.Initialize();
            _resultDic = base.Data.SafeGet<IDataDictionary>("MccMeasResultSet" + (int)MccMeasComponentCarrier.PCC);
            _titleMenu = new MccDemodResultPanelTitleMenuViewModel(this, base.ViewLocator.CreateChild("Result"), base.ServiceContext);
            _selectedCc = _titleMenu.SelectedCc;

            // Example: with enabledCCNum 2 and four carrier entries, indices 2 and 3 are hidden
            // and disabled, and indices 0 and 1 stay selectable.
            for (int i = _enabledCCNum; i < _selectedCc.Values.Count; i++)
            {
                _selectedCc.Values[i].IsVisible = false;
                _selectedCc.Values[i].IsEnabled = false;
            }
            
            // Assigns OnChange rather than adding to it, so this handler replaces any handler set
            // earlier; the key is the prefix followed by the carrier's integer value.
            _selectedCc.OnChange = (cc) => {
                _resultDic = base.Data.SafeGet<IDataDictionary>("MccMeasResultSet" + (int)cc);
            };
            this.AddChild(_titleMenu);
            // The inherited action is removed before the new one is added under the same name, so
            // the view finds this version.
            this.Values.Remove("ShowResultMenu");
            this.AddValue(new LocalActionValue("ShowResultMenu")
            {
                Action = () =>
                {
                    FrameworkElement resultTitleControl = UIHelper.FindChild<ResultPanelTitle>(base.View);
                    _titleMenu.Show(resultTitleControl);
                }
            });
        }
        #endregion
    }
}
