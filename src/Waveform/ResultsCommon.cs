/*
 * Builds the marker adapter that waveform result views share. An RF envelope view gets a plain
 * adapter and an IQ view gets the waveform IQ adapter. Both are wired to the same marker parameter
 * keys. Converters turn raw parameter integers into graph trace indexes, marker modes and wing
 * types.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.Utils;
using Xsa.Presentation.Graph;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Waveform
{
    /// <summary>
    /// 波形測定のリザルトビューで共通に使う処理です。
    /// </summary>
    public class ResultsCommon
    {       
        #region Internal Implements

        /// <summary>
        /// マーカーアダプターを構築します。
        /// </summary>
        /// <param name="viewData">マーカーの座標情報を取得するViewDataです。</param>
        /// <param name="isRfEnv">この結果のマーカーがRFEnvelopから呼ばれるかどうか。</param>
        /// <returns>マーカーアダプター。</returns>
        internal static MarkerAdapter CreateMarkerAdapter(IViewDataEx viewData, bool isRfEnv)
        {
            MarkerAdapter markerAdapter;

            if (isRfEnv)
            {
                markerAdapter = new MarkerAdapter(viewData, true);
                // Only marker trace 0 maps to graph trace 0. Every other number gives -1.
                markerAdapter.TraceNumberConverter = n => n == 0 ? 0 : -1;
            }
            else
            {
                markerAdapter = new Xsa.Presentation.Waveform.MarkerAdapterIQ(viewData);
                markerAdapter.TraceNumberConverter = n => n == 2 ? 0 : n == 3 ? 1 : n == 1 ? 2 : -1;
            }

            markerAdapter.Keys.SelectedMarker = "WAV_SelectedMarker";
            markerAdapter.Keys.Mode = "WAV_MarkerMode";
            markerAdapter.Keys.ReferenceTo = "WAV_RelativeTo";
            markerAdapter.Keys.XPoint = "WAV_MarkerXPosition";
            markerAdapter.Keys.X = "WAV_MarkerXValue";
            markerAdapter.Keys.Y = "WAV_MarkerYValue";
            markerAdapter.Keys.XSetter = "WAV_MarkerXValue";
            markerAdapter.Keys.GraphX = "WAV_MarkerXValueAbs";
            markerAdapter.Keys.GraphY = "WAV_MarkerYDisplayValue";
            markerAdapter.Keys.State = "WAV_MarkerState";
            markerAdapter.Keys.TraceNumber = "WAV_MarkerTrace";
            markerAdapter.Keys.ContinuousPeak = string.Empty;
            markerAdapter.Keys.Function = "WAV_MarkerFunctionType";
            markerAdapter.Keys.BandLeft = "WAV_MarkerFunctionBandLeft";
            markerAdapter.Keys.BandRight = "WAV_MarkerFunctionBandRight";
            markerAdapter.Keys.FunctionWidth = "WAV_MarkerFunctionBandWidth";
            markerAdapter.Keys.DrawCrossLine = string.Empty;
            // 0 gives Normal, 1 gives Delta, 2 gives Fixed, and any other value, such as 3, gives
            // Off.
            markerAdapter.ModeConverter = mode =>
                mode == 0 ? MarkerMode.Normal
              : mode == 1 ? MarkerMode.Delta
              : mode == 2 ? MarkerMode.Fixed
              : MarkerMode.Off;
            // 2 gives Density, 1 gives Power, 0 gives Noise, and any other value gives Off.
            markerAdapter.WingTypeConverter = func =>
                func == 2
                    ? MarkerWingType.Density
                    : func == 1
                        ? MarkerWingType.Power
                        : func == 0
                            ? MarkerWingType.Noise
                            : MarkerWingType.Off;
            return markerAdapter;
        }

        #endregion implements
    }
}
