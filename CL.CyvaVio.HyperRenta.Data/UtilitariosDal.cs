/*
 * Builds a TipoEstructuraDto from the current row of a SQL Server CE reader, taking its Tie_Id and
 * Tie_Nombre columns.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using System.Data.SqlServerCe;

namespace CL.CyvaVio.HyperRenta.Data
{
    public static class UtilitariosDal
    {
        #region Llamados SQL

        /// <summary>
        /// Never calls Read, so the caller advances the reader and calls this once per row.
        /// </summary>
        public static TipoEstructuraDto CargaTipoEstructura(SqlCeDataReader salida)
        {
            var tipoEstructura = new TipoEstructuraDto
            {
                Id = salida.GetField<int>("Tie_Id", 0),
                Nombre = salida.GetField<string>("Tie_Nombre", string.Empty)
            };
            return tipoEstructura;
        }

        #endregion
    }
}
