using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales
{
    /// <summary>
    /// Form 22, box 16 (business income balances, regime 14 A), as it will be transferred (see <see cref="FrmAnexo2BRecuadro{T}"/>).
    /// </summary>
    public class FrmAnexo2B_Recuadro16 : FrmAnexo2BRecuadro<Recuadro1614ADto>
    {
        /// <summary>
        /// The print gets a one-item list with the box as loaded. Recuadro1614A reads the box and
        /// CodEspecialesR16 its reorganization part.
        /// </summary>
        public FrmAnexo2B_Recuadro16()
            : base("Recuadro N° 16: Saldos de rentas empresariales (F22)", "Recuadro N° 16 - F22",
                MaTraspasoF22Bll.Recuadro1614A, MaTraspasoF22Bll.CodEspecialesR16,
                recuadro => new FrmImpresionGenerica
                {
                    TipoImpresion = Constantes.TipoImpresion.ImpRecuadro16,
                    Recuadro16 = new List<Recuadro1614ADto> { recuadro }
                })
        {
        }
    }
}
