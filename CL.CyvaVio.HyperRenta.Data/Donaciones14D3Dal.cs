using CL.CyvaVio.HyperRenta.CrossCutting;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// The donations of a 14 D3 company as box 8 of the F22 reads them (MaTraspasoF22Bll.Recuadro8):
    /// one row of ShrT_Donaciones14D3 per donation code.
    /// </summary>
    public static class Donaciones14D3Dal
    {
        /// <summary>
        /// Replaces the row of the code with the given amounts, in one command.
        /// </summary>
        public static void Guardar(int codigo, long parteDerecho, long gastoRechazado, long totalDonado)
        {
            try
            {
                SqlZ.AddPar("codigo", codigo);
                SqlZ.AddPar("parteDerecho", parteDerecho);
                SqlZ.AddPar("gastoRechazado", gastoRechazado);
                SqlZ.AddPar("totalDonado", totalDonado);
                SqlZ.ExcQry(@"DELETE FROM ShrT_Donaciones14D3 WHERE codigo = @codigo;
          INSERT INTO ShrT_Donaciones14D3 (codigo, parteDerecho, gastoRechazado, totalDonado)
          VALUES (@codigo, @parteDerecho, @gastoRechazado, @totalDonado)");
            }
            catch (System.Exception ex)
            {
                SqlZ.ClrPar();
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
