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
    /// <summary>Represents the NF Loss Comp dialog view model</summary>
    internal class NfigSaveLossCompViewModel : NfigSaveRecallBaseViewModel
    {
        /// <summary>Gets a value indicating whether this is a save dialog model.</summary>
        protected override bool IsSave { get { return true; } }

        /// <summary>Gets the type of the data.</summary>
        protected override DataContainerType DataType { get { return DataContainerType.NoiseFigLossCompData; } }

        /// <summary>Initializes a new instance of the <see cref="NfigSaveLossCompViewModel"/> class.</summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="viewLocator">The view locator.</param>
        /// <param name="serviceContext">The service context.</param>
        public NfigSaveLossCompViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Set from profile data if this is the highest level class
            if (this.GetType() == typeof(NfigSaveLossCompViewModel))
            {
                // The guard makes Initialize run once, from the most derived constructor only.
                this.Initialize();
            }
        }

        /// <summary>Initializes the view model for a Loss Comp save view</summary>
        protected void Initialize()
        {
            // Base setup must come first, so the values added below are added after it.
            base.Initialize();

            // Both the measurement loss and calibration loss tables are offered; the current
            // choice comes from ExportLossDataTypeKey.
            var members = new List<object>() { NoiseFigureEnums.ImportExportDataType.NoiseFigureMeasureLoss, NoiseFigureEnums.ImportExportDataType.NoiseFigureCalLoss };

            // NOTE: IF THE 1ST REQUEST ARGUMENT IS CHANGED, UPDATE THE CORRESPONDING
            // CODE IN NfigRecallViewModel
            this.AddValue(Request.DataType, new EnumParamValue(this.Data.SafeGet<IEnumParameter>(Request.ExportLossDataTypeKey), members)
            {
                LabelFunc = SoftpanelResources.Methods.LossComp,
            });

            // The name and Save As panel label come from the loss-comp resources.
            this.Name.GetFunction = SoftpanelResources.Methods.LossComp;
            this.InitializeSaveRecallPanel("SaveLossTableSaveRecallPanel",
                                           Request.SaveRecallActionKey,
                                           SoftpanelResources.Methods.SaveAs_Slider);
        }

        /// <summary>Gets the type of the file as a string used to name column headers.</summary>
        /// <returns>File type as string.</returns>
        protected override string GetFileTypeText()
        {
            // This text names the column headers of the saved loss table.
            return SoftpanelResources.LossComp;
        }
    }
}
