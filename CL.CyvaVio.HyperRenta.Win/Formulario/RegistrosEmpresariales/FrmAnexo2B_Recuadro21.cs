using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales
{
    /// <summary>
    /// Form 22, box 21 (business income balances, regime 14 D N° 3), as it will be transferred (see <see cref="FrmAnexo2BRecuadro{T}"/>).
    /// </summary>
    public class FrmAnexo2B_Recuadro21 : FrmAnexo2BRecuadro<Recuadro2114D3Dto>
    {
        /// <summary>
        /// The print gets a one-item list with the box as loaded. Recuadro2114D3 reads the box and
        /// CodEspecialesR21 its reorganization part.
        /// </summary>
        public FrmAnexo2B_Recuadro21()
            : base("Recuadro N° 21: Saldos de rentas empresariales régimen Pro Pyme (F22)", "Recuadro N° 21 - F22",
                MaTraspasoF22Bll.Recuadro2114D3, MaTraspasoF22Bll.CodEspecialesR21,
                recuadro => new FrmImpresionGenerica
                {
                    TipoImpresion = Constantes.TipoImpresion.ImpRecuadro21,
                    Recuadro21 = new List<Recuadro2114D3Dto> { recuadro }
                })
        {
        }
    }
}
