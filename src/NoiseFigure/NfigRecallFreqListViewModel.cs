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
    /// <summary>Represents the recall NFxx Freq List dialog view model</summary>
    internal class NfigRecallFreqListViewModel : NfigSaveRecallBaseViewModel
    {
        /// <summary>Gets a value indicating whether this is a save dialog model.</summary>
        protected override bool IsSave { get { return false; } }

        /// <summary>Gets the type of the data.</summary>
        protected override DataContainerType DataType { get { return DataContainerType.NoiseFigFileUserFreqListData; } }

        /// <summary>Initializes a new instance of the <see cref="NfigRecallFreqListViewModel"/> class.</summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="viewLocator">The view locator.</param>
        /// <param name="serviceContext">The service context.</param>
        public NfigRecallFreqListViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Set from profile data if this is the highest level class
            if (this.GetType() == typeof(NfigRecallFreqListViewModel))
            {
                // Only the most derived class calls Initialize from its constructor, so a subclass
                // runs the chain once from its own constructor instead of twice.
                this.Initialize();
            }
        }

        /// <summary>Initializes the view model for creating a recall FreqList dialog</summary>
        protected void Initialize()
        {
            // Base setup must run first, because the data-type value and save/recall panel below
            // are added on top of what the base registers.
            base.Initialize();

            // The list holds a single member, so the data-type selector can show only the
            // frequency list.
            var members = new List<object>() { NoiseFigureEnums.ImportExportDataType.NoiseFigureUserFreqList };

            // A local parameter is built here instead of reading one from Data, so the choice is
            // fixed to the frequency list and starts on it.
            var param = new EnumParameter<NoiseFigureEnums.ImportExportDataType>()
            {
                DefaultValue = NoiseFigureEnums.ImportExportDataType.NoiseFigureUserFreqList,
                Value = NoiseFigureEnums.ImportExportDataType.NoiseFigureUserFreqList
            };
            // The member is added to the parameter as well as to the list above, so the value it
            // holds is one it offers.
            param.Members.AddMember(NoiseFigureEnums.ImportExportDataType.NoiseFigureUserFreqList, true);

            // NOTE: IF THE 1ST REQUEST ARGUMENT IS CHANGED, UPDATE THE CORRESPONDING
            // CODE IN NfigRecallViewModel
            this.AddValue(Request.DataType, new EnumParamValue(param, members)
            {
                LabelFunc = SoftpanelResources.Methods.FreqList,
            });

            // The dialog name and the Recall From panel label are what set this recall model apart
            // from the save model that shares its data type.
            this.Name.GetFunction = SoftpanelResources.Methods.FreqList;
            this.InitializeSaveRecallPanel("SaveFreqListSaveRecallPanel",
                                           Request.SaveRecallActionKey,
                                           SoftpanelResources.Methods.RecallFrom);
        }

        /// <summary>Gets the type of the file as a string used to name column headers.</summary>
        /// <returns>File type as string.</returns>
        protected override string GetFileTypeText()
        {
            // This text names the column headers and is shared with the save model, so both read
            // the same heading.
            return SoftpanelResources.FreqList;
        }
    }
}
