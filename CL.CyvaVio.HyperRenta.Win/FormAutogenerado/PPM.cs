using System;

namespace CL.CyvaVio.HyperRenta.Win.FormAutogenerado
{
    /// <summary>
    /// One provisional monthly payment read from the file FrmReajustePPM imports: payment date
    /// and amount.
    /// </summary>
    public class PPM
    {
        public DateTime? fecha;
        public long? monto;
    }
}
