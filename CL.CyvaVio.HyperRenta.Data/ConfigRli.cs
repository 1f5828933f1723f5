using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Data {

    /// <summary>
    /// Explicit values keep each member's number fixed if members are reordered.
    /// </summary>
    public enum ConfigRli {
        /// <summary>
        /// Hyper Tributario recreo la base
        /// </summary>
        SUGERIDA = 0,
        /// <summary>
        /// Usuario definio su propia base
        /// </summary>
        PROPIA = 1,
    }
}
