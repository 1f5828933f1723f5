using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win;
using CL.CyvaVio.HyperRenta.Win.Formulario.Certificados;
using CL.CyvaVio.HyperRenta.Win.Formulario.General;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;
using CL.CyvaVio.HyperRenta.Win.Formulario.JuicioTributarios;
using CL.CyvaVio.HyperRenta.Win.Formulario.Rec14RazonabilidadCPT;
using Xunit;

namespace HyperRenta.Tests
{
    /// <summary>
    /// The print actions of the screens that own the data of a FrmImpresionGenerica report, and
    /// the treaty flag of the foreign income. Each screen is fed what its Bll would return.
    /// </summary>
    [Collection("WinForms")]
    public class ImpresionesTests
    {
        [Fact]
        public void Imprimir_CadaPantallaEntregaSusDatosASuInforme()
        {
            PantallasHerramientas.Contexto("14 D8");
            // GetUninitializedObject builds the instance without running any constructor. Only its
            // identity is checked on the way to the report.
            var datos = (RentasAfectasDatosGen)FormatterServices.GetUninitializedObject(typeof(RentasAfectasDatosGen));
            var grilla = new List<Ddjj1947Dto>();
            var recuadro9 = new Recuadro9Dto { COD1160 = 2500 };
            var recuadro14 = new Recuadro14Dto { Cod1145 = 5000000 };
            var calculo = new FExCalculoRenfeDto(false);
            // FrmRemSiguiente and FrmRemAnterior hand their lists the same way, but the FUR report
            // reads the holder from the database as it loads, and Mono keeps a dialog whose load
            // failed as the modal one: they are not opened here.

            using (var rentas = new FrmRentasAfectasImpuestosFinales())
            using (var fur9 = new FrmFur_Recuadro9())
            using (var rec14 = new FrmRec14RazonabilidadCPT())
            using (var renfe = new FrmRentasFuenteExtranjera())
            {
                // The private fields get the values the screens' loads would have held.
                Campo(rentas, "_datos", datos);
                PantallasHerramientas.Control<DataGridView>(rentas, "dgv").DataSource = grilla;
                PantallasHerramientas.Llamar(fur9, "MostrarRecuadro", recuadro9);
                PantallasHerramientas.Llamar(rec14, "MostrarRecuadro", recuadro14);
                Campo(renfe, "_calculo", calculo);

                // Each print is checked twice: for its report type, and for whether the screen's
                // own object reaches the report unchanged.
                var impresion = PantallasHerramientas.Imprimir(rentas);
                Assert.Equal(Constantes.TipoImpresion.RentasAfectasImpuestosFinales, impresion.TipoImpresion);
                // The report gets a one-item list that wraps datos.
                Assert.Same(datos, impresion.RentasAfectasDatosGen.Single());
                Assert.Same(grilla, impresion.RentasAfectasDatosGrilla);

                impresion = PantallasHerramientas.Imprimir(fur9);
                Assert.Equal(Constantes.TipoImpresion.ImpRecuadro9FUR, impresion.TipoImpresion);
                Assert.Same(recuadro9, impresion.Recuadro9.Single());

                impresion = PantallasHerramientas.Imprimir(rec14);
                Assert.Equal(Constantes.TipoImpresion.ImpRecuadro14, impresion.TipoImpresion);
                Assert.Same(recuadro14, impresion.Recuadro14.Single());

                impresion = PantallasHerramientas.Imprimir(renfe);
                Assert.Equal(Constantes.TipoImpresion.Renfe, impresion.TipoImpresion);
                Assert.Same(calculo, impresion.ImpCalcRenfe.Single());
            }
        }

        [Fact]
        public void TerminoGiro14D8_ElDetalleLlegaAlInformeDeDetalle()
        {
            PantallasHerramientas.Contexto("14 D8");
            using (var frm = new FrmTerminoGiro14D8())
            {
                var detalle = new List<TermGiro14D8Dtodetalle> { new TermGiro14D8Dtodetalle { Nombre = "SOCIO A", Por = 100, Renta = 1000000 } };
                Campo(frm, "_detalle", detalle);

                // The detail has its own print handler and report type, separate from the summary.
                var impresion = PantallasHerramientas.Imprimir(frm, "btnImprimirDetalle_Click");

                Assert.Equal(Constantes.TipoImpresion.CantidadesDistribuidasDetalle, impresion.TipoImpresion);
                Assert.Same(detalle, impresion.GlbLista14D8Detalle);
            }
        }

        [Fact]
        public void RentasFuenteExtranjera_CdtiSegunPaisYConfiguracion()
        {
            PantallasHerramientas.Contexto();
            using (var frm = new FrmRentasFuenteExtranjera())
            {
                // One country with Cdti set is used for all four lists.
                var paises = new List<TransversalGenDto> { new TransversalGenDto { Id = 1, Descripcion = "ESPAÑA", Cdti = true } };
                var div = new FExDivRetUtilidadesDto { NomRazSocial = "FILIAL SA", IdPais = 1, IdOperacion = 1, PorcentPart = 100, FechaRenta = new DateTime(2022, 6, 30) };
                PantallasHerramientas.Llamar(frm, "CargarListas", paises, paises, paises, paises, new List<FExDivRetUtilidadesDto> { div }, new List<FExEstPermanenteDto>(), new List<FExMarcaAsesoriaServDto>());
                // CreateControl builds the handles without showing the form, so the bound grids
                // take their rows.
                frm.CreateControl();

                // FrmConfigRtaExt's setting, off then on; each save stops at writing the row.
                var cdti = new List<bool>();
                foreach (bool considera in new[] { false, true })
                {
                    Campo(frm, "_consideraCdti", considera);
                    // Guardar throws at the database write. ChkPaisCdti is already set on div
                    // before that point.
                    PantallasHerramientas.Responder(() => Assert.Throws<TargetInvocationException>(() => PantallasHerramientas.Llamar(frm, "Guardar")));
                    cdti.Add(div.ChkPaisCdti);
                }

                // The treaty country marks the income only when the setting is on.
                Assert.Equal(new[] { false, true }, cdti);
            }
        }

        private static void Campo(object form, string nombre, object valor)
        {
            // Throws NullReferenceException when the form's type has no such private field.
            form.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, valor);
        }
    }
}
