using System;
using System.Collections.Generic;
using System.IO;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Win;
using Xunit;

namespace HyperRenta.Tests
{
    /// <summary>
    /// The three file imports, each run on a small file made for it and answered as a user would
    /// (file chosen, warning accepted). Only the paths that end before the taxpayer database are
    /// run here.
    /// </summary>
    [Collection("WinForms")]
    public class CargaArchivoTests
    {
        /// <summary>
        /// Each call writes a new temp file with a unique name. With no lines, the file is empty.
        /// </summary>
        private static string Archivo(params string[] lineas)
        {
            var ruta = Path.Combine(Path.GetTempPath(), "cargaarchivo_" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(ruta, lineas);
            return ruta;
        }

        [Fact]
        public void CPTSimp_ListaCadaErrorConSuLineaYColumna()
        {
            PantallasHerramientas.Contexto("14 D3");
            // The first line is a header and the first data line is valid. Each line after it
            // breaks one rule: an unknown method, a date outside the year, an empty description, a
            // negative amount, and only two columns.
            var ruta = Archivo(
                "Metodo;Item;Fecha;Descripcion;Monto",
                "VA;AC;15/03/2022;Capital inicial;1.000.000",
                "XX;AC;15/03/2022;Aporte;100",
                "VA;DC;15/03/2021;Depreciación;100",
                "VA;CAP;15/03/2022;;100",
                "VA;OAA;15/03/2022;Reajuste;-5",
                "VA;AC");
            // Starts as true so the assert proves CargarArchivo itself returned false.
            bool resultado = true;

            // The path answers the file dialog. The first answer recorded is the overwrite
            // warning, which is accepted.
            var respuestas = PantallasHerramientas.Responder(() => resultado = new CargaArchivoCPTSimp().CargarArchivo(), ruta);

            Assert.False(resultado);
            Assert.Equal(new[]
            {
                "Advertencia|Al cargar este archivo, se perderá toda la información ingresada en CPT Simplificado.\n¿Desea Continuar?",
                "3|1|El Método \"XX\" no está en el listado",
                "4|2|El Año ingresado no corresponde",
                "5|3|Debe ingresar la Descripción",
                "6|4|El Monto ingresado debe ser mayor a cero",
                "7|0|La cantidad de columnas deben ser 5"
            }, respuestas);
        }

        [Fact]
        public void RLI_RechazaArchivoSinFilas()
        {
            PantallasHerramientas.Contexto();
            var ruta = Archivo();
            bool resultado = true;

            var respuestas = PantallasHerramientas.Responder(() => resultado = new CargaArchivoRLI().CargarArchivo(), ruta);

            Assert.False(resultado);
            // Index 1, because index 0 is the accepted warning.
            Assert.Equal("Error Validación|El archivo seleccionado no contiene filas, por favor seleccione un archivo válido", respuestas[1]);
        }

        [Theory]
        [InlineData("14 A", "A6", 110)]
        [InlineData("14 G", "A6", 1107)]
        [InlineData("14 G", "B9", 0)]
        public void RLI_CadaCodigoVaASuLineaSegunRegimen(string regimen, string codigo, int ecoEsperado)
        {
            PantallasHerramientas.Contexto(regimen);
            // Est_Id → Eco_Id of the taxpayer's tree, as FuncionesDB.SqlRows_ListEstIdToEcoId gives it.
            var arbol = new SqlRows
            {
                new SqlRow { { "Est_Id", 10 }, { "Eco_Id", 110 } },
                new SqlRow { { "Est_Id", 1107 }, { "Eco_Id", 1107 } },
                new SqlRow { { "Est_Id", 763 }, { "Eco_Id", 7630 } }
            };
            // The regime decides the line. In 14 A, A6 reaches Est_Id 10 and so Eco_Id 110. In 14
            // G it reaches 1107. In 14 G, B9 yields 0.
            var fila = new Rli_14A_14G_Dto(arbol, (CodsRLI)Enum.Parse(typeof(CodsRLI), codigo), new DateTime(2022, 3, 15), "Ajuste", 1000);

            Assert.Equal(ecoEsperado, fila.IdEstContrib);
        }

        [Theory]
        [InlineData(0L, "El archivo seleccionado no contiene filas, por favor seleccione un archivo válido")]
        [InlineData(62500001L, "El tamaño del archivo (62.500.001 bytes), supera el máximo permitido")]
        public void RLI14D_RechazaArchivoVacioODemasiadoGrande(long largo, string mensaje)
        {
            PantallasHerramientas.Contexto("14 D3");
            var ruta = Archivo();
            // SetLength sizes the file without writing it. The message formats the size with dots:
            // 62500001 becomes "62.500.001".
            using (var fs = new FileStream(ruta, FileMode.Open)) fs.SetLength(largo);
            bool resultado = true;

            var respuestas = PantallasHerramientas.Responder(() => resultado = new CargaArchivoRLI14D().CargarArchivo(), ruta);

            Assert.False(resultado);
            Assert.Equal("Error Validación|" + mensaje, respuestas[1]);
        }
    }
}
