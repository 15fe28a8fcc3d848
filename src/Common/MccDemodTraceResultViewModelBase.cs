/*
 * Abstract base for trace result view models that add a component-carrier selector.
 * Initialize(ValuesInfo) runs the base setup, loads the primary carrier's result dictionary and
 * creates the title menu. It also reloads _resultDic from the matching "MccMeasResultSet" key
 * whenever the selection changes, hides carriers at and above enabledCCNum, and replaces the
 * ShowResultMenu action so it opens the menu at the panel title. Derived classes must call
 * Initialize(ValuesInfo) themselves.
 */
using Keysight.XFramework.Common;
using Agilent.SA.Types;
using Agilent.SA.Dsp;
using Agilent.SA.InstInterfaces;
using Agilent.SA.GpsaEngine;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Controls.Infrastructure;
using System;
using System.Collections.Generic;
using System.Windows;

#pragma warning disable 649 //"unassigned field" warning

using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Common
{
    public abstract class MccDemodTraceResultViewModelBase : TraceResultViewModelBase
    {
        protected MccDemodResultPanelTitleMenuViewModel _titleMenu;
        protected IDataDictionary _resultDic;
        protected LocalEnumValue<MccMeasComponentCarrier> _selectedCc;

        private int _enabledCCNum;

        #region Constructors        
        public MccDemodTraceResultViewModelBase(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext, int enabledCCNum) :
            base(viewData, info, parent, locator, serviceContext)
        {
            _enabledCCNum = enabledCCNum;
            // The check compares against DemodErrorTraceViewModel; when it matches, this calls the
            // base class's parameterless Initialize, not Initialize(ValuesInfo) below, so the
            // carrier selector is not set up on this path.
            if (this.GetType() == typeof(DemodErrorTraceViewModel))
            {
                base.Initialize();
            }
        }        
        #endregion

        #region Methods
        protected void Initialize(ValuesInfo valuesInfo)
        {
            base.Initialize(valuesInfo);
            _resultDic = base.Data.SafeGet<IDataDictionary>("MccMeasResultSet" + (int)MccMeasComponentCarrier.PCC);
            _titleMenu = new MccDemodResultPanelTitleMenuViewModel(this, base.ViewLocator.CreateChild("Result"), base.ServiceContext);
            this.AddChild( _titleMenu);
            _selectedCc = _titleMenu.SelectedCc;

            // Assigning OnChange replaces any earlier handler; for example, selecting the carrier
            // whose integer value is 1 reads "MccMeasResultSet1".
            _selectedCc.OnChange = (cc) => {
                _resultDic = base.Data.SafeGet<IDataDictionary>("MccMeasResultSet" + (int)cc);
            };


            // Carrier entries from index enabledCCNum onward are hidden and disabled, so only the
            // first enabledCCNum entries stay selectable.
            for (int i = _enabledCCNum; i < _selectedCc.Values.Count; i++)
            {
                _selectedCc.Values[i].IsVisible = false;
                _selectedCc.Values[i].IsEnabled = false;
            }

    
            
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
