using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales
{
    /// <summary>
    /// Form 22, box 15 (business income register, regime 14 A), as it will be transferred (see <see cref="FrmAnexo2BRecuadro{T}"/>).
    /// </summary>
    public class FrmAnexo2B_Recuadro15 : FrmAnexo2BRecuadro<Recuadro1514ADto>
    {
        /// <summary>
        /// The print gets a one-item list with the box as loaded. Recuadro1514A reads the box and
        /// CodEspecialesR15 its reorganization part.
        /// </summary>
        public FrmAnexo2B_Recuadro15()
            : base("Recuadro N° 15: Registro de rentas empresariales (F22)", "Recuadro N° 15 - F22",
                MaTraspasoF22Bll.Recuadro1514A, MaTraspasoF22Bll.CodEspecialesR15,
                recuadro => new FrmImpresionGenerica
                {
                    TipoImpresion = Constantes.TipoImpresion.ImpRecuadro15,
                    Recuadro15 = new List<Recuadro1514ADto> { recuadro }
                })
        {
        }
    }
}
