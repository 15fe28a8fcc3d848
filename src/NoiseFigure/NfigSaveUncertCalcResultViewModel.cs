/*
 * Configures a save-only dialog that exports noise-figure uncertainty calculation results. The
 * constructor calls Initialize only when the object is exactly this class. Initialize runs the
 * base setup, registers a data-type choice with one fixed member, sets the dialog name and builds
 * the save panel. Export, default directory and last-file lookup are inherited from the base
 * class, which keys each of them on DataType.
 */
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
    //This class is used to save uncertainty traces if customers choose in uncertainty settings.
    internal class NfigSaveUncertCalcResultViewModel : NfigSaveRecallBaseViewModel
    {
        /// <summary>Gets a value indicating whether this is a save dialog model.</summary>
        protected override bool IsSave { get { return true; } }
        /// <summary>
        /// The base class passes this value to the export, default-directory and last-file calls,
        /// so it decides which data is written.
        /// </summary>
        protected override DataContainerType DataType { get { return DataContainerType.NoiseFigUncertCalcResult; } }

        public NfigSaveUncertCalcResultViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Set from profile data if this is the highest level class
            if (this.GetType() == typeof(NfigSaveUncertCalcResultViewModel))
            {
                // Because of the exact-type check, a derived class's constructor does not trigger
                // this class's Initialize.
                this.Initialize();
            }
        }
        protected void Initialize()
        {
            base.Initialize();

            var members = new List<object>() { NoiseFigureEnums.ImportExportDataType.NfigUncertCalcResult };

            // Default and current value are the same single member, so the user has nothing else
            // to pick.
            var param = new EnumParameter<NoiseFigureEnums.ImportExportDataType>()
            {
                DefaultValue = NoiseFigureEnums.ImportExportDataType.NfigUncertCalcResult,
                Value = NoiseFigureEnums.ImportExportDataType.NfigUncertCalcResult
            };
            param.Members.AddMember(NoiseFigureEnums.ImportExportDataType.NfigUncertCalcResult, true);

            // The sibling dialogs pass a plain member list. This one passes a map from the single
            // member to its label provider, so that option shows the uncertainty-results text.
            var hashTable = new Dictionary<object, LabelProvider>()
            {
                {
                    NoiseFigureEnums.ImportExportDataType.NfigUncertCalcResult,
                    new LabelProvider(SoftpanelResources.Methods.UncertResults)
                }
            };

            this.AddValue(Request.DataType, new EnumParamValue(param, hashTable)
            {
                LabelFunc = SoftpanelResources.Methods.UncertResults,
            });

            this.Name.GetFunction = SoftpanelResources.Methods.UncertResults;
            // The panel is built last, after the name and data-type value are set, and is labelled
            // with the Save As text.
            this.InitializeSaveRecallPanel("SaveUncertTracesSaveRecallPanel",
                                          Request.SaveRecallActionKey,
                                          SoftpanelResources.Methods.SaveAs_Slider);
        }


        protected override string GetFileTypeText()
        {
            return SoftpanelResources.UncertResults;
        }
    }
}
