/*
 * Supplies the count values for a CCDF measurement bar. The constructor adds two values: a
 * read-only annotation built on demand from the current and target count parameters, and the
 * target-count value from `CcdfMeasSetupParameterUtils`. The annotation's key `"CountsAnnotation"`
 * is what `CcdfMeasBarBlockFViewModel` looks up.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Ccdf;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework;

namespace Xsa.Presentation.Ccdf
{
    class CcdfMeasBarCountViewData : ViewData
    {
        #region Constructors

        public CcdfMeasBarCountViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            AddCount();
        }

        #endregion

        #region Private Methods

        private void AddCount()
        {
            var countParameter = Data.SafeGet<IIntParameter>(NameStrings.TargetCounts);
            // `GetFunction` holds the method itself rather than a string, so the text is computed
            // from the parameters each time that function is called.
            var countAnnotation = new ResultValueEx("CountsAnnotation") { LabelFunc = SoftpanelResources.Methods.Counts, GetFunction = GetCountAnnotation };
            AddValue(countAnnotation);
            AddValue(CcdfMeasSetupParameterUtils.GetCountsValue(Data, ValuesInfo));
        }

        private string GetCountAnnotation()
        {
            var currentCountParameter = Data.SafeGet<IIntParameter>(NameStrings.CurrentCounts);
            var countParameter = Data.SafeGet<IIntParameter>(NameStrings.TargetCounts);
            // Joins the two formatted values with a slash. For example, a current count shown as
            // 500 and a target shown as 10000 give `"500/10000"`.
            return currentCountParameter.FormattedValue + "/" + countParameter.FormattedValue;
        }
        #endregion
    }
}
