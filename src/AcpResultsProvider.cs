/*
 * Wraps an ACP trace-and-numeric result object and exposes its bar data table and its offset and
 * carrier result arrays through three read-only properties. Each property is fetched from the
 * wrapped object on every get.
 */
using System.Collections;
using Agilent.SA.Measurements.Acpr;

namespace Xsa.Presentation
{
    /// <summary>
    /// Class that provides access to the ACP measurement results
    /// </summary>
    internal class AcpResultsProvider
    {
        private readonly IAcpTraceAndNumericResults _results;

        /// <summary>
        /// AcpResultsProvider constructor
        /// </summary>
        /// <param name="results">The measurement results.</param>
        public AcpResultsProvider(IAcpTraceAndNumericResults results)
        {
            this._results = results;
        }

        /// <summary>
        /// Each get reads through to the current bar data result, and nothing is cached here, so
        /// callers see whatever the wrapped results hold at that moment.
        /// </summary>
        public Hashtable BarDataCollection
        {
            get
            {
                return _results.BarDataResult.BarDataCollection;
            }
        }

        public IOffsetResultsHolder[] OffsetResultsHolders 
        {
            get
            {
                return _results.AcpResults.OffsetResults;
            }
        }

        public ICarrierResultsHolder[] CarrierResultsHolders
        {
            get
            {
                return _results.AcpResults.CarrierResults;
            }
        }
    }
}
