using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Xsa.Presentation.SaveRecall;
using Keysight.SA.Data;
using Agilent.SA.Serialize;
using Keysight.SA.Hooks;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.NoiseFigure
{
    /// <summary>
    /// This is the recall menu for the noise-figure measurement. Beyond the base recall items, it
    /// adds ENR table, loss compensation and frequency list children.
    /// </summary>
    class NfigRecallViewModel : RecallViewModel
    {
        /// <summary>
        /// Returning true makes the base class include a limits recall entry, which is built by
        /// CreateLimitViewModel.
        /// </summary>
        protected override bool HasLimits { get { return true; } }

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="NfigRecallViewModel"/> class.
        /// </summary>
        /// <param name="model">The data class that the ViewModel represents.</param>
        /// <param name="parent">The implementation of IViewModel which represents the ViewModel parent.</param>
        /// <param name="viewLocator">The locator that identifies this view.</param>
        /// <param name="serviceContext">The service context in which this instance exists.</param>
        public NfigRecallViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(NfigRecallViewModel))
            {
                Initialize();
            }
        }
        #endregion

        /// <summary>
        /// Virtual function to do the object initialization and the creation of model instances on behalf of this instance.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            // The children are added in this order, which is the order they are listed in the
            // menu.
            AddChild(CreateEnrTableViewModel("EnrTable"));
            AddChild(CreateLossCompViewModel("LossComp"));
            AddChild(CreateFreqListViewModel("FreqList"));
        }


        protected override SaveRecallBaseViewModel CreateLimitViewModel(string childName)
        {
            return new NfigRecallLimitViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName), ServiceContext, 6);
        }

        IViewModel CreateEnrTableViewModel(string childName)
        {
            return new NfigRecallEnrTableViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        IViewModel CreateLossCompViewModel(string childName)
        {
            return new NfigRecallLossCompViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        IViewModel CreateFreqListViewModel(string childName)
        {
            return new NfigRecallFreqListViewModel(Model as IViewDataEx, this, ViewLocator.CreateChild(childName), ServiceContext);
        }
    }


    /// <summary>
    /// Recalls an ENR table. It is load only, because IsSave is false.
    /// </summary>
    class NfigRecallEnrTableViewModel : NfigSaveRecallBaseViewModel
    {
        protected override bool IsSave { get { return false; } }
        protected override DataContainerType DataType { get { return DataContainerType.ENRTable; } }

        #region Constructors
        public NfigRecallEnrTableViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(NfigRecallEnrTableViewModel))
            {
                Initialize();
            }
        }
        #endregion

        /// <summary>
        /// Virtual function to do the object initialization and the creation of model instances on behalf of this instance.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            // The data type choice is limited to noise factor in dB and ENR, even if the parameter
            // defines more values.
            List<object> accessable = new List<object>();
            accessable.Add(NoiseFigureEnums.ImportExportDataType.NFactorDB);
            accessable.Add(NoiseFigureEnums.ImportExportDataType.ENR);
            AddValue("DataType",new EnumParamValue(Data.SafeGet<IEnumParameter>(NameStrings.ImportENRDataType), accessable) { LabelFunc = SoftpanelResources.Methods.EnrTable });
            Name.GetFunction = SoftpanelResources.Methods.EnrTable;           
            InitializeSaveRecallPanel("SaveEnrTableSaveRecallPanel", ActionStr.SaveRecallAction, SoftpanelResources.Methods.RecallFrom);
        }

        /// <summary>
        /// Implementations should set the file search path, extension filter, etc. as defined by the overriding class..
        /// </summary>
        /// <param name="fileBrowserConfiguration">File browser configuration to be updated.</param>
        protected override void UpdateWithLastInfo(FileBrowserConfiguration fileBrowserConfiguration)
        {
            base.UpdateWithLastInfo(fileBrowserConfiguration);

            if (fileBrowserConfiguration != null)
            {
                // The filter is set after the base call so that it replaces any filter the base
                // configured.
                fileBrowserConfiguration.FileFilter = EnrFileFilter;
            }
        }

        /// <summary>
        /// File filter for ENR files.
        /// </summary>
        /// <param name="fileInfo">To run the filter against</param>
        /// <returns>If this file fits the filter</returns>
        bool EnrFileFilter(FileInfo fileInfo)
        {
            // The extension compare is case-insensitive and culture-invariant, so "DATA.ENR" and
            // "x.Csv" both match. Files with other extensions are hidden.
            return ((fileInfo.Extension.ToLower(System.Globalization.CultureInfo.InvariantCulture) == ".csv") ||
                (fileInfo.Extension.ToLower(System.Globalization.CultureInfo.InvariantCulture) == ".enr"));
        }

        protected override string GetFileTypeText()
        {
            return SoftpanelResources.ENR;
        }

    }

    /// <summary>
    /// Recalls a loss compensation table. It is load only and has no custom file filter, so it uses
    /// whatever the base class sets.
    /// </summary>
    class NfigRecallLossCompViewModel : NfigSaveRecallBaseViewModel
    {
        protected override bool IsSave { get { return false; } }
        protected override DataContainerType DataType { get { return DataContainerType.LossComp; } }

        #region Constructors
        public NfigRecallLossCompViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(NfigRecallLossCompViewModel))
            {
                Initialize();
            }
        }
        #endregion

        /// <summary>
        /// Virtual function to do the object initialization and the creation of model instances on behalf of this instance.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            List<object> accessable = new List<object>();
            // The data type choice is limited to a loss table or a trace.
            accessable.Add(NoiseFigureEnums.ImportExportDataType.LossTable);
            accessable.Add(NoiseFigureEnums.ImportExportDataType.Trace);            
            AddValue("DataType", new EnumParamValue(Data.SafeGet<IEnumParameter>(NameStrings.ImportLossDataType), accessable) { LabelFunc = SoftpanelResources.Methods.LossComp });
            Name.GetFunction = SoftpanelResources.Methods.LossComp;
            InitializeSaveRecallPanel("SaveLossTableSaveRecallPanel", ActionStr.SaveRecallAction, SoftpanelResources.Methods.RecallFrom);
        }


        protected override string GetFileTypeText()
        {
            return SoftpanelResources.LossComp;
        }
 
    }
}
