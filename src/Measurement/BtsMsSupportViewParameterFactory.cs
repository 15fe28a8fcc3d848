/*
 * Keeps a data dictionary, an optional string key map and an index parameter, and turns that
 * parameter's current value into an int index.
 */
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using System.Collections.Generic;

namespace Xsa.Presentation.Measurement
{
    public class BtsMsSupportViewParameterFactory
    {
        #region Constructor

        /// <summary>
        /// The map argument defaults to null and is stored as passed, so KeyMap may be null.
        /// </summary>
        public BtsMsSupportViewParameterFactory(IDataDictionary dictionary, IParameter indexParameter, IDictionary<string, string> map = null)
        {
            _dictionary = dictionary;
            _keyMap = map;
            IndexParameter = indexParameter;
        }

        #endregion

        #region Properties

        public IParameter IndexParameter { get; private set; }

        public int CurrentIndex
        {
            // A null IndexParameter gives 0; otherwise the parameter is cast to IDataObject and
            // its Value is unboxed to int, so any other type throws InvalidCastException.
            get { return (IndexParameter == null) ? 0 : (int)((IDataObject)IndexParameter).Value;}
        }
        #endregion

        #region Fields

        private readonly IDataDictionary _dictionary;
        private readonly IDictionary<string, string> _keyMap;
        #endregion

        #region Support Properties

        private IDataDictionary Dictionary => _dictionary;

        private IDictionary<string, string> KeyMap => _keyMap;

        #endregion

    }
}
