using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.Formulario.Creditos;
using CL.CyvaVio.HyperRenta.Win.Formulario.CPTSImplificado;
using CL.CyvaVio.HyperRenta.Win.Formulario.Donaciones;
using CL.CyvaVio.HyperRenta.Win.Formulario.General;
using CL.CyvaVio.HyperRenta.Win.Formulario.ISFUT;
using CL.CyvaVio.HyperRenta.Win.Formulario.Rec14RazonabilidadCPT;
using CL.CyvaVio.HyperRenta.Win.Formulario.RLI;
using Xunit;

namespace HyperRenta.Tests
{
    /// <summary>
    /// The Herramientas screens. There is no taxpayer database here, so each test feeds a screen
    /// what its Bll would return, or types into it, and checks what the screen does with it.
    /// </summary>
    [Collection("WinForms")]
    public class HerramientasScreensTests
    {
        [Fact]
        public void Rli_LineaDirectaRechazaMontoNegativo()
        {
            PantallasHerramientas.Contexto();
            using (var frm = new FrmRli())
            {
                // No IdPlantilla, so this is a direct-entry line with an editable amount.
                PantallasHerramientas.Llamar(frm, "MostrarDetalle", new EstructuraDto { Id = 10, IdEstructuraContrib = 110, Imputable = true, Descripcion = "Ingresos del giro" });
                PantallasHerramientas.Control<TextBox>(frm, "txtMonto").Text = "-5";

                PantallasHerramientas.Llamar(frm, "GuardarMonto");

                Assert.Equal("El monto debe ser un número entero mayor o igual a cero.", PantallasHerramientas.Error(frm, "txtMonto"));
            }
        }

        [Fact]
        public void CreditoImpuesto_MuestraElMontoGuardadoEnSuNodo()
        {
            PantallasHerramientas.Contexto();
            using (var frm = new FrmCreditoImpuesto())
            {
                PantallasHerramientas.Llamar(frm, "MostrarArbol", new List<CreditosIngDto>
                {
                    new CreditosIngDto { Id = 1, Parent = 0, Descripcion = "Créditos", Orden = 1 },
                    new CreditosIngDto { Id = 2, Parent = 1, Descripcion = "Crédito SENCE", NodoHoja = true, Orden = 1 }
                });

                // FrmIngresoCredImpGen calls this after saving a leaf.
                frm.RefreshMontoTreeView(2, 1500);

                // Parent 0 is the root, so "Crédito SENCE" is the first child of the first node.
                // Its text is the description, three spaces and the amount with dots.
                var nodo = PantallasHerramientas.Control<TreeView>(frm, "tvCreditos").Nodes[0].Nodes[0];
                Assert.Equal("Crédito SENCE   1.500", nodo.Text);
            }
        }

        [Fact]
        public void CPTSimpli_TotalSumaLasLineasConSuSigno()
        {
            PantallasHerramientas.Contexto();
            using (var frm = new FrmCPTSimpli())
            {
                PantallasHerramientas.Llamar(frm, "MostrarResumen", new List<CPTSimplificadoDto>
                {
                    new CPTSimplificadoDto { Id = 11, Nombre = "+ Capital Aportado", Monto = 1000000 },
                    new CPTSimplificadoDto { Id = 12, Nombre = "- Retiros", Monto = -250000 }
                });

                // Monto carries the sign; the + and - in Nombre are only labels. 1000000 +
                // (-250000) = 750000.
                Assert.Equal("Capital propio tributario simplificado: 750.000", PantallasHerramientas.Control<Label>(frm, "lblTotal").Text);
            }
        }

        [Fact]
        public void RentasFuenteExtranjera_RechazaParticipacionSobre100()
        {
            PantallasHerramientas.Contexto();
            using (var frm = new FrmRentasFuenteExtranjera())
            {
                var chile = new List<TransversalGenDto> { new TransversalGenDto { Id = 1, Descripcion = "ARGENTINA" } };
                var div = new FExDivRetUtilidadesDto { NomRazSocial = "FILIAL SA", IdPais = 1, IdOperacion = 1, PorcentPart = 150, FechaRenta = new DateTime(2022, 6, 30) };
                PantallasHerramientas.Llamar(frm, "CargarListas", chile, chile, chile, chile, new List<FExDivRetUtilidadesDto> { div }, new List<FExEstPermanenteDto>(), new List<FExMarcaAsesoriaServDto>());
                // Creates the form's handles so the grids filled by CargarListas hold their rows
                // when Guardar reads them.
                frm.CreateControl();

                PantallasHerramientas.Llamar(frm, "Guardar");

                // The error goes on the row, not on a cell. 150 is outside 0 to 100.
                Assert.Equal("El porcentaje de participación debe estar entre 0 y 100.", PantallasHerramientas.Control<DataGridView>(frm, "dgvDivRet").Rows[0].ErrorText);
            }
        }

        [Fact]
        public void Don14D3_RechazaDonacionSinMonto()
        {
            PantallasHerramientas.Contexto("14 D3");
            using (var frm = new FrmDon14D3())
            {
                // The added row is left empty: its date passes, and only the missing total is
                // refused.
                PantallasHerramientas.Llamar(frm, "btnAgregar_Click", null, EventArgs.Empty);

                PantallasHerramientas.Llamar(frm, "Guardar");

                var fila = PantallasHerramientas.Control<DataGridView>(frm, "dgvDonaciones").Rows[0];
                Assert.Equal("", fila.Cells["Fecha"].ErrorText);
                Assert.Equal("El total de la donación debe ser mayor a cero.", fila.Cells["Aceptado"].ErrorText);
            }
        }

        [Fact]
        public void TerminoGiro14D8_RechazaActivoNoNumerico()
        {
            PantallasHerramientas.Contexto("14 D8");
            using (var frm = new FrmTerminoGiro14D8())
            {
                // "12a" is not a whole number. The untouched txtOtrosActivos passes.
                PantallasHerramientas.Control<TextBox>(frm, "txtActivoRealizable").Text = "12a";

                PantallasHerramientas.Llamar(frm, "Guardar");

                Assert.Equal("El monto debe ser un número entero mayor o igual a cero.", PantallasHerramientas.Error(frm, "txtActivoRealizable"));
                Assert.Equal("", PantallasHerramientas.Error(frm, "txtOtrosActivos"));
            }
        }

        [Fact]
        public void RetencionIA14D8_CierraConFilaDeTotales()
        {
            PantallasHerramientas.Contexto("14 D8");
            using (var frm = new FrmRetencionIA_14D8())
            {
                PantallasHerramientas.Llamar(frm, "MostrarRetenciones", new List<RetencionIA_14D8Dto>
                {
                    new RetencionIA_14D8Dto("ACCIONISTA A", 12345678, "5", 1000000, 0, 0, 0, 0),
                    new RetencionIA_14D8Dto("ACCIONISTA B", 9876543, "3", 2000000, 50000, 0, 0, 0)
                });

                // The totals row follows the two data rows. RentaAfecta is 1000000 + 2000000 =
                // 3000000.
                var total = PantallasHerramientas.Control<DataGridView>(frm, "dgvRetencion").Rows[2];
                Assert.Equal("TOTAL", total.Cells["NombrePropietario"].Value);
                Assert.Equal("3.000.000", total.Cells["RentaAfecta"].Value);
                Assert.Equal("1.000.000", total.Cells["ImpAdicRe"].Value);
            }
        }

        [Fact]
        public void ISFUT_RechazaFechaDePagoRepetida()
        {
            PantallasHerramientas.Contexto();
            using (var frm = new FrmISFUT())
            {
                var dgv = PantallasHerramientas.Control<DataGridView>(frm, "dgvIsfut");
                dgv.Rows.Add("15/03/2022", "1.000.000", "0", "0");
                // Same date twice: the first row stays clear and only the repeat is flagged.
                dgv.Rows.Add("15/03/2022", "500.000", "0", "0");

                PantallasHerramientas.Llamar(frm, "Guardar");

                Assert.Equal("", dgv.Rows[0].Cells["diaPago"].ErrorText);
                Assert.Equal("No se puede repetir la fecha de pago.", dgv.Rows[1].Cells["diaPago"].ErrorText);
            }
        }

        [Fact]
        public void Rec14_SoloLosCodigosDelUsuarioSeEditanYNoNegativos()
        {
            PantallasHerramientas.Contexto();
            using (var frm = new FrmRec14RazonabilidadCPT())
            {
                // Only Cod1145 is given. Its row is read-only, while 893 is one the user types,
                // and here it is given -1.
                PantallasHerramientas.Llamar(frm, "MostrarRecuadro", new Recuadro14Dto { Cod1145 = 5000000 });
                var filas = PantallasHerramientas.Control<DataGridView>(frm, "dgvRecuadro").Rows.Cast<DataGridViewRow>().ToList();
                var cpt = filas.Single(r => (string)r.Cells["Codigo"].Value == "1145");
                var rliSiguiente = filas.Single(r => (string)r.Cells["Codigo"].Value == "893");
                rliSiguiente.Cells["Monto"].Value = "-1";

                PantallasHerramientas.Llamar(frm, "Guardar");

                Assert.True(cpt.ReadOnly);
                Assert.False(rliSiguiente.ReadOnly);
                Assert.Equal("El monto debe ser un número entero mayor o igual a cero.", rliSiguiente.Cells["Monto"].ErrorText);
            }
        }
    }
}
