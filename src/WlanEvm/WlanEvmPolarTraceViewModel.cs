using Agilent.SA.Instrument.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.WlanEvm;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    [View(typeof(WlanIqPolarTraceView))]
    internal class WlanEvmPolarTraceViewModel : IqPolarTraceViewModel
    {
        /// <summary>
        /// Read only by the dependency in AddDependency; UpdateIqRefTrace fetches the same
        /// parameter again on each update.
        /// </summary>
        private IEnumParameter _radioStd;
        /// <summary>
        /// When true, UpdateIqRefTrace passes every reference array through RotateIqRefArray before
        /// splitting it into points.
        /// </summary>
        private BooleanParameter _rotationState;
        /// <summary>
        /// Rotation angle in degrees, read on each rotation, so a changed value applies at the next
        /// update.
        /// </summary>
        private DoubleParameter _rotationValue;
        private WlanEVMMarkerDataHandler _markerDataHandler;

        /// <summary>
        /// Replaced as a whole on each UpdateIqRefTrace call and announced through property-change
        /// notification; it holds separate X and Y arrays of reference points.
        /// </summary>
        public Xsa.Presentation.Graphs.RenderCallbacks.ReferencePointsInfo ReferencePointCirclePositions { get; private set; }

        /// <summary>
        /// Maps the generic key slots of the polar base class to WLAN parameter names;
        /// ParameterKeys hands this map to the base class and to UpdateResults.
        /// </summary>
        private readonly KeyNames _keys = new KeyNames
        {
            IqChips = NameStrings.ViewIQPoints,
            VecConstln = NameStrings.VecConstln,
            ChipOffset = NameStrings.ViewIQPointsOffset,
            IPolarVector = NameStrings.IPolarV,
            QPolarVector = NameStrings.QPolarV,
            IFullPolarVector = NameStrings.IFullPolarV,
            QFullPolarVector = NameStrings.QFullPolarV,
            FullVector = NameStrings.ViewFullVector,
        };

        public WlanEvmPolarTraceViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, WlanEVMMarkerDataHandler markerDataHandler)
            : base(viewData, parent, locator, serviceContext)
        {
            // Must be assigned before Initialize, because Initialize passes it to the marker
            // adapter.
            _markerDataHandler = markerDataHandler;
            Initialize();
        }

        protected override KeyNames ParameterKeys { get { return _keys; } }

        /// <summary>
        /// The order matters: InitializeTraces replaces the "Graticule" value and fetches
        /// _radioStd, and only then can AddDependency wire a rule that writes to that value.
        /// </summary>
        protected void Initialize()
        {
            MarkerAdapter = new WlanEvmPolarMarkerAdapter(ViewData, _markerDataHandler);
            Initialize(new ValuesInfo());

            InitializeWindowTitle();
            InitializeTraces();

            // Looked up by a literal key, unlike the neighbouring parameters, which use
            // NameStrings constants.
            _radioStd = Data.SafeGet<IEnumParameter>("WLANRadioStd");
            _rotationState = Data.SafeGet<BooleanParameter>(NameStrings.ViewIQRotationState);
            _rotationValue = Data.SafeGet<DoubleParameter>(NameStrings.ViewIQRotation);

            AddDependency();
        }

        private void AddDependency()
        {
            // Whenever the radio standard changes, Graticule becomes true only for o11p and false
            // for every other standard; this writes to the replacement value added in
            // InitializeTraces.
            AddValue(new DependencyValue(Data, "RadioStdDependency", true, _radioStd)
            {
                ChangedAction = () => Values["Graticule"].Value = ((WLANRadioStandard)_radioStd.Value == WLANRadioStandard.o11p) ? true : false
            });
        }

        protected void InitializeTraces()
        {
            // Trace 0 holds the measured points and is visible from the start; only it gets an
            // explicit ZIndex.
            Traces.Add(new ConstellationTrace(0)
            {
                IsVisible = true,
                ZIndex = 1
            });

            // Trace 1 holds the full vectors and stays hidden until UpdateResults sees the
            // FullVector flag set.
            Traces.Add(new ConstellationTrace(1)
            {
                IsVisible = false
            });

            // Don't want these traces to respond to the graticule setting.
            Values.Remove("Graticule");
            // The replacement Graticule value starts at false, so the graticule stays off until
            // the radio standard dependency sets it.
            AddValue(new BooleanParamValue(new BooleanParameter
            {
                Value = false
            }, "Graticule", BoolLabelType.Visibility));
        }

        protected override void UpdateResults()
        {
            // One sample per symbol, blue colour and size 1 are fixed here and applied alike to
            // both traces.
            short nSamp = 1;
            bool onlySymbols = false;
            SymbolDrawType symbolType = SymbolDrawType.Crosshair1;
            Color symbolColor = Colors.Blue;
            int pixelHeight = 1;

            var vecConstln = (VecConstlnEnum)Data.SafeGet<IParameter>(ParameterKeys.VecConstln).Value;
            // Constellation draws single pixels, Symbol_Points keeps the crosshair but draws
            // symbols only, and any other mode draws crosshairs with connecting data.
            switch (vecConstln)
            {
                case VecConstlnEnum.Constellation:
                    symbolType = SymbolDrawType.Pixel;
                    break;

                case VecConstlnEnum.Symbol_Points:
                    onlySymbols = true;
                    break;
            }

            SpannedArray<float> iData = null;
            SpannedArray<float> qData = null;

            // Copy fills the local arrays through ref, so they are non-null only after these two
            // calls.
            ListValueUtil.Copy(Data.SafeGet<SAListParameter<float>>(ParameterKeys.IPolarVector).Value, ref iData);
            ListValueUtil.Copy(Data.SafeGet<SAListParameter<float>>(ParameterKeys.QPolarVector).Value, ref qData);
           
            if (iData.Length == qData.Length && iData.Length > 0)
            {
                // ChipData = constellation (or PA profile)
                var chipTrace = (ConstellationTrace)Traces[0];
                chipTrace.Update(iData, qData, iData.Length);
                // X positions start at the chip offset parameter and step by one per point.
                chipTrace.XStart = Data.SafeGet<IIntParameter>(ParameterKeys.ChipOffset).Value;
                chipTrace.XDelta = 1.0;
                chipTrace.IsOnlySymbols = onlySymbols;
                chipTrace.SymbolType = symbolType;
                chipTrace.SymbolColor = symbolColor;
                chipTrace.ShapeSize = pixelHeight;
                chipTrace.PointsPerSymbol = nSamp;
                chipTrace.XPointsPerSymbol = nSamp;
            }

            var fullTrace = (ConstellationTrace)Traces[1];
            // The flag only controls visibility; the trace data is refreshed only when the flag is
            // on and both full vectors are non-empty and equal in length.
            if (Data.SafeGet<IBooleanParameter>(ParameterKeys.FullVector).Value)
            {
                fullTrace.IsVisible = true;

                SpannedArray<float> iFullData = null;
                SpannedArray<float> qFullData = null;

                ListValueUtil.Copy(Data.SafeGet<SAListParameter<float>>(ParameterKeys.IFullPolarVector).Value, ref iFullData);
                ListValueUtil.Copy(Data.SafeGet<SAListParameter<float>>(ParameterKeys.QFullPolarVector).Value, ref qFullData);

                if (iFullData.Length == qFullData.Length && iFullData.Length > 0)
                {
                    fullTrace.Update(iFullData, qFullData, iFullData.Length);
                    // Unlike trace 0, the full-vector trace always starts its X positions at 0.
                    fullTrace.XStart = 0;
                    fullTrace.XDelta = 1.0;
                    fullTrace.IsOnlySymbols = onlySymbols;
                    fullTrace.SymbolType = symbolType;
                    fullTrace.SymbolColor = symbolColor;
                    fullTrace.ShapeSize = pixelHeight;
                    fullTrace.PointsPerSymbol = nSamp;
                    fullTrace.XPointsPerSymbol = nSamp;
                }
            }
            else
            {
                fullTrace.IsVisible = false;
            }

            // Reference points are rebuilt on every update, so changes to modulation format,
            // standard or rotation appear together with new data.
            UpdateIqRefTrace();

            // A single notification covers changes to both traces.
            NotifyOfPropertyChange(() => Traces);
        }

        private void UpdateIqRefTrace() 
        {
            // IqRef and refPosition start null and empty; a standard that sets neither, such as
            // o11p, leaves an empty point set.
            var radioStd = Data.SafeGet<IEnumParameter>("WLANRadioStd");
            float[] IqRef = null;
            float[] refPosition = new float[0];
            double[] point_X= new double[0];
            double[] point_Y= new double[0]; 
            
            switch ((WLANRadioStandard)radioStd.Value)
            {
                // OFDM standards use ideal points generated from the modulation format rather than
                // measured positions.
                case WLANRadioStandard.o11a:
                case WLANRadioStandard.o11g:
                case WLANRadioStandard.o11n20:
                case WLANRadioStandard.o11n40:
                    refPosition = _rotationState.Value ? RotateIqRefArray(GenerateIqRefArray()) : GenerateIqRefArray(); 
                    break;

                // o11p draws no reference circles: refPosition stays empty, so both point arrays
                // are empty.
                case WLANRadioStandard.o11p:
                    break;

                //This case is for 802.11b: use the value returned from Maincore
                case WLANRadioStandard.o11b:
                default:
                    // For o11b and any other standard, the reference positions come from the
                    // OFDMStatePositionV measurement vector, copied into a float array as
                    // interleaved I,Q values.
                    var originArray = (Data.SafeGet<SAListParameter<float>>(NameStrings.OFDMStatePositionV).Value).ToArray();
                    if (IqRef == null || IqRef.Length != originArray.Length)
                    {
                        IqRef = new float[originArray.Length];
                    }
                    for (int i = 0; i < originArray.Length; i++)
                    {
                        IqRef[i] = Convert.ToSingle(originArray.GetValue(i));
                    }
                    // Rotation here uses the same angle as for the generated arrays, so measured
                    // and generated references behave alike.
                    refPosition = _rotationState.Value ? RotateIqRefArray(IqRef) : IqRef; 
                    break;

            }

            // The array is read as I,Q pairs; an odd length drops the last unpaired value through
            // integer division, for example 7 floats give 3 points.
            if (refPosition.Length != 0)
            {
                int pointNumber = refPosition.Length / 2;
                point_X = new double[pointNumber];
                point_Y = new double[pointNumber];
                 
                for (int i = 0; i < pointNumber; i++)
                {
                    point_X[i] = refPosition[2 * i];
                    point_Y[i] = refPosition[2 * i + 1]; 
                }
            }

            // Rebuilt even when empty, so turning to o11p clears circles left over from an earlier
            // standard.
            ReferencePointCirclePositions = new Xsa.Presentation.Graphs.RenderCallbacks.ReferencePointsInfo(point_X, point_Y, false, 5);      
            NotifyOfPropertyChange(() => ReferencePointCirclePositions);         
        }

        //Generate ideal symbol array according to modulation format
        private float[] GenerateIqRefArray()
        {
            // Maps the current modulation format onto a name understood by
            // GenerateIdealSymbolArray; any unlisted format falls back to BPSK.
            var format = Data.SafeGet<IEnumParameter>(NameStrings.ModFormat);
            switch ((ModFormatType)format.Value)
            {
                // For PS the constellation comes from the OFDMActuralModeFormat parameter, again
                // defaulting to BPSK.
                case ModFormatType.PS:
                    //In 11n format, the modulation format is obtained by another parameter
                    var formatOfn = Data.SafeGet<IEnumParameter>(NameStrings.OFDMActuralModeFormat);
                    switch ((WLAN11agnModFormat)formatOfn.Value)
                    {   
                        case WLAN11agnModFormat.BPSK: return GenerateIdealSymbolArray("BPSK");
                        case WLAN11agnModFormat.QPSK: return GenerateIdealSymbolArray("QPSK");
                        case WLAN11agnModFormat.Q16QAM: return GenerateIdealSymbolArray("16QAM");
                        case WLAN11agnModFormat.Q64QAM: return GenerateIdealSymbolArray("64QAM");
                        default: return GenerateIdealSymbolArray("BPSK");
                    }

                case ModFormatType.BPSK:
                    return GenerateIdealSymbolArray("BPSK");

                case ModFormatType.QPSK:
                    return GenerateIdealSymbolArray("QPSK");

                case ModFormatType.Q16QAM:
                    return GenerateIdealSymbolArray("16QAM");

                case ModFormatType.Q64QAM:
                    return GenerateIdealSymbolArray("64QAM");

                default:
                    return GenerateIdealSymbolArray("BPSK"); 
            }
        }

        //Rotate the generated IqRef array according to the Rotate Angle
        private float[] RotateIqRefArray(float[] refArray)        
        {
            // π/(180/v) equals v·π/180, so the value is taken in degrees; for v = 90, Cos is 0 and
            // Sin is 1, and the point (1,0) maps to (0,1). For v = 0, 180/0 is +∞ in double
            // arithmetic, π/∞ is 0, and the rotation is the identity.
            double Cos = Math.Cos(Math.PI / (180 / this._rotationValue.Value));
            double Sin = Math.Sin(Math.PI / (180 / this._rotationValue.Value));

            float[] result = new float[refArray.Length];
            //Points number is just half of the Array length
            for (int i = 0, totalPoints = refArray.Length / 2; i < totalPoints; ++i)
            {
                float x = refArray[2 * i];
                float y = refArray[2 * i + 1];
                // This is the standard 2-D rotation matrix applied to each (I,Q) pair,
                // counter-clockwise for positive angles.
                result[2 * i] = (float)(Cos * x - Sin * y);
                result[2 * i + 1] = (float)(Sin * x + Cos * y);             
            }

            return result; 
        }               

        /// <summary>
        /// The name is matched case-insensitively through ToUpper; any unknown string also yields
        /// the two BPSK points.
        /// </summary>
        private static float[] GenerateIdealSymbolArray(string format)
        {
            switch (format.ToUpper())
            {
                case "BPSK":
                case "PS":
                default:
                    //BPSK format only have 2 symbols:(1,0) and (-1,0), with Scale equal to 1
                    return new float[] { -1, 0, 1, 0};

                case "QPSK":
                    float[] qpskAxisBase = new float[] {-1, 1};
                    // Each scale sets the average symbol energy to 1: for QPSK the mean of I²+Q²
                    // over ±1 is 2, giving 1/√2 ≈ 0.707.
                    var scaleQpsk = (float)(1 / Math.Sqrt(2));
                    return CalculateSymbols(qpskAxisBase, scaleQpsk);

                case "16QAM":
                    float[] Q16AxisBase = new float[]{-3, -1, 1, 3};
                    // For 16QAM the mean of I² over {±1,±3} is 5, so I²+Q² averages 10; the outer
                    // level 3 becomes about 0.949.
                    var scaleQ16 = (float)(1 / Math.Sqrt(10));
                    return CalculateSymbols(Q16AxisBase, scaleQ16);

                case "64QAM":
                    float[] Q64AxisBase = new float[] {-7, -5, -3, -1, 1, 3, 5, 7};
                    // For 64QAM the mean of I² over {±1…±7} is 21, so I²+Q² averages 42; the outer
                    // level 7 becomes about 1.08.
                    var scaleQ64 = (float)(1 / Math.Sqrt(42));
                    return CalculateSymbols(Q64AxisBase, scaleQ64);
            }
        }

        private static float[] CalculateSymbols(float[] axisBase, float scale)
        {
            var outputPoints = new List<float>();
            //Calculate the source points and store into outputPoints(BaseArray)
            for (int i = 0; i < axisBase.Length; i++)
            {
                foreach (float param in axisBase)
                {
                    outputPoints.Add(axisBase[i] * scale);
                    outputPoints.Add(param * scale);
                }
            }

            outputPoints.Add(-1);
            outputPoints.Add(0);
            outputPoints.Add(1);
            outputPoints.Add(0);

            return outputPoints.ToArray();
        }
    }
}
