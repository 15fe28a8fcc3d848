using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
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
    /// <summary>Represents the Save FreqList dialog view model</summary>
    internal class NfigSaveFreqListViewModel : NfigSaveRecallBaseViewModel
    {
        /// <summary>Gets a value indicating whether this is a save dialog model.</summary>
        protected override bool IsSave { get { return true; } }

        /// <summary>Gets the type of the data.</summary>
        protected override DataContainerType DataType { get { return DataContainerType.NoiseFigFileUserFreqListData; } }

        /// <summary>Initializes a new instance of the <see cref="NfigSaveFreqListViewModel"/> class.</summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="viewLocator">The view locator.</param>
        /// <param name="serviceContext">The service context.</param>
        public NfigSaveFreqListViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Set from profile data if this is the highest level class
            if (this.GetType() == typeof(NfigSaveFreqListViewModel))
            {
                // The guard makes Initialize run once, from the most derived constructor only.
                this.Initialize();
            }
        }

        /// <summary>Initializes the view model for saving as FreqList file</summary>
        protected void Initialize()
        {
            // Base setup must come first, so the values added below are added after it.
            base.Initialize();

            // A single member fixes the selector to the frequency list with no other choice.
            var members = new List<object>() { NoiseFigureEnums.ImportExportDataType.NoiseFigureUserFreqList };

            // The parameter is built locally, as in the recall model, so save and recall offer the
            // same one value.
            var param = new EnumParameter<NoiseFigureEnums.ImportExportDataType>()
            {
                DefaultValue = NoiseFigureEnums.ImportExportDataType.NoiseFigureUserFreqList,
                Value = NoiseFigureEnums.ImportExportDataType.NoiseFigureUserFreqList
            };
            // The member is added so the held value is among those offered.
            param.Members.AddMember(NoiseFigureEnums.ImportExportDataType.NoiseFigureUserFreqList, true);

            // NOTE: IF THE 1ST REQUEST ARGUMENT IS CHANGED, UPDATE THE CORRESPONDING
            // CODE IN NfigRecallViewModel
            this.AddValue(Request.DataType, new EnumParamValue(param, members)
            {
                LabelFunc = SoftpanelResources.Methods.FreqList,
            });

            // This save model uses the Save As label where the recall model uses Recall From; the
            // panel name is the same.
            this.Name.GetFunction = SoftpanelResources.Methods.FreqList;
            this.InitializeSaveRecallPanel("SaveFreqListSaveRecallPanel",
                                          Request.SaveRecallActionKey,
                                          SoftpanelResources.Methods.SaveAs_Slider);
        }

        /// <summary>Gets the type of the file as a string used to name column headers.</summary>
        /// <returns>File type as string.</returns>
        protected override string GetFileTypeText()
        {
            // Header text matches the recall model, so a saved list reads back under the same
            // heading.
            return SoftpanelResources.FreqList;
        }
    }
}
