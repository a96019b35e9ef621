// Stand-in for the FDT frame application's DTGFDTManagerNet assembly: it only traces the refresh.
using System.Diagnostics;

namespace DTGFDTManagerNet
{
    /// <summary>
    /// Stand-in for the FDT frame's dispatcher.
    /// </summary>
    public class clsTkDispatcher
    {
        /// <summary>
        /// Traces that the FDT frame's device catalogue was refreshed.
        /// </summary>
        public void RefreshDeviceCatalogue()
        {
            Trace.WriteLine("FDT frame stand-in: device catalogue refreshed");
        }
    }
}
