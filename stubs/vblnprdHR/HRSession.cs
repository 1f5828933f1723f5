// Stand-in for the licence session component vblnprdHR.HRSession (a COM library that cannot be had
// here). It always refuses: TomarCC never grants a licence, so nothing passes Program's licence check.
namespace vblnprdHR
{
    /// <summary>
    /// Licence session that refuses every request and holds no licence.
    /// </summary>
    public class HRSession
    {
        /// <summary>
        /// Tax year the licence is asked for.
        /// </summary>
        public string Anno { get; set; }

        /// <summary>
        /// Asks for a licence of the product; always refused.
        /// </summary>
        public bool TomarCC(ref string producto, ref object cc)
        {
            return false;
        }

        /// <summary>
        /// Number of licences this session holds; always none.
        /// </summary>
        public int TotalUsadas()
        {
            return 0;
        }

        /// <summary>
        /// Gives back the licences this session holds; there are none.
        /// </summary>
        public void Dejar()
        {
        }
    }
}
