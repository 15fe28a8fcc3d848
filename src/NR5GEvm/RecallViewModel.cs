/*
 * Provides the recall screen for carrier setup settings. NR5GEvmRecallViewModel adds a recall-only
 * file panel as a child; that panel lists .setx files and imports the chosen file through the
 * inherited save/recall service. Each constructor calls Initialize only when the object is exactly
 * its own type, so a subclass can finish its own construction and then call Initialize itself.
 */
using System;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Agilent.SA.SystemInternal;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Ccl4 = Keysight.Ccl.Api;
using FrameworkInterfaces = Agilent.SA.FrameworkInterfaces;
using MeasurementSerializerServiceType = Agilent.SA.Serialize.MeasurementSerializerService;

using SelectedValue = Keysight.XFramework.Presentation.Controls.RibbonSelector.SelectedValue;
using Xsa.Presentation.DDemod;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NR5GEvm
{
    [View( typeof( NR5GEvmRecallCarrierSetupView ) )]
    public class NR5GEvmRecallCarrierSetupViewModel : SaveRecallBaseViewModel
    {
        public NR5GEvmRecallCarrierSetupViewModel( IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                                                  ServiceContext serviceContext )
            : base( viewData, parent, viewLocator, serviceContext )
        {
            if( GetType() == typeof( NR5GEvmRecallCarrierSetupViewModel ) )
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // Builds the recall panel after the base setup, using the recall-from label from the
            // softpanel resources.
            InitializeSaveRecallPanel( "SaveFreqListSaveRecallPanel", "RecallFromFile", SoftpanelResources.Methods.RecallFrom );
        }

        /// <summary>
        /// Extensions accepted by the file filter; the first entry also serves as DefaultExtension.
        /// </summary>
        private static readonly string[] ValidExtentions = new[] { ".setx" };
        /// <summary>
        /// Returning false makes the panel report itself as a recall panel rather than a save
        /// panel.
        /// </summary>
        protected override bool IsSave
        {
            get { return false; }
        }

        protected override SaveRecallKind FileKind
        {
            get
            {
                return SaveRecallKind.EvmResultsCarrierSetup;
            }
        }

        protected override string DefaultExtension
        {
            get { return ValidExtentions[0]; }
        }

        /// <summary>
        /// A null configuration is ignored. Otherwise the service fills in the data info for
        /// carrier setup settings, and the filter is replaced so that only exact .setx extensions
        /// show. The match is case-sensitive, so .SETX is not listed.
        /// </summary>
        protected override void UpdateWithLastInfo( FileBrowserConfiguration fileBrowserConfiguration )
        {
            if( fileBrowserConfiguration == null )
            {
                return;
            }
            _saveRecallServiceWpf.GetDataInfo( fileBrowserConfiguration, DataContainerType.EvmMchipCarrierSetupSettings );
            fileBrowserConfiguration.FileFilter = ( ( System.IO.FileInfo fileinfo ) => { return ValidExtentions.Contains<string>( fileinfo.Extension ); } );
        }

        /// <summary>
        /// The panel closes before the import. Any exception is published to the message logger
        /// together with the path rather than rethrown, so a failed recall does not propagate to
        /// the caller.
        /// </summary>
        protected override void RecallFile( string path )
        {
            Close();
            try
            {
                _saveRecallServiceWpf.ImportDataFromFile( path, DataContainerType.EvmMchipCarrierSetupSettings, 0 );
            }
            catch( Exception e )
            {
                MessageLogger.Instance.PublishException( "Error recalling " + path, e, System.Diagnostics.EventLogEntryType.Error );
            }
        }

        protected override void SaveFile( string path )
        {
        }
    }
    public class NR5GEvmRecallViewModel : RecallViewModel
    {
        public NR5GEvmRecallViewModel( IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext )
            : base( model, parent, viewLocator, serviceContext, false, false )
        {
            if( GetType() == typeof( NR5GEvmRecallViewModel ) )
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // Adds the carrier setup recall panel, giving it this view model's model, a child
            // locator named Carrier Setup and the shared service context.
            AddChild( CreateRecallCarrierSetupViewModel( "Carrier Setup" ), true );
        }
        private IViewModel CreateRecallCarrierSetupViewModel( string name )
        {
            return new NR5GEvmRecallCarrierSetupViewModel( Model as IViewDataEx, this, ViewLocator.CreateChild( name ), ServiceContext );
        }
    }
}
