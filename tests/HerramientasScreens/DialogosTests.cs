using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.Formulario.General;
using CL.CyvaVio.HyperRenta.Win.Formulario.JuicioTributarios;
using Xunit;

namespace HyperRenta.Tests
{
    /// <summary>
    /// The dialogs FrmFur and FrmRetencionIARegB open, fed as their callers feed them.
    /// </summary>
    [Collection("WinForms")]
    public class DialogosTests
    {
        [Fact]
        public void RemAnterior_RechazaMontoNegativo()
        {
            PantallasHerramientas.Contexto();
            using (var frm = new FrmRemAnterior { InfoSocDto = new FiltroPrincFurDto { RutSoc = "12345678-5" } })
            {
                var dgv = PantallasHerramientas.Control<DataGridView>(frm, "dgvRemanente");
                // The only negative value, -10, must be flagged on the RetiroIngNoRtaAis cell.
                dgv.Rows.Add(1, "76000000-0", "Acciones", "Dividendo", "31/03/2021", "-10", "0", "0", "0", "0");

                PantallasHerramientas.Llamar(frm, "Guardar");

                Assert.Equal("El monto debe ser un número entero mayor o igual a cero.", dgv.Rows[0].Cells["RetiroIngNoRtaAis"].ErrorText);
            }
        }

        [Fact]
        public void ReinvRecib_RechazaRutDeEmpresaInvalido()
        {
            PantallasHerramientas.Contexto();
            using (var frm = new FrmReinvRecib())
            {
                // "12.345.678-0" has a wrong check digit. "12345678-5", used elsewhere, is valid.
                PantallasHerramientas.Control<TextBox>(frm, "txtRutEmpresa").Text = "12.345.678-0";
                PantallasHerramientas.Control<TextBox>(frm, "txtRetiroAis").Text = "1.000";

                PantallasHerramientas.Llamar(frm, "Agregar");

                Assert.Equal("Debe ingresar un RUT válido de la empresa fuente.", PantallasHerramientas.Error(frm, "txtRutEmpresa"));
                // "1.000" with a thousands dot is accepted. Only the RUT is flagged.
                Assert.Equal("", PantallasHerramientas.Error(frm, "txtRetiroAis"));
            }
        }

        [Fact]
        public void FurRecuadro9_ListaLosCodigosEnOrden()
        {
            PantallasHerramientas.Contexto();
            using (var frm = new FrmFur_Recuadro9())
            {
                PantallasHerramientas.Llamar(frm, "MostrarRecuadro", new Recuadro9Dto { COD1160 = 2500, COD1174 = 7 });

                var filas = PantallasHerramientas.Control<DataGridView>(frm, "dgvRecuadro").Rows.Cast<DataGridViewRow>().ToList();
                Assert.Equal("1160", filas.First().Cells["Codigo"].Value);
                Assert.Equal("2.500", filas.First().Cells["Monto"].Value);
                // Codes are compared as integers, so "893" sorts before "1145".
                Assert.Equal(filas.Select(r => int.Parse((string)r.Cells["Codigo"].Value)).OrderBy(c => c), filas.Select(r => int.Parse((string)r.Cells["Codigo"].Value)));
            }
        }

        [Fact]
        public void IngresoManualRetF50_RechazaRetencionNegativa()
        {
            PantallasHerramientas.Contexto();
            using (var frm = new FrmIngresoManualRetF50())
            {
                // listaSource is set before Load, as the caller does.
                frm.listaSource = new List<RetencionF50Dto>
                {
                    new RetencionF50Dto { Orden = 1, Mes = "Marzo", OrdenMes = 3 },
                    new RetencionF50Dto { Orden = 2, Mes = "Marzo", OrdenMes = 3, Rut = 12345678, DvRut = "5", Nombre = "ACCIONISTA", RetencionIAPagarHrRab = 350 }
                };
                PantallasHerramientas.Llamar(frm, "FrmIngresoManualRetF50_Load", null, EventArgs.Empty);
                var dgv = PantallasHerramientas.Control<DataGridView>(frm, "dgvRetenciones");
                dgv.Rows[0].Cells["RetUsuario"].Value = "-1";

                PantallasHerramientas.Llamar(frm, "Guardar");

                // Two items go in and one grid row comes out. The refusal keeps that row and marks
                // its RetUsuario cell.
                Assert.Equal(1, dgv.Rows.Count);
                Assert.Equal("La retención debe ser un número entero mayor o igual a cero.", dgv.Rows[0].Cells["RetUsuario"].ErrorText);
            }
        }

        [Fact]
        public void RenLibRetIA_RechazaRutInvalido()
        {
            PantallasHerramientas.Contexto();
            using (var frm = new FrmRenLibRetIA())
            {
                var dgv = PantallasHerramientas.Control<DataGridView>(frm, "dgvRentas");
                dgv.Rows.Add("12.345.678-0", "31/03/2022", "Dividendo", "1.000", "0", "0", "0", "0");

                PantallasHerramientas.Llamar(frm, "Guardar");

                Assert.Equal("Debe ingresar un RUT válido.", dgv.Rows[0].Cells["rutdvContrib"].ErrorText);
                // The date cell stays clear, so only the RUT fails.
                Assert.Equal("", dgv.Rows[0].Cells["fechaMovimie"].ErrorText);
            }
        }
    }
}
