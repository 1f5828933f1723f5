using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Data.MicrosoftAccess;

namespace CL.CyvaVio.HyperRenta.Business.MicrosoftAccess
{
    /// <summary>
    /// Clase que realiza las operaciones referentes al Saldo iniciales
    /// </summary>
    public static class MaSaldoInicialBll
    {
        /// <summary>
        /// Método encargado de verificar si existe o no una base en la dirección seleccionado
        /// </summary>
        public static List<SaldoInicialDto> ObtenerBaseAccess()
        {
            List<SaldoInicialDto> lLista = new List<SaldoInicialDto>();
            // Returns whatever the Access layer reads. The caller can use an empty list to tell
            // that no usable database exists at the selected location.
            lLista = SaldoInicialMdbDal.ObtenerBaseAccess();
            return lLista;
        }
    }
}
