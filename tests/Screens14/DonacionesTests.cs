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
        public void Don14D3_GuardarEntregaLaFilaDeSuCodigoF22()
        {
            Pantalla8.Contexto("14 D3");
            var parametros = (Dictionary<string, object>)typeof(SqlZ).GetField("dctPar", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            using (var frm = new FrmDon14D3())
            {
                // The rows the save has just stored, with their CPI-updated parts.
                var detalle = new List<DonacionDetalleDto>
                {
                    new DonacionDetalleDto { MontoGastoAceptadoAct = 100000, MontoGastoNoAfectoAct = 50000, MontoGastoRechazadoAct = 20000 },
                    new DonacionDetalleDto { MontoGastoAfectoAct = 30000, MontoGastoNoAfectoAct = 10000 }
                };
                SqlZ.ClrPar();
                try
                {
                    // The writer's command stops at SQL Server with its parameters bound.
                    Assert.Throws<TargetInvocationException>(() => Pantalla8.Llamar(frm, "GuardarDonaciones14D3", (int)Constantes.TablaDonaciones.DonaSocialesAlcoholDrogas, detalle));

                    Assert.Equal(5, parametros["codigo"]);
                    Assert.Equal(60000L, parametros["parteDerecho"]);
                    Assert.Equal(20000L, parametros["gastoRechazado"]);
                    Assert.Equal(210000L, parametros["totalDonado"]);
                }
                finally
                {
                    SqlZ.ClrPar();
                }
            }
        }

        [Fact]
        public void Don14D3_VerInformeEntregaElDetalleAlInforme()
        {
            Pantalla8.Contexto("14 D3");
            var fila = new DonacionDetalleDto { Fecha = new DateTime(2022, 6, 30), MontoGastoAceptado = 100000 };
            FrmImpresionGenerica impresion;
            using (var frm = new FrmDon14D3())
            {
                Pantalla8.Llamar(frm, "MostrarDetalle", new List<DonacionDetalleDto> { fila });
                impresion = Pantalla8.Imprimir(frm, "btnVerInforme_Click");
            }

            Assert.Equal(Constantes.TipoImpresion.ImpDetDon, impresion.TipoImpresion);
            Assert.Same(fila, impresion.ImpDetDon.Single());
        }
    }
}
