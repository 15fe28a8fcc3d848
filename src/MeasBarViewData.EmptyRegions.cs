using Agilent.SA.Application;
using Agilent.SA.Measurements.WlanEvm;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using ResType = Agilent.SA.Application.ResourceCatalog.SCPI.Subsys.VSA.Signal.Input5G.FastFrame;
using Keysight.SA.Data;

using Keysight.XFramework;
namespace Xsa.Presentation
{
    public partial class MeasBarViewData : ViewData
    {
        #region Constructors

        #endregion

        #region Public Methods

        #endregion

        #region Public Properties
        #endregion

        #region Protected Methods
        #endregion

    }
}
