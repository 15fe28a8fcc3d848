/*
 * Turns off the draw engine's refresh-on-change while alive and turns it back on when disposed, so
 * a using block batches property changes.
 */
using System;
using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.Graph
{
    internal class DrawEngineRefreshHelper : IDisposable
    {
        readonly DrawEngineCtl _drawEngineCtl;

        public DrawEngineRefreshHelper(DrawEngineCtl engine)
        {
            _drawEngineCtl = engine;
            engine.IsRefreshOnChanged = false;
        }

        public void Dispose()
        {
            _drawEngineCtl.IsRefreshOnChanged = true;
        }
    }
}
