using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales
{
    /// <summary>
    /// Form 22, box 20 (business income register, regime 14 D N° 3), as it will be transferred (see <see cref="FrmAnexo2BRecuadro{T}"/>).
    /// </summary>
    public class FrmAnexo2B_Recuadro20 : FrmAnexo2BRecuadro<Recuadro2014D3Dto>
    {
        /// <summary>
        /// The print gets a one-item list with the box as loaded. Recuadro2014D3 reads the box and
        /// CodEspecialesR20 its reorganization part.
        /// </summary>
        public FrmAnexo2B_Recuadro20()
            : base("Recuadro N° 20: Registro de rentas empresariales régimen Pro Pyme (F22)", "Recuadro N° 20 - F22",
                MaTraspasoF22Bll.Recuadro2014D3, MaTraspasoF22Bll.CodEspecialesR20,
                recuadro => new FrmImpresionGenerica
                {
                    TipoImpresion = Constantes.TipoImpresion.ImpRecuadro20,
                    Recuadro20 = new List<Recuadro2014D3Dto> { recuadro }
                })
        {
        }
    }
}
