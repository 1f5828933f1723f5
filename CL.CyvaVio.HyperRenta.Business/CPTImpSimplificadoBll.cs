using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class CPTImpSimplificadoBll
    {
        public static List<CPTSimplificadoDto> ObtenerCPTSimplificado(int Metodo)
        {
            return CPTSimplificadoDal.ObtenerCPTSimplificado(Metodo);
        }

        /// <summary>
        /// Método que recalcula el CPT
        /// </summary>
        /// <param name="Anio">Año AT</param>
        /// <param name="idcontri">Id del contribuyente</param>
        /// <param name="tiporegimen">Tipo regimen</param>
        /// <param name="contrib">Dto contribuyente</param>
        /// <param name="UsrIdUsuario">Id del usuario</param>
        /// <param name="UsrLogin">Login del usuario</param>
        public static int RecalculoCPT(int Anio, int idcontri, string tiporegimen, ContribuyenteDto contrib, int UsrIdUsuario, string UsrLogin)
        {
            long renfa14bDj1724_3a4_tot = 0;
            //Solo para régimen 14 D8 se debe guardar la variable contexto RENF14BDJ1724 con 0.
            if (tiporegimen.ToUpper().In("14 D8"))
            {
                // Context variable 15 is written as zero only when it does not exist yet, so a
                // value that is already stored is never overwritten.
                var varRenfelinea33 = VariableContextoBll.ObtenerVariableContexto(15, false);
                if (varRenfelinea33 == null)
                {
                    var varctx = new VarContextoDto();
                    varctx.Id = 15;
                    varctx.ValorMonto = 0;
                    VariableContextoBll.GuardarVariableContexto(varctx);
                }
            }
            //se calcula el valor de 14B (D) (3)+(1)-(2)+(4). El dato se obtiene de la pestaña RENTA: 14 C Código (1326)
            var RenfeDto = RenfeBll.CalculoRenfe();
            // The credit total from the Renfe calculation is the only figure computed here, and it
            // is passed on to the stored recalculation.
            renfa14bDj1724_3a4_tot = RenfeDto.CredIgcIaRetDivEx_Tot;

            // Returns whatever the data layer returns for the recalculation.
            return CPTSimplificadoDal.RecalculoCPT(Anio, idcontri, tiporegimen, contrib, UsrIdUsuario, UsrLogin, renfa14bDj1724_3a4_tot);
        }

        public static void GuardarResumen()
        {
            CPTSimplificadoDal.GuardarResumen();
        }
    }
}
