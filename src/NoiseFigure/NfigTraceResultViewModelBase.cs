/*
 * Serves as the base view model for noise-figure trace results, keyed by the result type fixed at
 * construction. Initialize runs base initialization, then the virtual hooks InitDataObjects,
 * InitUnits and AddTraceName in that order; AddTraceName registers the "TraceName" value that the
 * TraceName property later reads from Values. The result type picks the reference-level and scale
 * units and the localized trace name. DrawTrace replaces NaN and negative-infinity samples with
 * double.MaxValue before handing the arrays to the display trace.
 */
using Keysight.XFramework.Presentation;

using Agilent.SA.Dsp;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Types;
using Agilent.SA.Application.ResourceCatalog;

using Xsa.Presentation.Graph;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    public abstract class NfigTraceResultViewModelBase: GeneralTraceResultViewModel
    {
        public LocalStringValue TraceName
        {
            // The value exists only after AddTraceName has run during Initialize.
            get { return (LocalStringValue)Values["TraceName"]; }
        }

        public NFTraceDataType ResultType { get; protected set; }

        protected NfigTraceResultViewModelBase(IViewDataEx viewData, ValuesInfo info,
            IViewModel parent, Locator locator, ServiceContext serviceContext, NFTraceDataType resultType)
            : base(viewData, info, parent, locator, serviceContext)
        {
            ResultType = resultType;
            // The class is abstract, so the runtime type is always a subclass and this test is
            // never true; a subclass has to call Initialize itself.
            if(GetType() == typeof(NfigTraceResultViewModelBase))
                Initialize(info);
        }

        protected void Initialize(ValuesInfo valuesInfo)
        {
            base.Initialize(valuesInfo);
            InitDataObjects();
            InitUnits();
            AddTraceName();
        }

        /// <summary>
        /// Noise factor is a plain ratio and gets no units, effective temperature gets temperature
        /// units, and every other type, such as noise figure, gain, Y-factor and hot/cold power,
        /// falls to dB.
        /// </summary>
        protected virtual void InitUnits()
        {
            switch (ResultType)
            {
                case NFTraceDataType.NoiseFactor:
                    ReferenceLevel.Units = Units.NoUnits;
                    ScalePerDivision.Units = Units.NoUnits;
                    break;
                case NFTraceDataType.TEff:
                    ReferenceLevel.Units = UnitTerminations.TemperatureUnits;
                    ScalePerDivision.Units = UnitTerminations.TemperatureUnits;
                    break;
                default:
                    ReferenceLevel.Units = UnitTerminations.DbUnits;
                    ScalePerDivision.Units = UnitTerminations.DbUnits;
                    break;
            }
        }       

        /// <summary>
        /// Empty hook, called before InitUnits and AddTraceName.
        /// </summary>
        protected virtual void InitDataObjects()
        {
        }

        protected virtual void AddTraceName()
        {
            LocalStringValue noiseFigureTrace1Label = new LocalStringValue("TraceName");
            noiseFigureTrace1Label.Value = GetTraceName(ResultType);
            AddValue(noiseFigureTrace1Label);
        }

        /// <summary>
        /// Delegates to the noise-figure amplitude helper rather than the base implementation.
        /// </summary>
        protected override YRefPosition GetYRefPosition(IEnumParameter yRefPositionParameter)
        {
            return NfigAmplitudeUtil.GetYRefPosition(yRefPositionParameter);
        }

        /// <summary>
        /// Rewrites the caller's yValues array in place: [1.2, NaN, -Infinity] becomes [1.2,
        /// MaxValue, MaxValue]; positive infinity is left as is.
        /// </summary>
        protected virtual void DrawTrace(DisplayTrace trace, double[] xValues, double[] yValues, int validNums)
        {
            for (int i = 0; i < yValues.Length; i++)
            {
                if (double.IsNaN(yValues[i]) || double.IsNegativeInfinity(yValues[i]))
                {
                    yValues[i] = double.MaxValue;
                }
            }
            // When the two arrays differ in length the trace is not updated at all, with no error.
            if (xValues.Length == yValues.Length)
                trace.Update(xValues, yValues, validNums, xValues.Length, 0.0);
        }

        protected string GetTraceName(NFTraceDataType resultType)
        {
            // The default branch covers every other value, so this initial literal is always
            // overwritten.
            string strTraceName = "Noise Figure";
            switch (resultType)
            {
                case NFTraceDataType.NoiseFigure:
                    strTraceName = EnumDisplayNames.NFTraceNoiseFigure;
                    break;
                case NFTraceDataType.Gain:
                    strTraceName = EnumDisplayNames.NFTraceGain;
                    break;
                case NFTraceDataType.NoiseFactor:
                    strTraceName = EnumDisplayNames.NFTraceNoiseFactor;
                    break;
                case NFTraceDataType.YFactor:
                    strTraceName = EnumDisplayNames.NFTraceYFactor;
                    break;
                case NFTraceDataType.PCold:
                    strTraceName = EnumDisplayNames.NFTracePCold;
                    break;
                case NFTraceDataType.PHot:
                    strTraceName = EnumDisplayNames.NFTracePHot;
                    break;
                case NFTraceDataType.TEff:
                    strTraceName = EnumDisplayNames.NFTraceTEffective;
                    break;
                default:
                    strTraceName = EnumDisplayNames.NFTraceNoiseFigure;
                    break;
            }
            return strTraceName;
        }
    }
}
