/*
 * Draws a shaded mask region over a graph by wrapping a Mask and feeding it lower and upper
 * boundary arrays. Appearance settings are cached in fields. The first Draw while Active builds
 * the coordinate map and sets _ready, and only after that do the setters write straight to the
 * mask. UpdateGeometry swaps the boundary arrays and raises _newMaskData, so the next Draw passes
 * them to the mask once. Every active Draw then refreshes the coordinate ranges from the current
 * scale and grid before redrawing. Dispose clears Active and releases the font and the mask.
 */
using System.Diagnostics;
using System.Drawing;
using Agilent.SA.Graph;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.Types;
using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.Graphs.RenderCallbacks
{
    public class ShadedRegionCallback : Xsa.Presentation.Graph.IRenderCallback, System.IDisposable
    {
        /// <summary>
        /// These start as empty arrays, so a Draw before any UpdateGeometry hands the mask
        /// zero-length arrays rather than null.
        /// </summary>
        private double[] _lowerX;
        private double[] _lowerY;
        private double[] _upperX;
        private double[] _upperY;
        Mask _mask;
        bool _active;
        private FmtTriggerMask _shadeRegion;
        /// <summary>
        /// This font is created once and passed into every DrawTraceEventArgs. The class owns it
        /// and frees it in Dispose.
        /// </summary>
        private Font _dummyFont;
        private double _hue;
        private double _opacity;
        private bool _opacityPreview;
        /// <summary>
        /// Set by the first active Draw once the mask has a coordinate map. The setters check it to
        /// decide whether to touch the mask immediately.
        /// </summary>
        private bool _ready;
        private bool _newMaskData;

        public ShadedRegionCallback()
        {
            _mask = new Mask();
            _mask.FmtGraphControl = FmtGraphicalControl.DRAGGING;
            _mask.MaskTrigger = true;
            _dummyFont = new Font(FontFamily.GenericSansSerif, 9f);
            // The shading region should not be tied to the "Trigger Above/Below" property
            _shadeRegion = FmtTriggerMask.FMT_TRIGGER_NONE;
            _lowerX = new double[0];
            _lowerY = new double[0];
            _upperX = new double[0];
            _upperY = new double[0];
        }
        
        public void Draw(Graphics g, Xsa.Presentation.Graph.DrawEngineAdapter drawEngineAdapter)
        {
            if (_active)
            {
                var scale = drawEngineAdapter.DrawEngine.CScale;
                var grid = drawEngineAdapter.DrawEngine.CGrid;

                // Setup waits for Draw because the coordinate map needs the engine's scale and
                // grid, which only the adapter passed to Draw supplies. The Y limits go max then
                // min, paired with the vertical range Top then Bottom.
                if (!_ready)
                {
                    var coordMap = new CoordMap(scale.XAxisMin, scale.XAxisMax, scale.YMax, scale.YMin, scale,
                        new UnitConversion(), grid);
                    coordMap.HorzIntRange = new IntRange(grid.GridRectangle.Left, grid.GridRectangle.Right);
                    coordMap.VertIntRange = new IntRange(grid.GridRectangle.Top, grid.GridRectangle.Bottom);
                    _mask.Coordinate = coordMap;
                    _mask.MaskDensityHue = _hue;
                    _mask.MaskDensityOpacity = _opacity;
                    _mask.MaskOpacityPreview = _opacityPreview;
                    _mask.TriggerMask = _shadeRegion;
                    _ready = true;
                    // Forces the cached arrays into the newly configured mask, even when
                    // UpdateGeometry ran before any draw.
                    _newMaskData = true;
                }

                if (_newMaskData)
                {
                    _mask.UpdateMaskData(_upperX, _upperY, _lowerX, _lowerY);
                    _newMaskData = false;
                }
                // This runs on every draw, so later changes to the scale or the grid rectangle are
                // followed without rebuilding the map.
                _mask.Coordinate.UpdateRanges(scale, grid.GridRectangle);
                _mask.UpdateMaskDisplay(new DrawTraceEventArgs(g, _dummyFont, 1.0, false));
            }
        }

        public void SetDataContext(object value)
        {

        }

        /// <summary>
        /// Clearing _active first turns any later Draw into a no-op. The null checks make a second
        /// call do nothing.
        /// </summary>
        public void Dispose()
        {
            _active = false;
            if (_dummyFont != null)
            {
                _dummyFont.Dispose();
                _dummyFont = null;
            }
            if (_mask != null)
            {
                _mask.Dispose();
                _mask = null;
            }
        }

        public bool Active
        {
            [DebuggerStepThrough]
            get { return _active; }
            [DebuggerStepThrough]
            set { _active = value; }
        }

        public double Opacity
        {
            set
            {
                _opacity = value;
                // Before setup, only the field changes. The cached value reaches the mask during
                // the first active Draw.
                if (_ready)
                {
                    _mask.MaskDensityEditorOpacity = value;
                }
            }
        }

        public bool OpacityPreview
        { 
            set
            {
                _opacityPreview = value;
                if (_ready)
                {
                    _mask.MaskOpacityPreview = value;
                }
            }
        }

        public double Hue
        {
            set
            {
                _hue = value;
                if (_ready)
                {
                    _mask.MaskDensityHue = value;
                }
            }
        }

        public FmtTriggerMask ShadingRegion
        {
            set
            {
                _shadeRegion = value;
                if (_ready)
                {
                    _mask.TriggerMask = _shadeRegion;
                }
            }
        }

        /// <summary>
        /// Mismatched pairs are ignored with no error. For example, a 10-point lowerX with a
        /// 9-point lowerY leaves the previous geometry in place. A null argument throws on its
        /// Length check. The arrays are kept by reference.
        /// </summary>
        public void UpdateGeometry(double[] lowerX, double[] lowerY, double[] upperX, double[] upperY)
        {
            if (lowerX.Length != lowerY.Length ||
                upperX.Length != upperY.Length)
            {
                return;
            }

            _lowerX = lowerX;
            _lowerY = lowerY;
            _upperX = upperX;
            _upperY = upperY;

            // This only flags the change. The mask receives the arrays on the next active Draw.
            _newMaskData = true;
        }
    }
}
