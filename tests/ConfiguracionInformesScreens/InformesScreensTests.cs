using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Win.Formulario.Certificados;
using CL.CyvaVio.HyperRenta.Win.Formulario.DDJJ;
using CL.CyvaVio.HyperRenta.Win.Formulario.DDJJ1926;
using CL.CyvaVio.HyperRenta.Win.Formulario.General;
using CL.CyvaVio.HyperRenta.Win.Formulario.RegistrosEmpresariales;
using Xunit;

namespace HyperRenta.Tests
{
    /// <summary>
    /// The Informes y Controles screens and FrmAnexo2B's box dialogs, built as their callers
    /// build them and fed what their Bll returns.
    /// </summary>
    [Collection("WinForms")]
    public class InformesScreensTests
    {
        [Fact]
        public void DetIdpcVoluntario_RechazaPagoMayorQueLasRentasSinCredito()
        {
            PantallasConfiguracion.Contexto();
            // Rate in percent used to gross up the voluntary payment; the expected 1.000 and 270
            // depend on it being 27.
            VarGlobal.TasaReg14A = 27;
            using (var frm = new FrmDetIdpcVoluntario())
            {
                var personas = new List<DetIdpcVolDto>
                {
                    new DetIdpcVolDto { Rut = 1, NombrePersona = "A", MontoCredAfectosSin = 600 },
                    new DetIdpcVolDto { Rut = 2, NombrePersona = "B", MontoCredAfectosSin = 400 }
                };
                PantallasConfiguracion.Llamar(frm, "Mostrar", new DetIdpcVolDto { MontoPago = 730 }, personas);

                // 730 spread 438/292; base 730 / (1 - 0,27) = 1.000 and tax 270.
                var control = PantallasConfiguracion.Control<DataGridView>(frm, "dgvControl");
                // Control rows are addressed by position: row 7 holds the base, row 8 the tax.
                Assert.Equal("1.000", control.Rows[7].Cells["Monto"].Value);
                Assert.Equal("270", control.Rows[8].Cells["Monto"].Value);
                Assert.Equal(new long[] { 438, 292 }, personas.Select(p => p.MontoPagoDistribuido));

                // Row index 5 is reported as "Fila 6"; 1.001 exceeds the 600 + 400 = 1.000 of
                // rentas afectas sin crédito.
                control.Rows[5].Cells["Monto"].Value = "1.001";
                Assert.Equal(new[] { "Advertencia!|Fila 6: El pago voluntario no puede superar el total de rentas afectas sin crédito." },
                             PantallasConfiguracion.Dialogos(() => PantallasConfiguracion.Llamar(frm, "Guardar")));
            }
        }

        [Fact]
        public void DetRaiFinal_RechazaSaldoNegativo()
        {
            PantallasConfiguracion.Contexto();
            using (var frm = new FrmDetRaiFinal())
            {
                // 500 - 100 = 400 lands in row index 9.
                PantallasConfiguracion.Llamar(frm, "Mostrar", new DeterRaiFinalDto { CapPropioTribPositivo = 500, RegREXPositivo = 100 });
                var dgv = PantallasConfiguracion.Control<DataGridView>(frm, "dgv");
                Assert.Equal("400", dgv.Rows[9].Cells["Monto"].Value);

                // Row index 7 is reported as "Fila 8".
                dgv.Rows[7].Cells["Monto"].Value = "-10";
                Assert.Equal(new[] { "Advertencia!|Fila 8: El monto de \"(-) Saldo del FUR\" no puede ser negativo." },
                             PantallasConfiguracion.Dialogos(() => PantallasConfiguracion.Llamar(frm, "Guardar")));
            }
        }

        [Fact]
        public void Anexo1A_ArmaElArbolConLaSumaDeCadaGrupo()
        {
            PantallasConfiguracion.Contexto();
            using (var frm = new FrmAnexo1A())
            {
                // Children arrive out of order and are shown by Orden; the root shows their sum
                // 1000 - 200 = 800, negatives in parentheses and thousands with a dot.
                PantallasConfiguracion.Llamar(frm, "Mostrar", new List<ArbolAnexoDto>
                {
                    new ArbolAnexoDto { Id = 1, Parent = 0, Descripcion = "RAI" },
                    new ArbolAnexoDto { Id = 3, Parent = 1, Orden = 2, Descripcion = "Retiros", Monto = -200 },
                    new ArbolAnexoDto { Id = 2, Parent = 1, Orden = 1, Descripcion = "Saldo", Monto = 1000 }
                });

                var raiz = PantallasConfiguracion.Control<TreeView>(frm, "tvAnexo").Nodes.Cast<TreeNode>().Single();
                Assert.Equal("RAI: 800", raiz.Text);
                Assert.Equal(new[] { "Saldo: 1.000", "Retiros: (200)" }, raiz.Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Theory]
        [InlineData(typeof(FrmAnexo2B_Recuadro15), typeof(Recuadro1514ADto), "1200")]
        [InlineData(typeof(FrmAnexo2B_Recuadro16), typeof(Recuadro1614ADto), "1270")]
        [InlineData(typeof(FrmAnexo2B_Recuadro20), typeof(Recuadro2014D3Dto), "1451")]
        [InlineData(typeof(FrmAnexo2B_Recuadro21), typeof(Recuadro2114D3Dto), "1495")]
        public void Anexo2BRecuadro_ListaLosCodigosConSuParteDeReorganizaciones(Type tipoForm, Type tipoDto, string primerCodigo)
        {
            // All four boxes are built under regime 14 D3.
            PantallasConfiguracion.Contexto("14 D3");
            using (var frm = (Form)Activator.CreateInstance(tipoForm))
            {
                var recuadro = Activator.CreateInstance(tipoDto);
                var especiales = Activator.CreateInstance(tipoDto);
                // Each DTO exposes the box code as a long property "COD" + code, reached by name.
                tipoDto.GetProperty("COD" + primerCodigo).SetValue(recuadro, 1500L);
                tipoDto.GetProperty("COD" + primerCodigo).SetValue(especiales, 500L);
                PantallasConfiguracion.Llamar(frm, "MostrarRecuadro", recuadro, especiales);

                var fila = PantallasConfiguracion.Control<DataGridView>(frm, "dgvRecuadro").Rows[0];
                // The first row carries the code, the box total and the reorganizations part,
                // formatted with thousands separators.
                Assert.Equal(new object[] { primerCodigo, "1.500", "500" }, fila.Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            }
        }

        [Fact]
        public void Anexo4_TotalizaAgregadosYDeducciones()
        {
            PantallasConfiguracion.Contexto();
            using (var frm = new FrmAnexo4())
            {
                // Agregados 300 + 200 = 500 and deducciones 100; 5000 + 500 - 100 = 5400 agrees
                // with the figure passed last.
                PantallasConfiguracion.Llamar(frm, "Mostrar",
                    new List<DeterRentaLiquidaAnexoDto> { new DeterRentaLiquidaAnexoDto { Monto = 5000 } },
                    new List<DeterRentaLiquidaAnexoDto> { new DeterRentaLiquidaAnexoDto { Nombre = "Gastos rechazados", Monto = 300 }, new DeterRentaLiquidaAnexoDto { Nombre = "Multas", Monto = 200 } },
                    new List<DeterRentaLiquidaAnexoDto> { new DeterRentaLiquidaAnexoDto { Nombre = "Ingresos no renta", Monto = 100 } },
                    new List<DeterRentaLiquidaAnexoDto>(), 5400L);

                var filas = PantallasConfiguracion.Control<DataGridView>(frm, "dgv").Rows.Cast<DataGridViewRow>().ToDictionary(r => (string)r.Cells["Nombre"].Value, r => r.Cells["Monto"].Value);
                Assert.Equal(500L, filas["Total agregados"]);
                Assert.Equal(100L, filas["Total deducciones"]);
                Assert.Equal(5400L, filas["Renta líquida imponible"]);
            }
        }

        [Fact]
        public void ExcesoRetiro_RechazaDosSaldosDelMismoSocio()
        {
            PantallasConfiguracion.Contexto();
            using (var frm = new FrmExcesoRetiro())
            {
                PantallasConfiguracion.Llamar(frm, "MostrarSaldos", new List<ExcesoRetiroDto> { new ExcesoRetiroDto { Rut = 12345678, Dv = "5", NombreSocio = "SOCIO", MontoExceso = 1000 } });
                // The typed RUT 12.345.678-5 is the saved socio's 12345678 with Dv 5, so the new
                // row 2 is a duplicate.
                PantallasConfiguracion.Control<DataGridView>(frm, "dgvSaldos").Rows.Add(null, "12.345.678-5", "OTRO", "50");

                Assert.Equal(new[] { "Advertencia!|Fila 2: El RUT ya tiene un saldo ingresado." },
                             PantallasConfiguracion.Dialogos(() => PantallasConfiguracion.Llamar(frm, "Guardar")));
            }
        }

        [Fact]
        public void DividendoAccionista_ConsultarSinAccionistaSeRechaza()
        {
            PantallasConfiguracion.Contexto();
            using (var frm = new FrmDividendoAccionista())
            {
                // Consulting with no shareholder chosen is refused on cmbSocio, not by dialog.
                PantallasConfiguracion.Llamar(frm, "Consultar");

                Assert.Equal("Debe seleccionar el accionista.", PantallasConfiguracion.Error(frm, "cmbSocio"));
            }
        }

        [Fact]
        public void OpeExterior_FiltraPorTipoDeRentaYTotaliza()
        {
            PantallasConfiguracion.Contexto();
            using (var frm = new FrmOpeExterior())
            {
                PantallasConfiguracion.Llamar(frm, "Mostrar", new List<FExOperacionesExteriorDto>
                {
                    new FExOperacionesExteriorDto { NomRazSocial = "A", TipoRenta = 1, RtasExterior = 1000, ImpRemesa = 100 },
                    new FExOperacionesExteriorDto { NomRazSocial = "B", TipoRenta = 2, RtasExterior = 5000, ImpRemesa = 900 }
                });
                // Index 2 leaves only the TipoRenta 2 row, and the totals count that row alone.
                PantallasConfiguracion.Control<ComboBox>(frm, "cmbTipoRenta").SelectedIndex = 2;

                Assert.Equal(new[] { "B" }, PantallasConfiguracion.Columna(PantallasConfiguracion.Control<DataGridView>(frm, "dgv"), "NomRazSocial"));
                Assert.StartsWith("Operaciones: 1   Rentas del exterior: 5.000   Impuesto pagado: 900", PantallasConfiguracion.Control<Label>(frm, "lblTotales").Text);
            }
        }

        [Fact]
        public void TerminoGiroA_SinTerminoDeGiroLoInforma()
        {
            PantallasConfiguracion.Contexto();
            using (var frm = new FrmTerminoGiroA())
            {
                // Empty DTOs yield a single explanatory row in the summary.
                PantallasConfiguracion.Llamar(frm, "Mostrar", new TermGiroBDto(), new List<RentasAtribuidasTerGiroDto>(), new RentasAtribuidasTerGiroResumenDto());

                Assert.Equal(new[] { "El contribuyente no registra término de giro en el ejercicio." },
                             PantallasConfiguracion.Columna(PantallasConfiguracion.Control<DataGridView>(frm, "dgvResumen"), "Concepto"));
            }
        }

        [Fact]
        public void AnexoDdjj1926_RechazaCuentaQueNoEstaEnElAnexo()
        {
            PantallasConfiguracion.Contexto();
            using (var frm = new FrmAnexoDDJJ1926())
            {
                PantallasConfiguracion.Llamar(frm, "Mostrar",
                    new List<Ddjj1926Dto> { new Ddjj1926Dto { NodoDesc = "Agregados", DescripcionAjuste = "Multas", MontoAjuste = 200, IdCuenta = "A1" } },
                    new List<AnexoSiiDto> { new AnexoSiiDto { CodigoAnexoSii = "A1", Descripcion = "Multas fiscales" } });
                var dgv = PantallasConfiguracion.Control<DataGridView>(frm, "dgv");
                // IdCuenta A1 is shown through the annex's description.
                Assert.Equal("Multas fiscales", dgv.Rows[0].Cells["Cuenta"].Value);

                // ZZ is not among the annex codes, so saving rejects row 1.
                dgv.Rows[0].Cells["IdCuenta"].Value = "ZZ";
                Assert.Equal(new[] { "Advertencia!|Fila 1: La cuenta ZZ no corresponde a una cuenta del anexo SII." },
                             PantallasConfiguracion.Dialogos(() => PantallasConfiguracion.Llamar(frm, "Guardar")));
            }
        }

        [Fact]
        public void ResumenDdjj1923_MuestraLaGlosaDelConcepto()
        {
            PantallasConfiguracion.Contexto();
            using (var frm = new FrmResumenDDJJ1923())
            {
                PantallasConfiguracion.Llamar(frm, "Mostrar", new List<Ddjj1923Dto>
                {
                    new Ddjj1923Dto { Concepto = 6, Monto = 1500 },
                    new Ddjj1923Dto { Concepto = 1, Monto = 9000 }
                });

                var dgv = PantallasConfiguracion.Control<DataGridView>(frm, "dgv");
                // Rows come out ordered by Concepto: 1 first, then 6 with its 1.500 in row 1.
                Assert.Equal(new[] { "Ingresos Giro Perdida Devengada", "Remuneraciones" }, PantallasConfiguracion.Columna(dgv, "Glosa"));
                Assert.Equal("1.500", dgv.Rows[1].Cells["Monto"].Value);
            }
        }

        [Fact]
        public void Recuadro12_ListaLosCodigosEnElOrdenDelRecuadro()
        {
            PantallasConfiguracion.Contexto("14 A");
            using (var frm = new Recuadro12())
            {
                PantallasConfiguracion.Llamar(frm, "MostrarRecuadro", new Recuadro12Dto { Cod1657 = 2500, Cod1140 = 7 });

                var codigos = PantallasConfiguracion.Columna(PantallasConfiguracion.Control<DataGridView>(frm, "dgvRecuadro"), "Codigo");
                // The box's fixed order puts 1657 first and 1140 seventh, whatever the amounts.
                Assert.Equal("1657", codigos[0]);
                Assert.Equal(6, codigos.IndexOf("1140"));
            }
        }
    }
}
