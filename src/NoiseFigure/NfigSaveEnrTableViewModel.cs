using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GpsaEngine;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.Dsp;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.InternalSource;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Serialize;
using Agilent.SA.SystemInternal;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Xsa.Presentation.Measurements;
using Xsa.Presentation.SaveRecall;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    /// <summary>Represents the NF ENR Table dialog view model</summary>
    internal class NfigSaveEnrTableViewModel : NfigSaveRecallBaseViewModel
    {
        /// <summary>Gets a value indicating whether this is a save dialog model.</summary>
        protected override bool IsSave { get { return true; } }

        /// <summary>Gets the type of the data.</summary>
        protected override DataContainerType DataType { get { return DataContainerType.NoiseFigExETableData; } }

        /// <summary>Initializes a new instance of the <see cref="NfigSaveEnrTableViewModel"/> class.</summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="viewLocator">The view locator.</param>
        /// <param name="serviceContext">The service context.</param>
        public NfigSaveEnrTableViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Set from profile data if this is the highest level class
            if (this.GetType() == typeof(NfigSaveEnrTableViewModel))
            {
                // The guard makes Initialize run once, from the most derived constructor only.
                this.Initialize();
            }
        }

        /// <summary>Initializes the view model for saving an ENR Table</summary>
        protected void Initialize()
        {
            // Base setup must come first, so the data-type value and panel below are added after
            // it.
            base.Initialize();

            // Two ENR variants are offered, the plain table and the one with corrections.
            var members = new List<object>() { NoiseFigureEnums.ImportExportDataType.NoiseFigureExternENRData, NoiseFigureEnums.ImportExportDataType.NoiseFigureExternENRDataCorrections };

            // NOTE: IF THE 1ST REQUEST ARGUMENT IS CHANGED, UPDATE THE CORRESPONDING
            // CODE IN NfigRecallViewModel
            this.AddValue(Request.DataType, new EnumParamValue(this.Data.SafeGet<IEnumParameter>(Request.ExportENRDataTypeKey), members)
            {
                LabelFunc = SoftpanelResources.Methods.EnrTable,
            });

            // The name and Save As label set this model apart from the other save children.
            this.Name.GetFunction = SoftpanelResources.Methods.EnrTable;
            this.InitializeSaveRecallPanel("SaveEnrTableSaveRecallPanel",
                                           Request.SaveRecallActionKey,
                                           SoftpanelResources.Methods.SaveAs_Slider);
        }

        /// <summary>Gets the type of the file as a string used to name column headers.</summary>
        /// <returns>File type as string.</returns>
        protected override string GetFileTypeText()
        {
            // Column headers use the ENR resource text instead of the dialog name.
            return SoftpanelResources.ENR;
        }
    }
}
