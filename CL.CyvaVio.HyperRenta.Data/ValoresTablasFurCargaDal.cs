using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Writes into the current year's reinvestment (FUR) tables the rows that CargaInicialFurDal
    /// reads from the previous year's store. Every row keeps the ids it was read with, so the
    /// links between totals, details and balances survive the copy. Column names are those of the
    /// CargaInicialFurDal queries.
    /// </summary>
    public static class ValoresTablasFurCargaDal
    {
        /// <summary>
        /// This is the name of the Enterprise Library exception policy. It is also passed to every
        /// SelnoRixException thrown here.
        /// </summary>
        private const string PoliticaErrores = "DAL";

        /// <summary>
        /// Tables filled by the initial load, children before parents so no row is left pointing
        /// at a deleted one.
        /// </summary>
        private static readonly string[] TablasFur =
        {
            "ShrT_FurReinversionDetalleSdoAfecto", "ShrT_FurReinversionDetalleAfecto",
            "ShrT_FurReinversionDetalleSdoExento", "ShrT_FurReinversionDetalleExento",
            "ShrT_FurReinversionDetalleSdoNoRenta", "ShrT_FurReinversionDetalleNoRenta",
            "ShrT_FurAccionesCompradasSdo", "ShrT_FurReinversionDetalleTotales",
            "ShrT_FurEmpresaFuente", "ShrT_FurModalidadInversion", "ShrT_FurConceptoRecibido"
        };

        /// <summary>
        /// The inflation-adjusted copies of the details, rebuilt by ActualizaDetallesRea.
        /// </summary>
        private static readonly string[] TablasFurRea =
        {
            "ShrT_FurReinversionDetalleAfectoRea", "ShrT_FurReinversionDetalleExentoRea", "ShrT_FurReinversionDetalleNoRentaRea"
        };

        /// <summary>
        /// Columns of the row being inserted, in the order they were added.
        /// </summary>
        private static readonly List<string> Columnas = new List<string>();

        #region Eliminar

        /// <summary>
        /// Run this before the Guardar methods. The copied rows keep the ids they were read with,
        /// so the tables are emptied first to leave no old row with the same id.
        /// </summary>
        public static void EliminaTablasFur()
        {
            Eliminar(TablasFur);
        }

        /// <summary>
        /// The Rea tables are not part of TablasFur. ActualizaDetallesRea expects this to have run
        /// first.
        /// </summary>
        public static void EliminaTablasFurRea()
        {
            Eliminar(TablasFurRea);
        }

        private static void Eliminar(IEnumerable<string> tablas)
        {
            try
            {
                // Tables are emptied in array order, one DELETE each. A failure stops at that
                // table and skips the rest of the list.
                foreach (var tabla in tablas)
                    SqlZ.ExcQry("DELETE FROM " + tabla);
            }
            catch (Exception ex)
            {
                // The "DAL" policy runs first. Whatever it decides, the method then always throws
                // SelnoRixException with the original exception as inner.
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores);
            }
        }

        #endregion

        #region Guardar

        public static void GuardarFurAccionesCompradasSdo(List<FurAccionesCompradasSdoDto> lista)
        {
            Guardar(lista, "ShrT_FurAccionesCompradasSdo", true, dto =>
            {
                Par("Asd_IdAccionesCompradasSdo", dto.IdAccionesCompradasSdo);
                // This ties the balance to its totals row. ActualizaDetalleTotalesFur sums these
                // balances per totals row into Rdt_DblAccionesCompradas.
                Par("Rdt_IdDetalleTotales", dto.IdDetalleTotales);
                Par("Asd_TotalSaldoAcciones", dto.TotalSaldoAcciones);
            });
        }

        public static void GuardarFurConceptoRecibido(List<FurConceptoRecibidoDto> lista)
        {
            // This table is saved without IDENTITY_INSERT, so Cnr_Id is written as a plain value
            // and must not be an IDENTITY column.
            Guardar(lista, "ShrT_FurConceptoRecibido", false, dto =>
            {
                Par("Cnr_Id", dto.CnrId);
                Par("Cnr_StrDescripcion", dto.StrDescripcion);
                Par("Cnr_IdConceptoRecibido", dto.IdConceptoRecibido);
            });
        }

        public static void GuardarFurEmpresaFuente(List<FurEmpresaFuenteDto> lista)
        {
            // No id column is written here. Totals rows refer to these rows by
            // Emf_SRutEmpresaFuente.
            Guardar(lista, "ShrT_FurEmpresaFuente", false, dto =>
            {
                Par("Emf_SRutEmpresaFuente", dto.Emf_SRutEmpresaFuente);
                Par("Emf_SNombreEmpresaFuente", dto.Emf_SNombreEmpresaFuente);
            });
        }

        public static void GuardarFurModalidadInversion(List<FurModalidadDto> lista)
        {
            // Saved without IDENTITY_INSERT, so Mdi_Id must not be an IDENTITY column either.
            Guardar(lista, "ShrT_FurModalidadInversion", false, dto =>
            {
                Par("Mdi_Id", dto.MdiId);
                Par("Mdi_IdModalidadInversion", dto.IdModalidadInversion);
                Par("Mdi_StrDescripcion", dto.StrDescripcion);
            });
        }

        public static void GuardarFurReinversionDetalleAfecto(List<FurReinversionDetalleAfectoDto> lista)
        {
            Guardar(lista, "ShrT_FurReinversionDetalleAfecto", true, dto =>
            {
                Par("Rda_IdDetalleAfecto", dto.RdaIdDetalleAfecto);
                Par("Rdt_IdDetalleTotales", dto.RdtIdDetalleTotales);
                Par("Ejc_IAnnioOrigen", dto.EjcIAnnioOrigen);
                Par("Rda_DblTasa", dto.RdaDblTasa);
                Par("Rda_DblUtilidadBruta", dto.RdaDblUtilidadBruta);
                Par("Rda_DblUtilidadNetaConCredito", dto.RdaDblUtilidadNetaConCredito);
                Par("Rda_DblUtilidadNetaSinCredito", dto.RdaDblUtilidadNetaSinCredito);
                Par("Rda_DblIncremento", dto.RdaDblIncremento);
                Par("Rda_DblCreditoConDerecho", dto.RdaDblCreditoConDerecho);
                Par("Rda_DblCreditoSinDerecho", dto.RdaDblCreditoSinDerecho);
                Par("Rda_DblCreditoImpuestoExterior", dto.RdaDblCreditoImpuestoExterior);
                Par("Rda_DblCreditoExteriorArt21", dto.RdaDblCreditoExteriorArt21);
            });
        }

        public static void GuardarFurReinversionDetalleExento(List<FurReinversionDetalleExentoDto> lista)
        {
            Guardar(lista, "ShrT_FurReinversionDetalleExento", true, dto =>
            {
                Par("Rda_IdDetalleExento", dto.RdaIdDetalleExento);
                Par("Rdt_IdDetalleTotales", dto.RdtIdDetalleTotales);
                Par("Rde_DblUtilidadBruta", dto.RdeDblUtilidadBruta);
                Par("Rde_DblIncremento", dto.RdeDblIncremento);
                Par("Rde_DblCreditoConDerecho", dto.RdeDblCreditoConDerecho);
                Par("Rde_DblCreditoSinDerecho", dto.RdeDblCreditoSinDerecho);
                Par("Rde_DblCreditoImpuestoExterior", dto.RdeDblCreditoImpuestoExterior);
                Par("Rde_DblCreditoExteriorArt21", dto.RdeDblCreditoExteriorArt21);
                Par("Rde_DblIngresoNoRenta", dto.RdeDblIngresoNoRenta);
                Par("Rde_DblExcesoRetiros", dto.RdeDblExcesoRetiros);
            });
        }

        public static void GuardarFurReinversionDetalleNoRenta(List<FurReinversionDetalleNoRentaDto> lista)
        {
            Guardar(lista, "ShrT_FurReinversionDetalleNoRenta", true, dto =>
            {
                Par("Rda_IdDetalleNoRenta", dto.RdaIdDetalleNoRenta);
                Par("Rdt_IdDetalleTotales", dto.RdtIdDetalleTotales);
                Par("Rdd_DbIngresoNoRenta", dto.RddDbIngresoNoRenta);
                Par("Rdd_DbMontoRetiroIngNoRtaAis", dto.RddDbMontoRetiroIngNoRtaAis);
                Par("Rdd_DbIngresoExcesoRetiros", dto.RddDbIngresoExcesoRetiros);
            });
        }

        public static void GuardarFurReinversionDetalleSdoAfecto(List<FurReinversionDetalleSdoAfectoDto> lista)
        {
            Guardar(lista, "ShrT_FurReinversionDetalleSdoAfecto", true, dto =>
            {
                Par("Sda_IdDetalleAfecto", dto.SdaIdDetalleAfecto);
                // This is the taxable detail the balance belongs to.
                // GuardarFurReinversionDetalleAfectoActualiza updates that detail through this id.
                Par("Rda_IdDetalleAfecto", dto.RdaIdDetalleAfecto);
                Par("Sda_DblTasa", dto.SdaDblTasa);
                Par("Sda_DblUtilidadBruta", dto.SdaDblUtilidadBruta);
                Par("Sda_DblUtilidadNetaConCredito", dto.SdaDblUtilidadNetaConCredito);
                Par("Sda_DblUtilidadNetaSinCredito", dto.SdaDblUtilidadNetaSinCredito);
                Par("Sda_DblIncremento", dto.SdaDblIncremento);
                Par("Sda_DblCreditoConDerecho", dto.SdaDblCreditoConDerecho);
                Par("Sda_DblCreditoSinDerecho", dto.SdaDblCreditoSinDerecho);
                Par("Sda_DblCreditoImpuestoExterior", dto.SdaDblCreditoImpuestoExterior);
                Par("Sda_DblBase40", dto.SdaDblBase40);
                Par("Sda_DblBase30", dto.SdaDblBase30);
                Par("Sda_DblBase15", dto.SdaDblBase15);
                Par("Sda_DblCreditoExteriorArt21", dto.SdaDblCreditoExteriorArt21);
            });
        }

        public static void GuardarFurReinversionDetalleSdoExento(List<FurReinversionDetalleSdoExentoDto> lista)
        {
            Guardar(lista, "ShrT_FurReinversionDetalleSdoExento", true, dto =>
            {
                Par("Sde_IdDetalleExento", dto.SdeIdDetalleExento);
                Par("Rda_IdDetalleExento", dto.RdaIdDetalleExento);
                Par("Sde_DblUtilidadBruta", dto.SdeDblUtilidadBruta);
                Par("Sde_DblIncremento", dto.SdeDblIncremento);
                Par("Sde_DblCreditoConDerecho", dto.SdeDblCreditoConDerecho);
                Par("Sde_DblCreditoSinDerecho", dto.SdeDblCreditoSinDerecho);
                Par("Sde_DblCreditoImpuestoExterior", dto.SdeDblCreditoImpuestoExterior);
                Par("Sde_DblCreditoExteriorArt21", dto.SdeDblCreditoExteriorArt21);
                Par("Sde_DblIngresoNoRenta", dto.SdeDblIngresoNoRenta);
                Par("Sde_DblExcesoRetiros", dto.SdeDblExcesoRetiros);
            });
        }

        public static void GuardarFurReinversionDetalleSdoNoRenta(List<FurReinversionDetalleSdoNoRentaDto> lista)
        {
            Guardar(lista, "ShrT_FurReinversionDetalleSdoNoRenta", true, dto =>
            {
                Par("Sdd_IdDetalleNoRenta", dto.SddIdDetalleNoRenta);
                Par("Rdd_IdDetalleNoRenta", dto.RddIdDetalleNoRenta);
                Par("Sdd_DbIngresoNoRenta", dto.SddDbIngresoNoRenta);
                Par("Rdd_DbMontoRetiroIngNoRtaAis", dto.RddDbMontoRetiroIngNoRtaAis);
                Par("Sdd_DbIngresoExcesoRetiros", dto.SddDbIngresoExcesoRetiros);
            });
        }

        public static void GuardarFurReinversionDetalleTotales(List<FurReinversionDetalleTotalesDto> lista)
        {
            Guardar(lista, "ShrT_FurReinversionDetalleTotales", true, dto =>
            {
                Par("Rdt_IdDetalleTotales", dto.RdtIdDetalleTotales);
                Par("Emf_SRutEmpresaFuente", dto.EmfSRutEmpresaFuente);
                // Totals link to the modality and concept rows through their kept Mdi_Id and
                // Cnr_Id, and to the source company through its RUT.
                Par("Mdi_Id", dto.MdiId);
                Par("Cnr_Id", dto.CnrId);
                Par("Com_IAnnioEjercicio", dto.ComIAnnioEjercicio);
                Par("Cnt_SRutContribuyente", dto.CntSRutContribuyente);
                Par("Sac_SRutSocioAccionista", dto.SacSRutSocioAccionista);
                Par("Rdt_IdCertificado", dto.RdtIdCertificado);
                Par("Rdt_DFechaRecepcionFondos", dto.RdtDFechaRecepcionFondos);
                Par("Rdt_DblMontoRetiroIngNoRtaAis", dto.RdtDblMontoRetiroIngNoRtaAis);
                Par("Rdt_DblAccionesCompradas", dto.RdtDblAccionesCompradas);
                Par("Rdt_DblMontoRtaAfectaIgc", dto.RdtDblMontoRtaAfectaIgc);
                Par("Rdt_DblMontoRtaExentaIgc", dto.RdtDblMontoRtaExentaIgc);
                Par("Rdt_DblMontoRetiroIngNoRta", dto.RdtDblMontoRetiroIngNoRta);
                Par("Rdt_DblExcesoDeRetiros", dto.RdtDblExcesoDeRetiros);
                Par("Rdt_DblIncrementoIdpc", dto.RdtDblIncrementoIdpc);
                Par("Rdt_DblImpto1raCcDerecho", dto.RdtDblImpto1raCcDerecho);
                Par("Rdt_DblImpto1raCsDerecho", dto.RdtDblImpto1raCsDerecho);
                Par("Rdt_DblCreditoImptoExterno", dto.RdtDblCreditoImptoExterno);
                Par("Rdt_DblImptoArt21", dto.RdtDblImptoArt21);
                Par("Rdt_DblUtilNetaCCredito", dto.RdtDblUtilNetaCCredito);
                Par("Rdt_DblUtilNetaSCredito", dto.RdtDblUtilNetaSCredito);
            });
        }

        /// <summary>
        /// One INSERT per item: agregar adds the row's columns through Par. Where claveIdentidad
        /// is set the table's key is an IDENTITY column, numbered by SQL Server when the program's
        /// own saves add a row (FurDetalleReinversionDal); the copied row keeps the key it was read
        /// with, so its INSERT runs between SET IDENTITY_INSERT ON and OFF in the same command.
        /// </summary>
        private static void Guardar<T>(List<T> lista, string tabla, bool claveIdentidad, Action<T> agregar)
        {
            try
            {
                // An empty list sends nothing, not even the IDENTITY_INSERT switch.
                foreach (var dto in lista)
                {
                    // Columnas is shared by every call, so it is emptied for each row. Without
                    // this, the names of earlier rows would be joined into this INSERT.
                    Columnas.Clear();
                    agregar(dto);
                    // SQL Server takes an explicit value for an IDENTITY column only while
                    // IDENTITY_INSERT is ON for that table and the INSERT names its columns, which
                    // is why Columnas is kept. Only one table per session can have it ON at a
                    // time, so it is turned OFF in the same command before the next table is
                    // written.
                    if (claveIdentidad)
                        SqlZ.ExcQry("SET IDENTITY_INSERT " + tabla + " ON; INSERT INTO " + tabla + " (" + string.Join(", ", Columnas)
                            + ") VALUES (@" + string.Join(", @", Columnas) + "); SET IDENTITY_INSERT " + tabla + " OFF");
                    else
                        SqlZ.Insert(tabla);
                }
            }
            catch (Exception ex)
            {
                // Parameters already added for the failing row are dropped, so they are not
                // carried into the next command SqlZ runs.
                SqlZ.ClrPar();
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores);
            }
        }

        /// <summary>
        /// Adds one column of the row being inserted as a SqlZ parameter and keeps its name.
        /// </summary>
        private static void Par(string columna, object valor)
        {
            // Names and parameters are added together, so the column list and the VALUES list stay
            // in the same order.
            Columnas.Add(columna);
            SqlZ.AddPar(columna, valor);
        }

        #endregion

        #region Actualizar

        /// <summary>
        /// The previous year's closing balances are this year's opening details: each balance row
        /// overwrites the amounts of the taxable detail it points at.
        /// </summary>
        public static void GuardarFurReinversionDetalleAfectoActualiza(List<FurReinversionDetalleSdoAfectoDto> lista)
        {
            Actualizar(lista, "ShrT_FurReinversionDetalleAfecto", "Rda_IdDetalleAfecto", dto =>
            {
                SqlZ.AddPar("Rda_DblTasa", dto.SdaDblTasa);
                SqlZ.AddPar("Rda_DblUtilidadBruta", dto.SdaDblUtilidadBruta);
                SqlZ.AddPar("Rda_DblUtilidadNetaConCredito", dto.SdaDblUtilidadNetaConCredito);
                SqlZ.AddPar("Rda_DblUtilidadNetaSinCredito", dto.SdaDblUtilidadNetaSinCredito);
                SqlZ.AddPar("Rda_DblIncremento", dto.SdaDblIncremento);
                SqlZ.AddPar("Rda_DblCreditoConDerecho", dto.SdaDblCreditoConDerecho);
                SqlZ.AddPar("Rda_DblCreditoSinDerecho", dto.SdaDblCreditoSinDerecho);
                SqlZ.AddPar("Rda_DblCreditoImpuestoExterior", dto.SdaDblCreditoImpuestoExterior);
                SqlZ.AddPar("Rda_DblCreditoExteriorArt21", dto.SdaDblCreditoExteriorArt21);
                // The key is the detail this balance points at, not the balance's own Sda id. The
                // balance's Base40, Base30 and Base15 have no column in the detail and are not
                // carried over.
                return dto.RdaIdDetalleAfecto;
            });
        }

        /// <summary>
        /// Same as the taxable update, for the exempt details.
        /// </summary>
        public static void GuardarFurReinversionDetalleExentoActualiza(List<FurReinversionDetalleSdoExentoDto> lista)
        {
            Actualizar(lista, "ShrT_FurReinversionDetalleExento", "Rda_IdDetalleExento", dto =>
            {
                SqlZ.AddPar("Rde_DblUtilidadBruta", dto.SdeDblUtilidadBruta);
                SqlZ.AddPar("Rde_DblIncremento", dto.SdeDblIncremento);
                SqlZ.AddPar("Rde_DblCreditoConDerecho", dto.SdeDblCreditoConDerecho);
                SqlZ.AddPar("Rde_DblCreditoSinDerecho", dto.SdeDblCreditoSinDerecho);
                SqlZ.AddPar("Rde_DblCreditoImpuestoExterior", dto.SdeDblCreditoImpuestoExterior);
                SqlZ.AddPar("Rde_DblCreditoExteriorArt21", dto.SdeDblCreditoExteriorArt21);
                SqlZ.AddPar("Rde_DblIngresoNoRenta", dto.SdeDblIngresoNoRenta);
                SqlZ.AddPar("Rde_DblExcesoRetiros", dto.SdeDblExcesoRetiros);
                // Same key rule: the id of the exempt detail that the balance row points at.
                return dto.RdaIdDetalleExento;
            });
        }

        /// <summary>
        /// Same as the taxable update, for the non-income details.
        /// </summary>
        public static void GuardarFurReinversionDetalleNoRentaActualiza(List<FurReinversionDetalleSdoNoRentaDto> lista)
        {
            Actualizar(lista, "ShrT_FurReinversionDetalleNoRenta", "Rda_IdDetalleNoRenta", dto =>
            {
                SqlZ.AddPar("Rdd_DbIngresoNoRenta", dto.SddDbIngresoNoRenta);
                SqlZ.AddPar("Rdd_DbMontoRetiroIngNoRtaAis", dto.RddDbMontoRetiroIngNoRtaAis);
                SqlZ.AddPar("Rdd_DbIngresoExcesoRetiros", dto.SddDbIngresoExcesoRetiros);
                // The balance's RddIdDetalleNoRenta fills the detail's key column
                // Rda_IdDetalleNoRenta.
                return dto.RddIdDetalleNoRenta;
            });
        }

        /// <summary>
        /// One UPDATE per item: agregar adds the columns to set and returns the key of the row.
        /// </summary>
        private static void Actualizar<T>(List<T> lista, string tabla, string clave, Func<T, int> agregar)
        {
            try
            {
                // agregar(dto) is evaluated before Update runs, so the row's SET parameters are
                // already added when the statement is built. If a list holds two balances for the
                // same detail, that detail is updated twice and keeps the later one.
                foreach (var dto in lista)
                    SqlZ.Update(tabla, clave, agregar(dto));
            }
            catch (Exception ex)
            {
                // Parameters already added for the row that failed are dropped, as in Guardar.
                SqlZ.ClrPar();
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores);
            }
        }

        /// <summary>
        /// Sets each totals row to the sums of its details (and its purchased-share balance), the
        /// same pairing of columns that FurPrincipalDal uses to read the totals back from the
        /// details. A totals row without details of a kind gets 0 for that kind's columns.
        /// </summary>
        public static void ActualizaDetalleTotalesFur()
        {
            try
            {
                // Each kind is summed by one grouped query up front rather than once per totals
                // row. The aliases are the names read with GetLng in the loop below, so a rename
                // has to be made on both sides.
                var afecto = SumasPorTotal(@"SELECT Rdt_IdDetalleTotales,
        SUM(Rda_DblUtilidadBruta) UtilidadBruta, SUM(Rda_DblUtilidadNetaConCredito) NetaConCredito,
        SUM(Rda_DblUtilidadNetaSinCredito) NetaSinCredito, SUM(Rda_DblIncremento) Incremento,
        SUM(Rda_DblCreditoConDerecho) ConDerecho, SUM(Rda_DblCreditoSinDerecho) SinDerecho,
        SUM(Rda_DblCreditoImpuestoExterior) Exterior, SUM(Rda_DblCreditoExteriorArt21) Art21
      FROM ShrT_FurReinversionDetalleAfecto GROUP BY Rdt_IdDetalleTotales");
                var exento = SumasPorTotal(@"SELECT Rdt_IdDetalleTotales,
        SUM(Rde_DblUtilidadBruta) UtilidadBruta, SUM(Rde_DblIncremento) Incremento,
        SUM(Rde_DblCreditoConDerecho) ConDerecho, SUM(Rde_DblCreditoSinDerecho) SinDerecho,
        SUM(Rde_DblCreditoImpuestoExterior) Exterior, SUM(Rde_DblCreditoExteriorArt21) Art21
      FROM ShrT_FurReinversionDetalleExento GROUP BY Rdt_IdDetalleTotales");
                var noRenta = SumasPorTotal(@"SELECT Rdt_IdDetalleTotales,
        SUM(Rdd_DbIngresoNoRenta) IngresoNoRenta, SUM(Rdd_DbMontoRetiroIngNoRtaAis) NoRentaAis,
        SUM(Rdd_DbIngresoExcesoRetiros) ExcesoRetiros
      FROM ShrT_FurReinversionDetalleNoRenta GROUP BY Rdt_IdDetalleTotales");
                var acciones = SumasPorTotal(@"SELECT Rdt_IdDetalleTotales, SUM(Asd_TotalSaldoAcciones) Acciones
      FROM ShrT_FurAccionesCompradasSdo GROUP BY Rdt_IdDetalleTotales");

                // Every totals row is rewritten, including rows with no details, which get zeros
                // through Suma.
                foreach (var total in SqlZ.ExcQry("SELECT Rdt_IdDetalleTotales FROM ShrT_FurReinversionDetalleTotales"))
                {
                    int id = total.GetInt("Rdt_IdDetalleTotales");
                    var af = Suma(afecto, id);
                    var ex = Suma(exento, id);
                    var nr = Suma(noRenta, id);
                    // Gross and net profit come from the taxable details only. The exempt gross
                    // profit has its own column below.
                    SqlZ.AddPar("Rdt_DblMontoRtaAfectaIgc", af.GetLng("UtilidadBruta"));
                    SqlZ.AddPar("Rdt_DblUtilNetaCCredito", af.GetLng("NetaConCredito"));
                    SqlZ.AddPar("Rdt_DblUtilNetaSCredito", af.GetLng("NetaSinCredito"));
                    SqlZ.AddPar("Rdt_DblMontoRtaExentaIgc", ex.GetLng("UtilidadBruta"));
                    // Increments and credits in the totals are taxable plus exempt. For example, a
                    // taxable Incremento of 120 and an exempt one of 30 store 150 in
                    // Rdt_DblIncrementoIdpc.
                    SqlZ.AddPar("Rdt_DblIncrementoIdpc", af.GetLng("Incremento") + ex.GetLng("Incremento"));
                    SqlZ.AddPar("Rdt_DblImpto1raCcDerecho", af.GetLng("ConDerecho") + ex.GetLng("ConDerecho"));
                    SqlZ.AddPar("Rdt_DblImpto1raCsDerecho", af.GetLng("SinDerecho") + ex.GetLng("SinDerecho"));
                    SqlZ.AddPar("Rdt_DblCreditoImptoExterno", af.GetLng("Exterior") + ex.GetLng("Exterior"));
                    SqlZ.AddPar("Rdt_DblImptoArt21", af.GetLng("Art21") + ex.GetLng("Art21"));
                    // Non-income amounts come only from the non-income details. The exempt
                    // details' IngresoNoRenta and ExcesoRetiros take no part in the totals.
                    SqlZ.AddPar("Rdt_DblMontoRetiroIngNoRta", nr.GetLng("IngresoNoRenta"));
                    SqlZ.AddPar("Rdt_DblMontoRetiroIngNoRtaAis", nr.GetLng("NoRentaAis"));
                    SqlZ.AddPar("Rdt_DblExcesoDeRetiros", nr.GetLng("ExcesoRetiros"));
                    // Purchased-share balances are summed per totals row in the same way. A totals
                    // row with none gets 0.
                    SqlZ.AddPar("Rdt_DblAccionesCompradas", Suma(acciones, id).GetLng("Acciones"));
                    // This runs only after all thirteen columns are added, so each UPDATE carries
                    // the full set for this totals row and nothing from another.
                    SqlZ.Update("ShrT_FurReinversionDetalleTotales", "Rdt_IdDetalleTotales", id);
                }
            }
            catch (Exception ex)
            {
                // Parameters added for the totals row that failed are dropped before the exception
                // is handled.
                SqlZ.ClrPar();
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores);
            }
        }

        private static Dictionary<int, SqlRow> SumasPorTotal(string sql)
        {
            var sumas = new Dictionary<int, SqlRow>();
            foreach (var row in SqlZ.ExcQry(sql))
                sumas[row.GetInt("Rdt_IdDetalleTotales")] = row;
            return sumas;
        }

        /// <summary>
        /// The sums of one totals row; an empty row, whose getters all give 0, when it has none.
        /// </summary>
        private static SqlRow Suma(Dictionary<int, SqlRow> sumas, int id)
        {
            SqlRow row;
            return sumas.TryGetValue(id, out row) ? row : new SqlRow();
        }

        /// <summary>
        /// Rebuilds the inflation-adjusted copies (Rea tables) from the details now in the current
        /// tables, through FurDetalleReinversionDal.GuardaReinversionesRea; run it after
        /// EliminaTablasFurRea.
        /// </summary>
        public static void ActualizaDetallesRea()
        {
            // The lists are declared before the try so they are still in scope for the save that
            // follows it.
            var afectos = new List<FurReinversionDetalleAfectoReaDto>();
            var exentos = new List<FurReinversionDetalleExentoReaDto>();
            var noRentas = new List<FurReinversionDetalleNoRentaReaDto>();
            try
            {
                foreach (var row in SqlZ.ExcQry("SELECT * FROM ShrT_FurReinversionDetalleAfecto"))
                    afectos.Add(new FurReinversionDetalleAfectoReaDto
                    {
                        RdtIdDetalleTotalesRea = row.GetInt("Rdt_IdDetalleTotales"),
                        RdaIdDetalleAfecto = row.GetInt("Rda_IdDetalleAfecto"),
                        EjcIAnnioOrigenRea = row.GetInt("Ejc_IAnnioOrigen"),
                        RdaDblTasaRea = row.GetDecN("Rda_DblTasa"),
                        RdaDblUtilidadBrutaRea = row.GetLng("Rda_DblUtilidadBruta"),
                        RdaDblUtilidadNetaConCreditoRea = row.GetLng("Rda_DblUtilidadNetaConCredito"),
                        RdaDblUtilidadNetaSinCreditoRea = row.GetLng("Rda_DblUtilidadNetaSinCredito"),
                        RdaDblIncrementoRea = row.GetLng("Rda_DblIncremento"),
                        RdaDblCreditoConDerechoRea = row.GetLng("Rda_DblCreditoConDerecho"),
                        RdaDblCreditoSinDerechoRea = row.GetLng("Rda_DblCreditoSinDerecho"),
                        RdaDblCreditoImpuestoExteriorRea = row.GetLng("Rda_DblCreditoImpuestoExterior"),
                        RdaDblCreditoExteriorArt21Rea = row.GetLng("Rda_DblCreditoExteriorArt21")
                    });
                foreach (var row in SqlZ.ExcQry("SELECT * FROM ShrT_FurReinversionDetalleExento"))
                    exentos.Add(new FurReinversionDetalleExentoReaDto
                    {
                        RdtIdDetalleTotalesRea = row.GetInt("Rdt_IdDetalleTotales"),
                        RdaIdDetalleExento = row.GetInt("Rda_IdDetalleExento"),
                        RdeDblUtilidadBrutaRea = row.GetLng("Rde_DblUtilidadBruta"),
                        RdeDblIncrementoRea = row.GetLng("Rde_DblIncremento"),
                        RdeDblCreditoConDerechoRea = row.GetLng("Rde_DblCreditoConDerecho"),
                        RdeDblCreditoSinDerechoRea = row.GetLng("Rde_DblCreditoSinDerecho"),
                        RdeDblCreditoImpuestoExteriorRea = row.GetLng("Rde_DblCreditoImpuestoExterior"),
                        RdeDblCreditoExteriorArt21Rea = row.GetLng("Rde_DblCreditoExteriorArt21"),
                        RdeDblIngresoNoRentaRea = row.GetLng("Rde_DblIngresoNoRenta"),
                        RdeDblExcesoRetirosRea = row.GetLng("Rde_DblExcesoRetiros")
                    });
                foreach (var row in SqlZ.ExcQry("SELECT * FROM ShrT_FurReinversionDetalleNoRenta"))
                    noRentas.Add(new FurReinversionDetalleNoRentaReaDto
                    {
                        RdtIdDetalleTotalesRea = row.GetInt("Rdt_IdDetalleTotales"),
                        RdaIdDetalleNoRenta = row.GetInt("Rda_IdDetalleNoRenta"),
                        RddDbIngresoNoRentaRea = row.GetLng("Rdd_DbIngresoNoRenta"),
                        RddDbMontoRetiroIngNoRtaAisRea = row.GetLng("Rdd_DbMontoRetiroIngNoRtaAis"),
                        RddDbIngresoExcesoRetirosRea = row.GetLng("Rdd_DbIngresoExcesoRetiros")
                    });
            }
            catch (Exception ex)
            {
                // No parameters are added in this method, so none are cleared.
                ExceptionPolicy.HandleException(ex, PoliticaErrores);
                throw new SelnoRixException(ex.Message, ex, PoliticaErrores);
            }
            // This is called outside the try, so its exceptions reach the caller without being
            // wrapped by this method.
            FurDetalleReinversionDal.GuardaReinversionesRea(afectos, exentos, noRentas);
        }

        #endregion
    }
}
