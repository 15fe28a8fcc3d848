/*
 * An empty view type with only a parameterless constructor; MccDemodResultPanelTitleMenuViewModel
 * names it in its View attribute.
 */
using Keysight.XFramework.Controls;
using System.Windows;

namespace Xsa.Presentation.Common
{
    using Keysight.XFramework.Common;

    using Keysight.XFramework.Presentation;

    using Xsa.Presentation.Common;
    using Agilent.SA.Application.ResourceCatalog;

    public class MccDemodResultPanelTitleMenuView : Keysight.XFramework.Controls.View
    {
        #region Constructors
        public MccDemodResultPanelTitleMenuView()
        {
        }
        #endregion
    }
}
