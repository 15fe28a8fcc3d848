/*
 * Abstract base for trace result views that mirrors the table base. It holds a title menu with a
 * component carrier selector and a _resultDic bound first to Cc0's result set, then rebound on
 * each selection change. A ShowResultMenu action opens the menu under the view's ResultPanelTitle.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.CustomOfdm
{
    using System;
    using System.Collections.Generic;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    using Agilent.SA.Utils;
    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Model.Common;

    using MeasCore;
    using Agilent.SA.Instrument.Shared;
    using Agilent.SA.Application.ResourceCatalog;
    using System.Windows;
    using Keysight.XFramework.Controls.Infrastructure;

    public abstract class DemodTraceResultViewModelBase : TraceResultViewModelBase
    {
        #region Fields

        // data type variables
        protected DemodResultPanelTitleMenuViewModel _titleMenu;
        protected IDataDictionary _resultDic;
        protected LocalEnumValue<CustomOfdmComponentCarrier> _selectedCc;
        #endregion

        #region Properties
        #endregion

        #region Initialization
        public DemodTraceResultViewModelBase(IViewDataEx viewData,
            ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext) :
            base(viewData, info, parent, locator, serviceContext)
        {
            // Initialize runs from this constructor only when the concrete type is
            // DemodErrorTraceViewModel; for other concrete types the constructor leaves this setup
            // undone.
            if (this.GetType() == typeof(DemodErrorTraceViewModel))
            {
                Initialize(info);
            }
        }

        protected void Initialize(ValuesInfo valuesInfo)
        {
            base.Initialize(valuesInfo);

            // The key is the prefix plus the enum's integer value, so each carrier maps to its own
            // result set.
            _resultDic = Data.SafeGet<IDataDictionary>("MccMeasResultSet" + (int)CustomOfdmComponentCarrier.Cc0);
            _titleMenu = new DemodResultPanelTitleMenuViewModel(this, ViewLocator.CreateChild("Result"), ServiceContext);
            AddChild(_titleMenu);
            _selectedCc = _titleMenu.SelectedCc;
            _selectedCc.OnChange = cc =>
            {
                _resultDic = Data.SafeGet<IDataDictionary>("MccMeasResultSet" + (int)cc);
            };
            // Removed first so the new action replaces the one registered under the same name.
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

        #endregion
    }
}
