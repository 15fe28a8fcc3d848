using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SaveRecall
{
    /// <summary>
    /// A page of the save or recall panel: a file action that opens the file browser on the page's
    /// default directory, and the hooks that save or recall the chosen file. Subclasses say whether
    /// the page saves or recalls, what files it shows and what it does with the file.
    /// </summary>
    public abstract class SaveRecallBaseViewModel : DialogPageViewModelEx
    {
        protected readonly ISaveRecallService _saveRecallService;
        protected readonly ISaveRecallServiceWpf _saveRecallServiceWpf;
        private FileBrowserViewModel _fileBrowser;

        protected SaveRecallBaseViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            _saveRecallService = InstrumentServiceProvider.GetService<ISaveRecallService>();
            _saveRecallServiceWpf = _saveRecallService as ISaveRecallServiceWpf;
        }

        /// <summary>The file browser settings of the page, made again each time the file action runs.</summary>
        public FileBrowserConfiguration FileBrowserConfiguration { get; private set; }

        /// <summary>True for a page that saves, false for one that recalls.</summary>
        protected abstract bool IsSave { get; }

        protected virtual SaveRecallKind FileKind
        {
            get { return IsSave ? SaveRecallKind.Save : SaveRecallKind.Recall; }
        }

        protected virtual string DefaultExtension
        {
            get { return string.Empty; }
        }

        /// <summary>The start of the file name the browser proposes.</summary>
        protected virtual string DefaultPrefix
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Adds the file browser page and the file action that opens it.
        /// </summary>
        /// <param name="panelName">The name of the file browser page.</param>
        /// <param name="fileActionSettingName">The key of the file action value.</param>
        /// <param name="labelFunc">The label of the file action ("Save As", "Recall From").</param>
        public void InitializeSaveRecallPanel(string panelName, string fileActionSettingName, Func<string> labelFunc)
        {
            _fileBrowser = AddChild<FileBrowserViewModel>(panelName, false);
            CreateSaveRecallDefinition();
            AddValue(new LocalActionValue(fileActionSettingName)
            {
                LabelFunc = labelFunc,
                Action = OnFileAction,
            });
        }

        public virtual string GetNoFilesFoundMessage()
        {
            return string.Format(SoftpanelResources.NoFilesFoundFormat, GetFileTypeText());
        }

        /// <summary>Makes the file browser settings from the page's hooks.</summary>
        protected virtual void CreateSaveRecallDefinition()
        {
            var shortcuts = new FileBrowserShortcutCollection();
            shortcuts.Add(FileBrowserShortcut.CreateSystemShortcut(GetDefaultDirectory(InstrumentServiceProvider.GetService<IApplicationInfo>())));
            FileBrowserConfiguration = CreateDefaultSaveRecallInfo(shortcuts);
            UpdateWithLastInfo(FileBrowserConfiguration);
            if (_fileBrowser != null)
            {
                _fileBrowser.Configuration = FileBrowserConfiguration;
            }
        }

        protected virtual FileBrowserConfiguration CreateDefaultSaveRecallInfo(FileBrowserShortcutCollection fileBrowserShortcuts)
        {
            return new FileBrowserConfiguration
            {
                FileFilterExtension = DefaultExtension,
                FileFilterDescription = string.Format("{0} (*{1})", GetFileTypeText(), DefaultExtension),
                DefaultExtension = DefaultExtension,
                Prefix = DefaultPrefix,
                NoFileFoundMessage = GetNoFilesFoundMessage(),
                ScanningDrivesMessage = SoftpanelResources.ScanningForUsbDrives,
                SystemShortcutsTitle = SoftpanelResources.Select,
                SystemPaths = fileBrowserShortcuts,
                UserPaths = fileBrowserShortcuts,
                Mode = IsSave ? FileBrowserConfiguration.SaveRecallMode.Save : FileBrowserConfiguration.SaveRecallMode.Recall,
                CommitAction = CommitFile,
            };
        }

        /// <summary>Lets the page take the last used file settings into the browser settings.</summary>
        protected virtual void UpdateWithLastInfo(FileBrowserConfiguration fileBrowserConfiguration)
        {
        }

        /// <summary>The folder the file browser opens in: the application's data folder.</summary>
        protected virtual string GetDefaultDirectory(IApplicationInfo appInfo)
        {
            return SaveRecallHelper.GetDataDefaultDirectory(appInfo.ScpiName);
        }

        /// <summary>The name of the page's kind of file, used in the browser's messages.</summary>
        protected virtual string GetFileTypeText()
        {
            return Name.Value;
        }

        /// <summary>Runs when the file action is chosen: makes the browser settings again and shows the browser.</summary>
        protected virtual void OnFileAction()
        {
            CreateSaveRecallDefinition();
            _fileBrowser.Opening();
            SwitchPage(_fileBrowser);
        }

        protected virtual void SaveFile(string path)
        {
        }

        protected virtual void RecallFile(string path)
        {
        }

        private void CommitFile(string path)
        {
            if (IsSave)
            {
                SaveFile(path);
            }
            else
            {
                RecallFile(path);
            }
        }
    }
}
