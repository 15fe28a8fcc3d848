using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.Utils;
using Xsa.Presentation.Graph;
using Keysight.XFramework.Common;
using Agilent.SA.Measurements.Waveform;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Waveform
{
    /// <summary>
    /// IQ波形結果グラフ表示上でマーカーの位置を取得するためのデータをマーカーに与えます。
    /// </summary>
    public class MarkerAdapterIQ : Xsa.Presentation.Graph.MarkerAdapterIQ
    {
        public MarkerAdapterIQ(IViewDataEx viewData) : base(viewData)
        {
        }

        protected override void InitKeysIQ()
        {
            this.KeysIQ = new KeyNamesIQ
            {
                I = "WAV_MarkerIValue",
                Q = "WAV_MarkerQValue"
            };
        }
    }
}
