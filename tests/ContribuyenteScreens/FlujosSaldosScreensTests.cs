using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Win.Formulario.Distribuciones;
using CL.CyvaVio.HyperRenta.Win.Formulario.General;
using CL.CyvaVio.HyperRenta.Win.Formulario.General.ControlRentasRetiradas;
using CL.CyvaVio.HyperRenta.Win.Formulario.General.SaldosIniciales;
using CL.CyvaVio.HyperRenta.Win.Formulario.Rec14RazonabilidadCPT;
using CL.CyvaVio.HyperRenta.Win.Formulario.RLI;
using Xunit;

namespace HyperRenta.Tests
{
    [Collection("WinForms")]
    public class FlujosSaldosScreensTests
    {
        [Fact]
        public void SaldoInicial_RechazaCreditoNegativo()
        {
            PantallasContribuyente.Contexto();
            using (var frm = PantallasContribuyente.Abrir(new FrmSaldoInicial(false)))
            {
                var dgv = PantallasContribuyente.Grilla(frm);
                // The row is found by its Propiedad, not by position, so the expected row number
                // follows the grid's order. First throws if no row has that Propiedad.
                var fila = dgv.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Propiedad"].Value == "Credito01Ipe");
                dgv.Rows[0].Cells["Monto"].Value = "-500";   // RAI may be negative
                fila.Cells["Monto"].Value = "-100";

                // Index counts from 0 and the message counts from 1.
                Assert.Equal(new[] { "Advertencia!|Fila " + (fila.Index + 1) + ": El saldo de un crédito no puede ser negativo." },
                             PantallasContribuyente.Clic(frm, "btnGuardar"));
            }
        }

        [Fact]
        public void DistribucionEmpresa_RechazaRetiroFueraDelAnioComercial()
        {
            PantallasContribuyente.Contexto();
            using (var frm = PantallasContribuyente.Abrir(new FrmDistribucionEmpresa()))
            {
                var dgv = PantallasContribuyente.Grilla(frm, "dgvRetiros");
                ((DataGridViewComboBoxColumn)dgv.Columns["IdPersona"]).DataSource = new List<ComboBoxItem> { new ComboBoxItem(7, "SOCIO") };
                ((DataGridViewComboBoxColumn)dgv.Columns["TipoConcepto"]).DataSource = new List<ComboBoxItem> { new ComboBoxItem(1, "Retiro") };
                PantallasContribuyente.Clic(frm, "btnAgregar");
                var row = dgv.Rows[0];
                // The date is day-month-year. The year 2021 lies outside the commercial year 2022
                // that the message names.
                row.Cells["Fecha"].Value = "10-05-2021";
                row.Cells["IdPersona"].Value = 7;
                row.Cells["TipoConcepto"].Value = 1;
                row.Cells["MontoHist"].Value = "1000";

                Assert.Equal(new[] { "Advertencia!|Fila 1: La fecha debe corresponder al año comercial 2022." }, PantallasContribuyente.Clic(frm, "btnGuardar"));
            }
        }

        [Fact]
        public void Percepciones_RechazaCertificadoRepetidoDeUnaEmpresa()
        {
            PantallasContribuyente.Contexto();
            using (var frm = PantallasContribuyente.Abrir(new FrmPercepciones()))
            {
                var dgv = PantallasContribuyente.Grilla(frm);
                // Both rows get the same certificate number and company RUT. The first row passes
                // and the second is refused as "Fila 2".
                for (int i = 0; i < 2; i++)
                {
                    PantallasContribuyente.Clic(frm, "btnAgregar");
                    dgv.Rows[i].Cells["Fecha"].Value = "31-03-2022";
                    dgv.Rows[i].Cells["NumCertificado"].Value = "5";
                    dgv.Rows[i].Cells["RutEmpresa"].Value = "76.123.456-0";
                    dgv.Rows[i].Cells["TipoRegimenEmpresa"].Value = 1;
                }

                Assert.Equal(new[] { "Advertencia!|Fila 2: El certificado ya fue ingresado para esa empresa." }, PantallasContribuyente.Clic(frm, "btnGuardar"));
            }
        }

        [Fact]
        public void AtribucionesTerceros_RechazaRutInvalido()
        {
            PantallasContribuyente.Contexto();
            using (var frm = PantallasContribuyente.Abrir(new FrmAtribucionesTerceros()))
            {
                var dgv = PantallasContribuyente.Grilla(frm);
                PantallasContribuyente.Clic(frm, "btnAgregar");
                dgv.EndEdit();   // the new row's first cell opens its editor; typing goes through the cell value here
                dgv.Rows[0].Cells["Nombre"].Value = "TERCERO";
                // This is the taxpayer's number from Contexto with check digit 5 instead of 0.
                dgv.Rows[0].Cells["Rut"].Value = "76.123.456-5";

                Assert.Equal(new[] { "Advertencia!|Fila 1: El RUT no es válido." }, PantallasContribuyente.Clic(frm, "btnGuardar"));
            }
        }

        [Fact]
        public void IngresoDirectoINR_RechazaMontoNegativo()
        {
            PantallasContribuyente.Contexto();
            using (var frm = PantallasContribuyente.Abrir(new FrmIngresoDirectoINR()))
            {
                // The sign is given by the concept: row 2 is a loss and is entered as a positive amount.
                PantallasContribuyente.Grilla(frm).Rows[1].Cells["Monto"].Value = "-500";

                Assert.Equal(new[] { "Advertencia!|Fila 2: El monto debe ser un número entero positivo." }, PantallasContribuyente.Clic(frm, "btnGuardar"));
            }
        }

        [Fact]
        public void MovimientosRRE_RechazaReorganizacionFueraDelAnioComercial()
        {
            PantallasContribuyente.Contexto();
            using (var frm = PantallasContribuyente.Abrir(new FrmMovimientosRREporReorganizaciones()))
            {
                var dgv = PantallasContribuyente.Grilla(frm);
                PantallasContribuyente.Clic(frm, "btnAgregar");
                dgv.Rows[0].Cells["tipReo"].Value = "divisi";
                dgv.Rows[0].Cells["fecha"].Value = "15-03-2021";
                // Only the date is set outside the commercial year, and the expected message names
                // that date.
                dgv.Rows[0].Cells["renAfe"].Value = "-1000";

                Assert.Equal(new[] { "Advertencia!|Fila 1: La fecha debe corresponder al año comercial 2022." }, PantallasContribuyente.Clic(frm, "btnGuardar"));
            }
        }

        [Fact]
        public void ControlRentasRetiradas_RechazaEmpresaRepetida()
        {
            PantallasContribuyente.Contexto();
            using (var frm = PantallasContribuyente.Abrir(new FrmControlRentasRetiradas()))
            {
                var dgv = PantallasContribuyente.Grilla(frm);
                for (int i = 0; i < 2; i++)
                {
                    PantallasContribuyente.Clic(frm, "btnAgregar");
                    // As in AtribucionesTerceros, this closes the editor the new row opens so the
                    // values below are kept.
                    dgv.EndEdit();
                    // The same RUT goes in both rows. The repeat is reported on the second row.
                    dgv.Rows[i].Cells["rutEmp"].Value = "76.123.456-0";
                    dgv.Rows[i].Cells["nomEmp"].Value = "EMPRESA EN TERMINO";
                }

                Assert.Equal(new[] { "Advertencia!|Fila 2: La empresa ya fue ingresada." }, PantallasContribuyente.Clic(frm, "btnGuardar"));
            }
        }
    }
}
