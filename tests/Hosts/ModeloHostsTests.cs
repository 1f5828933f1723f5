using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;
using Xunit;

namespace HyperRenta.Tests
{
    /// <summary>
    /// The data layer joined to its hosts: the EF model metadata embedded in Data, the Win
    /// program's App.config and the SQL Server scripts shipped beside the program.
    /// </summary>
    public class ModeloHostsTests
    {
        /// <summary>
        /// The build output, where the program's config file and the scripts land.
        /// </summary>
        private static string Salida
        {
            get { return Path.GetDirectoryName(new Uri(typeof(ModeloHostsTests).Assembly.CodeBase).LocalPath); }
        }

        [Fact]
        public void Contextos_ConLaConfiguracionDelPrograma_MapeanCadaDbSet()
        {
            // The Win program's config (exe, or dll while Win still builds as a library) is loaded
            // into a domain of its own, as the program would read it.
            string config = new[] { "CL.CyvaVio.HyperRenta.Win.exe.config", "CL.CyvaVio.HyperRenta.Win.dll.config" }
                .Select(f => Path.Combine(Salida, f)).FirstOrDefault(File.Exists);
            Assert.NotNull(config);

            var dominio = AppDomain.CreateDomain("hosts", null,
                new AppDomainSetup { ApplicationBase = Salida, ConfigurationFile = config });
            try
            {
                var sonda = (SondaModelo)dominio.CreateInstanceAndUnwrap(
                    typeof(SondaModelo).Assembly.FullName, typeof(SondaModelo).FullName);
                Assert.Empty(sonda.FaltasDeMapeo());
            }
            finally
            {
                AppDomain.Unload(dominio);
            }
        }

        /// <summary>
        /// Every table and column of the store model, and the columns only the program's raw SQL
        /// (SqlZ) uses, given as "table.column".
        /// </summary>
        [Theory]
        [InlineData("Modelo.Hr14BdModel.ssdl", "HrRabBd_VE.sql", new[] { "ShrT_EstructuraContrib.MontoAgrupado",
            "ShrT_Donaciones14D3.codigo", "ShrT_Donaciones14D3.parteDerecho", "ShrT_Donaciones14D3.gastoRechazado", "ShrT_Donaciones14D3.totalDonado" })]
        [InlineData("ModeloCrossCutting.HrRabCcBdModel.ssdl", "HrRabCcBd_VE.sql", new string[0])]
        public void Scripts_CreanCadaTablaYColumnaDelModeloDeAlmacen(string ssdl, string script, string[] columnasSql)
        {
            var tablas = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
            string texto = File.ReadAllText(Path.Combine(Salida, script));
            foreach (Match t in Regex.Matches(texto, @"CREATE TABLE \[dbo\]\.\[(?<t>[^\]]+)\]\s*\((?<c>.*?)\n\);", RegexOptions.Singleline))
                tablas[t.Groups["t"].Value] = new HashSet<string>(
                    Regex.Matches(t.Groups["c"].Value, @"^\s*\[(?<n>[^\]]+)\]", RegexOptions.Multiline).Cast<Match>().Select(m => m.Groups["n"].Value),
                    StringComparer.OrdinalIgnoreCase);

            var doc = new XmlDocument();
            using (var recurso = typeof(Hr14BdEntities).Assembly.GetManifestResourceStream(ssdl))
                doc.Load(recurso);
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("s", "http://schemas.microsoft.com/ado/2009/11/edm/ssdl");

            var faltas = new List<string>();
            foreach (XmlElement set in doc.SelectNodes("//s:EntityContainer/s:EntitySet", ns))
            {
                string tabla = set.GetAttribute("Name");
                string tipo = set.GetAttribute("EntityType").Split('.').Last();
                HashSet<string> columnas;
                if (!tablas.TryGetValue(tabla, out columnas)) { faltas.Add(tabla); continue; }
                foreach (XmlElement p in doc.SelectNodes("//s:EntityType[@Name='" + tipo + "']/s:Property", ns))
                    if (!columnas.Contains(p.GetAttribute("Name"))) faltas.Add(tabla + "." + p.GetAttribute("Name"));
            }
            foreach (var columna in columnasSql)
            {
                HashSet<string> columnas;
                var partes = columna.Split('.');
                if (!tablas.TryGetValue(partes[0], out columnas) || !columnas.Contains(partes[1])) faltas.Add(columna);
            }
            Assert.Empty(faltas);
        }

        [Fact]
        public void ScriptTransversal_SiembraLasFilasDeIpcQueLeeElInicio()
        {
            // CargaInicialBdContribuyente (GenerarFactorIpc) and VariacionBll read 2021-11 and
            // 2021-12 one by one; the start carries April 2022 on to December.
            string texto = File.ReadAllText(Path.Combine(Salida, "HrRabCcBd_VE.sql"));
            string valores = Regex.Match(texto, @"INSERT INTO \[dbo\]\.\[ShrT_Indicador\] \(\[Ind_Tipo\], \[Ind_Anio\], \[Ind_Mes\], \[Ind_Valor\]\) VALUES(?<v>[^;]*);").Groups["v"].Value;

            Assert.Equal(new[] { "3, 2021, 11, 113.49", "3, 2021, 12, 114.40", "3, 2022, 1, 115.770", "3, 2022, 2, 116.100", "3, 2022, 3, 118.260", "3, 2022, 4, 119.910" },
                Regex.Matches(valores, @"\((?<f>[^)]*)\)").Cast<Match>().Select(m => m.Groups["f"].Value));
        }

        [Fact]
        public void ScriptContribuyente_SiembraLaFilaDeConfiguracion()
        {
            // ParametroDal.ObtenerConfiguracion reads the one row; SinPropuesta (0) for each credit.
            string texto = File.ReadAllText(Path.Combine(Salida, "HrRabBd_VE.sql"));
            var fila = Regex.Match(texto, @"INSERT INTO \[dbo\]\.\[ShrT_Configuracion\] \((?<c>[^)]*)\) VALUES \((?<v>[^)]*)\);");

            Assert.Equal("Cfg_Id=1 Cfg_ReconPpua=0 Cfg_PaisCdti=0 Cfg_CredContar01EmpFueRegA=0 Cfg_CredHasta31EmpFueRegA=0 Cfg_CredPagVolEmpFueRegA=0 "
                + "Cfg_CredContar01EmpFueRegB=0 Cfg_CredHasta31EmpFueRegB=0 Cfg_CredPagVolEmpFueRegB=0",
                string.Join(" ", fila.Groups["c"].Value.Split(',').Zip(fila.Groups["v"].Value.Split(','), (c, v) => c.Trim(' ', '[', ']') + "=" + v.Trim())));
        }
    }

    /// <summary>
    /// Runs inside the domain that carries the program's config: builds both contexts as the
    /// program does and turns each DbSet into SQL, which needs every mapping and association.
    /// </summary>
    public class SondaModelo : MarshalByRefObject
    {
        public string[] FaltasDeMapeo()
        {
            // Connection strings as Program builds them; nothing here opens a connection.
            VarGlobal.Hr14BdEntitiesConection = "Data Source=localhost;initial catalog=HrRabBd_00000000_22;user id=u;password=p;MultipleActiveResultSets=True";
            VarGlobal.HrRabCcBdEntitiesConection = "Data Source=localhost;initial catalog=HrRabCcBd_22;user id=u;password=p;MultipleActiveResultSets=True";
            var faltas = new List<string>();
            using (var contexto = new Hr14BdEntities())
                Revisar(contexto, faltas);
            using (var contexto = new HrRabCcBdEntities())
                Revisar(contexto, faltas);
            return faltas.ToArray();
        }

        private static void Revisar(DbContext contexto, List<string> faltas)
        {
            var objectContext = ((IObjectContextAdapter)contexto).ObjectContext;
            var crear = typeof(ObjectContext).GetMethod("CreateObjectSet", Type.EmptyTypes);
            foreach (var propiedad in contexto.GetType().GetProperties()
                .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>)))
            {
                var tipo = propiedad.PropertyType.GetGenericArguments()[0];
                try
                {
                    var sql = ((ObjectQuery)crear.MakeGenericMethod(tipo).Invoke(objectContext, null)).ToTraceString();
                    if (!sql.Contains("[dbo].[" + tipo.Name + "]"))
                        faltas.Add(tipo.Name + ": " + sql);
                }
                catch (Exception ex)
                {
                    faltas.Add(tipo.Name + ": " + (ex.InnerException ?? ex).Message);
                }
            }
        }
    }
}
