/*
 * Builds the Display hardkey panel's tree of child view models: it moves any settings panels
 * supplied in the ValuesInfo under this panel, then always adds an annotation panel and, unless
 * one was supplied, a view panel. AddDefaultKeyMap is a static helper that fills the ValuesInfo
 * key map. The annotation panel returns without adding anything when that map is empty, so the map
 * must be filled before the constructor runs.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Windows;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    public class DisplayHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        public DisplayHardkeyPanelViewModel(IViewDataEx viewData, 
                                            ValuesInfo info, 
                                            IViewModel parent, 
                                            Locator viewLocator, 
                                            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type, so a subclass must call
            // Initialize(info) itself.
            if (GetType() == typeof(DisplayHardkeyPanelViewModel))
            {
                Initialize(info);
            }
        }

        /// <summary>
        /// Supplied entries that are SettingsPanelViewModelEx are re-parented under this panel with
        /// a child locator built from their own leaf token name; entries of any other type are
        /// skipped.
        /// </summary>
        protected virtual void AddChildVMs(ValuesInfo info)
        {
            if (info.ViewModels != null)
            {
                foreach (var child in info.ViewModels)
                {
                    SettingsPanelViewModelEx spVM = child.Value as SettingsPanelViewModelEx;

                    if (spVM != null)
                    {
                        spVM.ReParent(this, ViewLocator.CreateChild(spVM.ViewLocator.LeafTokenName, LocatorTokenFlags.NoFlags));
                        AddChild(spVM);
                    }
                }
            }

            // Annotation Panel
            AddChild(new DisplayItemsViewModel(ViewData, info, this, ViewLocator.CreateChild("Annotation"), ServiceContext));

            // View Panel
            if (!info.ViewModels.ContainsKey("DisplayViewPanelVM"))
            {
                AddChild(new DisplayViewPanelViewModel(ViewData, this, ViewLocator.CreateChild("View"), ServiceContext));
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize();

            AddChildVMs(info);

            Name.GetFunction = SoftpanelResources.Methods.Display;
        }

        /// <summary>
        /// Each key maps to itself. AddDefaultKeyMap(info) adds four keys. AddDefaultKeyMap(info,
        /// true) adds five and marks TraceAnnotState read-only. AddDefaultKeyMap(info, true, false)
        /// adds the same five with no read-only entry.
        /// </summary>
        public static void AddDefaultKeyMap(ValuesInfo info, bool isVisibleTraceAnnot = false, bool isReadonlyTraceAnnot = true)
        {
            info.KeyMap.Add("GraticuleState", "GraticuleState");
            info.KeyMap.Add("ScreenAnnotState", "ScreenAnnotState");
            info.KeyMap.Add("ActiveFunctionVisible", "ActiveFunctionVisible");
            info.KeyMap.Add("MeasBarVisible", "MeasBarVisible");

            if (isVisibleTraceAnnot)
            {
                info.KeyMap.Add("TraceAnnotState", "TraceAnnotState");

                if (isReadonlyTraceAnnot)
                {
                    info.ReadOnlyState.Add("TraceAnnotState", true);
                }
            }
        }

    }
}
