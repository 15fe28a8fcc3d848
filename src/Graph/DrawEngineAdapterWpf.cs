/*
 * Wraps a draw engine control in a WPF grid inside a disposable user control and gives it a
 * default look: black background, gray fine grid, yellow traces, and the engine's own annotations
 * and markers hidden.
 */
using System.Windows.Controls;
using System.Windows.Media;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Instrument.Shared;

namespace Xsa.Presentation.Graph
{
    public class DrawEngineAdapterWpf : DisposableUserControlBase
    {
        protected internal DrawEngineCtl DrawEngine { get { return _drawEngine; } }
        protected Grid Grid { get { return _grid; } } 
        
        private DrawEngineCtl _drawEngine;
        private readonly Grid _grid = new Grid();

        private bool disposed = false;
        
        public DrawEngineAdapterWpf()
        {
            Name = "drawEngineWrapper";
            // The engine must be created before the defaults are applied, since the defaults read
            // DrawEngine. Both methods are virtual and run from this constructor, so overrides run
            // before any derived constructor body.
            CreateDrawEngine();
            InitializeDrawEngineDefaults();
            Grid.Children.Add(DrawEngine);
            AddChild(Grid);
        }

        /// <summary>
        /// Derived classes may create another engine, but the defaults cast DrawEngine to
        /// VsaDrawEngineCtl, so a different type also needs InitializeDrawEngineDefaults
        /// overridden.
        /// </summary>
        protected virtual void CreateDrawEngine()
        {
            _drawEngine = new VsaDrawEngineCtl();
        }

        protected virtual void InitializeDrawEngineDefaults()
        {
            // Axis annotations are hidden both by transparent colors and by the visible flags on
            // the engine and on its annotation object.
            DrawEngine.AnnIsLinesTopAuto = true;
            DrawEngine.AnnXColor = Colors.Transparent;
            DrawEngine.AnnYColor = Colors.Transparent;
            DrawEngine.AnnXNumberType = NumberType.Automatic;
            ((VsaDrawEngineCtl)DrawEngine).AnnXVisible = false;
            DrawEngine.AnnXYIsForeColor = false;
            DrawEngine.AnnYNumberType = NumberType.Automatic;
            ((VsaDrawEngineCtl)DrawEngine).AnnYVisible = false;
            ((Annotation)((VsaDrawEngineCtl)DrawEngine).CAnnotation).IsLinesTopAuto = false;
            ((VsaDrawEngineCtl)DrawEngine).CAnnotation.XVisible = false;
            ((VsaDrawEngineCtl)DrawEngine).CAnnotation.YVisible = false;
            DrawEngine.CMarkers.IsAnnotVisible = false;
            ((Control)DrawEngine).Background = new SolidColorBrush(Colors.Black);
            DrawEngine.BorderStyle = BorderType.ThinLine;
            DrawEngine.DataCount = 2;
            DrawEngine.DrawAltColor = Colors.Red;
            DrawEngine.DrawColor = Colors.Yellow;
            DrawEngine.DrawGraphType = GraphDrawType.ConnectingLines;
            DrawEngine.DrawLimit = DrawLimitType.Hide_invalid_data;
            DrawEngine.DrawLineWidth = 0.500000f;
            DrawEngine.DrawPointType = PointDrawType.Ruled;
            ((Control)DrawEngine).Foreground = new SolidColorBrush(Colors.Lime);
            DrawEngine.GridBackColor = Colors.Black;
            DrawEngine.GridBorderColor = Colors.Gray;
            DrawEngine.GridColor = Colors.Gray;
            DrawEngine.GridBorderLineWidth = 0f;
            DrawEngine.GridXLineType = GridDrawType.Fine;
            DrawEngine.GridYLineType = GridDrawType.Fine;
            DrawEngine.MkrColor = Colors.Red;
            DrawEngine.MkrShape = MkrShapeType.None;
            DrawEngine.MkrsLineWidth = 0.5f;
            DrawEngine.MkrVisible = false;
            DrawEngine.SclXCoordinate = XCoordType.Linear;
            DrawEngine.SclXStyle = XAxisType.Center;
            DrawEngine.SclYCoordinate = YCoordType.Linear;
            DrawEngine.SclYStyle = YAxisType.Center;
            DrawEngine.CData.IsDrawOnDataSet = true;
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes a second call return at once, so the engine is disposed no more than
            // once.
            if (disposed)
                return;

            // The engine is disposed only on an explicit Dispose; otherwise only the reference is
            // cleared.
            if (disposing)
            {
                // Release managed resources
                if (DrawEngine != null)
                    DrawEngine.Dispose();
            }

            _drawEngine = null;

            // Call base class implementation.
            base.Dispose(disposing);

            // The flag is set after the base call, so an exception there leaves it unset.
            disposed = true;
        }                                 
    }
}
