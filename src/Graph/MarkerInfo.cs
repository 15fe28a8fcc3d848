using Agilent.SA.Types;
using Agilent.SA.Utils;
namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// A construct for holding marker information that allows Change Detection during Paint.
    /// </summary>
    public class MarkerInfo
    {
        // Each value is set with a MarkerInfoElement, which keeps track of whether the value has changed
        private MarkerInfoElement<double> _xPosition;
        /// <summary>
        /// Each backing field starts at default(T): 0, false, the zero enum value, or null for the
        /// labels. These defaults do not count as a change.
        /// </summary>
        private MarkerInfoElement<double> _xIndexPosition;
        private MarkerInfoElement<double> _yPosition;
        private MarkerInfoElement<MarkerMode> _mode;
        private MarkerInfoElement<MarkerWingType> _wing;
        private MarkerInfoElement<int> _number;
        private MarkerInfoElement<int> _referenceNumber;
        private MarkerInfoElement<int> _traceNumber;
        private MarkerInfoElement<bool> _isSelected;
        private MarkerInfoElement<bool> _isPolarGraph;
        private MarkerInfoElement<bool> _drawCrossLine;
        private MarkerInfoElement<bool> _drawHat;
        private MarkerInfoElement<double> _bandLeft;
        private MarkerInfoElement<double> _bandRight;
        private MarkerInfoElement<double> _ndbPointsRightX;
        private MarkerInfoElement<double> _ndbPointsRightY;
        private MarkerInfoElement<double> _ndbPointsLeftX;
        private MarkerInfoElement<double> _ndbPointsLeftY;
        private MarkerInfoElement<string> _ndbPointslabel1;
        private MarkerInfoElement<string> _ndbPointslabel2;
        private MarkerInfoElement<bool> _ndBPointsVisible;
        private MarkerInfoElement<bool> _ndBPointsValid;
        private MarkerInfoElement<double> _displayXPosition;
        private MarkerInfoElement<double> _displayYPosition;
        private MarkerInfoElement<bool> _displayPositionExternal;

        // Indicates whether any of the MarkerInfoElements has changed since the last paint
        private bool _changedSincePaint;

        /// <summary>
        /// Constructs a marker information
        /// </summary>
        public MarkerInfo()
        {
            // Every element must be created with this as its parent before any property is used. A
            // field left unset would throw on its first get or set.
            _xPosition = new MarkerInfoElement<double>(this);
            _xIndexPosition = new MarkerInfoElement<double>(this);
            _yPosition = new MarkerInfoElement<double>(this);
            _mode = new MarkerInfoElement<MarkerMode>(this);
            _wing = new MarkerInfoElement<MarkerWingType>(this);
            _number = new MarkerInfoElement<int>(this);
            _referenceNumber = new MarkerInfoElement<int>(this);
            _traceNumber = new MarkerInfoElement<int>(this);
            _isSelected = new MarkerInfoElement<bool>(this);
            _isPolarGraph = new MarkerInfoElement<bool>(this);
            _drawCrossLine = new MarkerInfoElement<bool>(this);
            _drawHat = new MarkerInfoElement<bool>(this);
            _bandLeft = new MarkerInfoElement<double>(this);
            _bandRight = new MarkerInfoElement<double>(this);
            _ndbPointsRightX = new MarkerInfoElement<double>(this);
            _ndbPointsRightY = new MarkerInfoElement<double>(this);
            _ndbPointsLeftX = new MarkerInfoElement<double>(this);
            _ndbPointsLeftY = new MarkerInfoElement<double>(this);
            _ndbPointslabel1 = new MarkerInfoElement<string>(this);
            _ndbPointslabel2 = new MarkerInfoElement<string>(this);
            _ndBPointsVisible = new MarkerInfoElement<bool>(this);
            _ndBPointsValid = new MarkerInfoElement<bool>(this);
            _displayXPosition = new MarkerInfoElement<double>(this);
            _displayYPosition = new MarkerInfoElement<double>(this);
            _displayPositionExternal = new MarkerInfoElement<bool>(this);

            // First time always considered changed.
            _changedSincePaint = true;
        }

        /// <summary>
        /// Getter/setter for X position
        /// </summary>
        public double XPosition
        {
            get => _xPosition.Value;
            set => _xPosition.Value = value;
        }

        /// <summary>
        /// Getter/setter for X index position
        /// </summary>
        public double XIndexPosition
        {
            get => _xIndexPosition.Value;
            set => _xIndexPosition.Value = value;
        }

        /// <summary>
        /// Getter/setter for Y position
        /// </summary>
        public double YPosition
        {
            get => _yPosition.Value;
            set => _yPosition.Value = value;
        }

        /// <summary>
        /// Getter/setter for mode
        /// </summary>
        public MarkerMode Mode
        {
            get => _mode.Value;
            set => _mode.Value = value;
        }

        /// <summary>
        /// Getter/setter for wing (normal or delta)
        /// </summary>
        public MarkerWingType Wing
        {
            get => _wing.Value;
            set => _wing.Value = value;
        }

        /// <summary>
        /// Getter/setter for number
        /// </summary>
        public int Number
        {
            get => _number.Value;
            set => _number.Value = value;
        }

        /// <summary>
        /// Getter/setter for Reference Number
        /// </summary>
        public int ReferenceNumber
        {
            get => _referenceNumber.Value;
            set => _referenceNumber.Value = value;
        }

        /// <summary>
        /// Getter/setter for trace number
        /// </summary>
        public int TraceNumber
        {
            get => _traceNumber.Value;
            set => _traceNumber.Value = value;
        }

        /// <summary>
        /// Getter/setter for selected state
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected.Value;
            set => _isSelected.Value = value;
        }

        /// <summary>
        /// Getter/setter for polar graph state
        /// </summary>
        public bool IsPolarGraph
        {
            get => _isPolarGraph.Value;
            set => _isPolarGraph.Value = value;
        }

        /// <summary>
        /// Getter/setter for cross enable, whether or not to draw cross lines
        /// for regular y positional or delta x/y positional.
        /// </summary>
        public bool DrawCrossLine
        {
            get => _drawCrossLine.Value;
            set => _drawCrossLine.Value = value;
        }

        /// <summary>
        /// Getter/setter for hat
        /// </summary>
        public bool DrawHat
        {
            get => _drawHat.Value;
            set => _drawHat.Value = value;
        }

        /// <summary>
        /// Getter/setter for band left
        /// </summary>
        public double BandLeft
        {
            get => _bandLeft.Value;
            set => _bandLeft.Value = value;
        }

        /// <summary>
        /// Getter/setter for band right
        /// </summary>
        public double BandRight
        {
            get => _bandRight.Value;
            set => _bandRight.Value = value;
        }

        /// <summary>
        /// Indicates whether the marker has a delta mode
        /// </summary>
        /// <param name="mode">Marker mode</param>
        /// <returns></returns>
        public static bool IsDelta(MarkerMode mode)
        {
            // Only these three modes count as delta. Any other value, including one added to
            // MarkerMode later, is treated as not delta.
            switch (mode)
            {
                case MarkerMode.Delta:
                case MarkerMode.PolarDelta:
                case MarkerMode.PointDelta:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Getter/setter for NdbPointsRightX
        /// </summary>
        public double NdbPointsRightX
        {
            get => _ndbPointsRightX.Value;
            set => _ndbPointsRightX.Value = value;
        }

        /// <summary>
        /// Getter/setter for NdbPointsRightY
        /// </summary>
        public double NdbPointsRightY
        {
            get => _ndbPointsRightY.Value;
            set => _ndbPointsRightY.Value = value;
        }

        /// <summary>
        /// Getter/setter for NdbPointsLeftX
        /// </summary>
        public double NdbPointsLeftX
        {
            get => _ndbPointsLeftX.Value;
            set => _ndbPointsLeftX.Value = value;
        }

        /// <summary>
        /// Getter/setter for NdbPointsLeftY
        /// </summary>
        public double NdbPointsLeftY
        {
            get => _ndbPointsLeftY.Value;
            set => _ndbPointsLeftY.Value = value;
        }

        /// <summary>
        /// Getter/setter for NdbPointslabel1
        /// </summary>
        public string NdbPointslabel1
        {
            get => _ndbPointslabel1.Value;
            set => _ndbPointslabel1.Value = value;
        }

        /// <summary>
        /// Getter/setter for NdbPointslabel2
        /// </summary>
        public string NdbPointslabel2
        {
            get => _ndbPointslabel2.Value;
            set => _ndbPointslabel2.Value = value;
        }

        /// <summary>
        /// Getter/setter for NdBPointsVisible
        /// </summary>
        public bool NdBPointsVisible
        {
            get => _ndBPointsVisible.Value;
            set => _ndBPointsVisible.Value = value;
        }

        /// <summary>
        /// Getter/setter for NdBPointsValid
        /// </summary>
        public bool NdBPointsValid
        {
            get => _ndBPointsValid.Value;
            set => _ndBPointsValid.Value = value;
        }

        /// <summary>
        /// Getter/setter for changed since paint flag
        /// </summary>
        public bool ChangedSincePaint
        {
            // This flag is the only state that is not wrapped in an element, so setting it never
            // marks anything dirty by itself.
            get => _changedSincePaint;
            set => _changedSincePaint = value;
        }

        /// <summary>
        /// Getter/setter for DisplayXPosition that is used by the  GUI control. This is used when the data is externally, 
        /// data in PosX, PosY is used for internal math computation
        /// </summary>
        public double DisplayXPosition
        {
            // Writes to the display positions go through the same change detection as XPosition
            // and YPosition, so an external update triggers a repaint on its own.
            get => _displayXPosition.Value;
            set => _displayXPosition.Value = value;
        }

        /// <summary>
        /// Getter/setter for DisplayYPosition that is used by the GUI control. This is used when the data is externally, 
        /// data in PosX, PosY is used for internal math computation
        /// </summary>
        public double DisplayYPosition
        {
            get => _displayYPosition.Value;
            set => _displayYPosition.Value = value;
        }

        /// <summary>
        /// Getter/setter for DisplayPositionExternal used by the GUI control.
        /// If true, DisplayXPosition and DisplayYPosition will get externally displayed.
        /// </summary>
        public bool DisplayPositionExternal
        {
            get => _displayPositionExternal.Value;
            set => _displayPositionExternal.Value = value;
        }

        // A construct for holding marker info values, with Equals-based change detection.
        private class MarkerInfoElement<TYPE>
        {
            private TYPE _value;
            private MarkerInfo _parent;

            public MarkerInfoElement (MarkerInfo parent)
            {
                // Each element keeps a back-reference to its owning MarkerInfo so that a setter
                // can raise the shared dirty flag.
                _parent = parent;
            }

            public TYPE Value
            {
                get => _value;
                set
                {
                    // If same, bail
                    if (Equals(value, _value)) { return; }

                    // Otherwise record the change.
                    _value = value;
                    // Any element that really changes marks the whole marker dirty. The painter
                    // clears ChangedSincePaint after it draws, so one write flags one repaint no
                    // matter how many fields change.
                    _parent.ChangedSincePaint = true;
                }
            }
        }
    }
}
