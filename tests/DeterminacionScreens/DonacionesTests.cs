using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win;
using CL.CyvaVio.HyperRenta.Win.Formulario.Donaciones;
using CL.CyvaVio.HyperRenta.Win.Formulario.Impresiones;
using Xunit;

namespace HyperRenta.Tests
{
    /// <summary>
    /// The 14 D3 donations screen (Herramientas > Donaciones): the rows box 8 of the F22 reads, and
    /// its print. The screen is fed what DonacionBll would return.
    /// </summary>
    [Collection("WinForms")]
    public class DonacionesTests
    {
        [Fact]
        public void Don14D3_DosGuardadosFallidosDanElMismoErrorDelHost()
        {
            PantallasHerramientas.Contexto("14 D3");
            using (var frm = new FrmDon14D3())
            {
                var detalle = new List<DonacionDetalleDto> { new DonacionDetalleDto { MontoGastoNoAfectoAct = 50000 } };
                SqlZ.ClrPar();
                // Each save stops at SQL Server; a failed one leaves no parameter ("Parámetro
                // duplicado") for the next.
                var errores = Enumerable.Range(0, 2).Select(i => Assert.Throws<TargetInvocationException>(() => PantallasHerramientas.Llamar(frm, "GuardarDonaciones14D3",
                    (int)Constantes.TablaDonaciones.DonaSocialesAlcoholDrogas, detalle)).InnerException.Message);

                Assert.All(errores, e => Assert.StartsWith("Problema al abrir BD con conexión", e));
            }
        }

        [Fact]
        public void Don14D3_VerInformeEntregaElDetalleAlInforme()
        {
            PantallasHerramientas.Contexto("14 D3");
            var fila = new DonacionDetalleDto { Fecha = new DateTime(2022, 6, 30), MontoGastoAceptado = 100000 };
            FrmImpresionGenerica impresion;
            using (var frm = new FrmDon14D3())
            {
                PantallasHerramientas.Llamar(frm, "MostrarDetalle", new List<DonacionDetalleDto> { fila });
                impresion = PantallasHerramientas.Imprimir(frm, "btnVerInforme_Click");
            }

            Assert.Equal(Constantes.TipoImpresion.ImpDetDon, impresion.TipoImpresion);
            Assert.Same(fila, impresion.ImpDetDon.Single());
        }
    }
}
