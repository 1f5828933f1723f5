/*
 * Loads the Fur reference and reinversion tables into lists of entity DTOs, with one static method
 * per table. Each method runs a fixed SELECT with no filter through SqlZ.ExcQryAnioAnt and copies
 * each returned row column by column. The methods share no state and none calls another, so a
 * caller may invoke them in any order, and each call queries again and builds a fresh list. Rows
 * are tied together by shared key columns: Rdt_IdDetalleTotales links the totals rows to the
 * acciones, afecto, exento and no renta detail rows, while the Sdo afecto and Sdo exento rows
 * carry the Rda_ keys of the afecto and exento details.
 */
using CL.CyvaVio.HyperRenta.Entity;
using System;
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Holds only static loaders with no fields, so no instance is needed and nothing is cached
    /// between calls; calling a loader twice queries the database twice.
    /// </summary>
    public class CargaInicialFurDal
    {
        /// <summary>
        /// Reads ShrT_FurAccionesCompradasSdo into one DTO per row.
        /// </summary>
        public static List<FurAccionesCompradasSdoDto> ObtieneFurAccionesCompradasSdo()
        {
            // The list exists before the query runs, so a table with zero rows yields an empty
            // list rather than null.
            List<FurAccionesCompradasSdoDto> listaResultados = new List<FurAccionesCompradasSdoDto>();

            // The column names here must match the strings passed to the Row getters below,
            // because each value is read by name and not by position.
            string strSelectQuery = @"SELECT Rdt_IdDetalleTotales, Asd_TotalSaldoAcciones, Asd_IdAccionesCompradasSdo FROM ShrT_FurAccionesCompradasSdo";

            // The query has no WHERE and no ORDER BY, so every row of the table comes back in
            // whatever order the database returns.
            SqlRows Rows = SqlZ.ExcQryAnioAnt(strSelectQuery, true);
            // Each row becomes exactly one DTO, so the list count equals the row count.
            foreach (SqlRow Row in Rows)
            {
                // TotalSaldoAcciones is read through GetInt and then widened with Convert.ToInt64
                // into a long field, while the amount columns of the reinversion tables are read
                // through GetLng.
                listaResultados.Add(new FurAccionesCompradasSdoDto
                {
                    IdDetalleTotales = Row.GetInt("Rdt_IdDetalleTotales"),
                    TotalSaldoAcciones = Convert.ToInt64(Row.GetInt("Asd_TotalSaldoAcciones")),
                    IdAccionesCompradasSdo = Row.GetInt("Asd_IdAccionesCompradasSdo")
                });
            }

            return listaResultados;
        }

        /// <summary>
        /// Reads ShrT_FurConceptoRecibido. Cnr_Id is read as an int and is the column the totals
        /// query also selects, while Cnr_IdConceptoRecibido is read as a string, so the two
        /// identifiers have different types in the DTO.
        /// </summary>
        public static List<FurConceptoRecibidoDto> ObtieneFurConceptoRecibido()
        {
            List<FurConceptoRecibidoDto> listaResultados = new List<FurConceptoRecibidoDto>();

            string strSelectQuery = @"SELECT Cnr_Id, Cnr_StrDescripcion, Cnr_IdConceptoRecibido FROM ShrT_FurConceptoRecibido";

            SqlRows Rows = SqlZ.ExcQryAnioAnt(strSelectQuery, true);
            foreach (SqlRow Row in Rows)
            {
                listaResultados.Add(new FurConceptoRecibidoDto
                {
                    CnrId = Row.GetInt("Cnr_Id"),
                    StrDescripcion = Row.GetStr("Cnr_StrDescripcion"),
                    IdConceptoRecibido = Row.GetStr("Cnr_IdConceptoRecibido")
                });
            }

            return listaResultados;
        }

        /// <summary>
        /// Reads ShrT_FurEmpresaFuente. It has no numeric id: rows are identified by
        /// Emf_SRutEmpresaFuente, read as a string, which is the same column the totals query
        /// selects, so a totals row can be paired with its source company by string equality of
        /// that value.
        /// </summary>
        public static List<FurEmpresaFuenteDto> ObtieneFurEmpresaFuente()
        {
            List<FurEmpresaFuenteDto> listaResultados = new List<FurEmpresaFuenteDto>();

            string strSelectQuery = @"SELECT Emf_SRutEmpresaFuente, Emf_SNombreEmpresaFuente FROM ShrT_FurEmpresaFuente";

            SqlRows Rows = SqlZ.ExcQryAnioAnt(strSelectQuery, true);
            foreach (SqlRow Row in Rows)
            {
                // Unlike the other DTOs here, these property names keep the column names exactly,
                // underscore included.
                listaResultados.Add(new FurEmpresaFuenteDto
                {
                    Emf_SRutEmpresaFuente = Row.GetStr("Emf_SRutEmpresaFuente"),
                    Emf_SNombreEmpresaFuente = Row.GetStr("Emf_SNombreEmpresaFuente")
                });
            }

            return listaResultados;
        }

        /// <summary>
        /// Reads ShrT_FurModalidadInversion. MdiId is the int that totals rows also carry in
        /// Mdi_Id, while IdModalidadInversion is kept as a string.
        /// </summary>
        public static List<FurModalidadDto> ObtieneFurModalidadInversion()
        {
            List<FurModalidadDto> listaResultados = new List<FurModalidadDto>();

            string strSelectQuery = @"SELECT Mdi_Id, Mdi_IdModalidadInversion, Mdi_StrDescripcion FROM ShrT_FurModalidadInversion";

            SqlRows Rows = SqlZ.ExcQryAnioAnt(strSelectQuery, true);
            foreach (SqlRow Row in Rows)
            {
                listaResultados.Add(new FurModalidadDto
                {
                    MdiId = Row.GetInt("Mdi_Id"),
                    IdModalidadInversion = Row.GetStr("Mdi_IdModalidadInversion"),
                    StrDescripcion = Row.GetStr("Mdi_StrDescripcion")
                });
            }

            return listaResultados;
        }

        /// <summary>
        /// Each afecto row carries its own key Rda_IdDetalleAfecto and the parent
        /// Rdt_IdDetalleTotales. For example, a totals row with Rdt_IdDetalleTotales 7 can be
        /// paired with every afecto row whose Rdt_IdDetalleTotales is 7. Each of those afecto rows
        /// can in turn be matched by Sdo afecto rows whose Rda_IdDetalleAfecto equals its key.
        /// </summary>
        public static List<FurReinversionDetalleAfectoDto> ObtieneFurReinversionDetalleAfecto()
        {
            List<FurReinversionDetalleAfectoDto> listaResultados = new List<FurReinversionDetalleAfectoDto>();

            // Adding a column to this SELECT has no effect until a matching assignment is added
            // below, and a getter name missing from this list cannot be filled from this query.
            string strSelectQuery = @"
      SELECT
	      Rda_IdDetalleAfecto,
	      Rdt_IdDetalleTotales,
	      Ejc_IAnnioOrigen,
	      Rda_DblTasa,
	      Rda_DblUtilidadBruta,
	      Rda_DblUtilidadNetaConCredito,
	      Rda_DblUtilidadNetaSinCredito,
	      Rda_DblIncremento,
	      Rda_DblCreditoConDerecho,
	      Rda_DblCreditoSinDerecho,
	      Rda_DblCreditoImpuestoExterior,
	      Rda_DblCreditoExteriorArt21
      FROM ShrT_FurReinversionDetalleAfecto";

            // Same call and second argument as every other loader in the class, so all the tables
            // are read the same way.
            SqlRows Rows = SqlZ.ExcQryAnioAnt(strSelectQuery, true);
            foreach (SqlRow Row in Rows)
            {
                // Only Rda_DblTasa goes through GetDec into a decimal, so a rate keeps its
                // fractional part. Every other Dbl column goes through GetLng and ends up as a
                // whole Int64 amount, despite the prefix.
                listaResultados.Add(new FurReinversionDetalleAfectoDto
                {
                    RdaIdDetalleAfecto = Row.GetInt("Rda_IdDetalleAfecto"),
                    RdtIdDetalleTotales = Row.GetInt("Rdt_IdDetalleTotales"),
                    EjcIAnnioOrigen = Row.GetInt("Ejc_IAnnioOrigen"),
                    RdaDblTasa = Convert.ToDecimal(Row.GetDec("Rda_DblTasa")),
                    RdaDblUtilidadBruta = Convert.ToInt64(Row.GetLng("Rda_DblUtilidadBruta")),
                    RdaDblUtilidadNetaConCredito = Convert.ToInt64(Row.GetLng("Rda_DblUtilidadNetaConCredito")),
                    RdaDblUtilidadNetaSinCredito = Convert.ToInt64(Row.GetLng("Rda_DblUtilidadNetaSinCredito")),
                    RdaDblIncremento = Convert.ToInt64(Row.GetLng("Rda_DblIncremento")),
                    RdaDblCreditoConDerecho = Convert.ToInt64(Row.GetLng("Rda_DblCreditoConDerecho")),
                    RdaDblCreditoSinDerecho = Convert.ToInt64(Row.GetLng("Rda_DblCreditoSinDerecho")),
                    RdaDblCreditoImpuestoExterior = Convert.ToInt64(Row.GetLng("Rda_DblCreditoImpuestoExterior")),
                    RdaDblCreditoExteriorArt21 = Convert.ToInt64(Row.GetLng("Rda_DblCreditoExteriorArt21"))
                });
            }

            return listaResultados;
        }

        /// <summary>
        /// Same shape as the afecto loader but without the rate, the origin year or the net profit
        /// columns. It adds two amounts, Rde_DblIngresoNoRenta and Rde_DblExcesoRetiros.
        /// </summary>
        public static List<FurReinversionDetalleExentoDto> ObtieneFurReinversionDetalleExento()
        {
            List<FurReinversionDetalleExentoDto> listaResultados = new List<FurReinversionDetalleExentoDto>();

            // The key column carries the Rda_ prefix while the amounts carry Rde_. The getter
            // strings below repeat these names exactly, and the DTO property RdaIdDetalleExento
            // keeps the Rda spelling.
            string strSelectQuery = @"
      SELECT
	      Rda_IdDetalleExento,
	      Rdt_IdDetalleTotales,
	      Rde_DblUtilidadBruta,
	      Rde_DblIncremento,
	      Rde_DblCreditoConDerecho,
	      Rde_DblCreditoSinDerecho,
	      Rde_DblCreditoImpuestoExterior,
	      Rde_DblCreditoExteriorArt21,
	      Rde_DblIngresoNoRenta,
	      Rde_DblExcesoRetiros
      FROM ShrT_FurReinversionDetalleExento";
            
            SqlRows Rows = SqlZ.ExcQryAnioAnt(strSelectQuery, true);
            foreach (SqlRow Row in Rows)
            {
                // All eight amounts go through GetLng into Int64, so this DTO has no decimal
                // field; only the two keys are ints.
                listaResultados.Add(new FurReinversionDetalleExentoDto
                {
                    RdaIdDetalleExento = Row.GetInt("Rda_IdDetalleExento"),
                    RdtIdDetalleTotales = Row.GetInt("Rdt_IdDetalleTotales"),
                    RdeDblUtilidadBruta = Convert.ToInt64(Row.GetLng("Rde_DblUtilidadBruta")),
                    RdeDblIncremento = Convert.ToInt64(Row.GetLng("Rde_DblIncremento")),
                    RdeDblCreditoConDerecho = Convert.ToInt64(Row.GetLng("Rde_DblCreditoConDerecho")),
                    RdeDblCreditoSinDerecho = Convert.ToInt64(Row.GetLng("Rde_DblCreditoSinDerecho")),
                    RdeDblCreditoImpuestoExterior = Convert.ToInt64(Row.GetLng("Rde_DblCreditoImpuestoExterior")),
                    RdeDblCreditoExteriorArt21 = Convert.ToInt64(Row.GetLng("Rde_DblCreditoExteriorArt21")),
                    RdeDblIngresoNoRenta = Convert.ToInt64(Row.GetLng("Rde_DblIngresoNoRenta")),
                    RdeDblExcesoRetiros = Convert.ToInt64(Row.GetLng("Rde_DblExcesoRetiros"))
                });
            }

            return listaResultados;
        }

        /// <summary>
        /// Smallest detail loader: a key, the parent Rdt_IdDetalleTotales and three amounts, all
        /// stored as Int64.
        /// </summary>
        public static List<FurReinversionDetalleNoRentaDto> ObtieneFurReinversionDetalleNoRenta()
        {
            List<FurReinversionDetalleNoRentaDto> listaResultados = new List<FurReinversionDetalleNoRentaDto>();

            // These amount columns use the Rdd_Db prefix rather than Dbl, and the getters below
            // must spell them the same way.
            string strSelectQuery = @"
      SELECT
	      Rda_IdDetalleNoRenta,
	      Rdt_IdDetalleTotales,
	      Rdd_DbIngresoNoRenta,
	      Rdd_DbMontoRetiroIngNoRtaAis,
	      Rdd_DbIngresoExcesoRetiros
      FROM ShrT_FurReinversionDetalleNoRenta";

            SqlRows Rows = SqlZ.ExcQryAnioAnt(strSelectQuery, true);
            foreach (SqlRow Row in Rows)
            {
                listaResultados.Add(new FurReinversionDetalleNoRentaDto
                {
                    RdaIdDetalleNoRenta = Row.GetInt("Rda_IdDetalleNoRenta"),
                    RdtIdDetalleTotales = Row.GetInt("Rdt_IdDetalleTotales"),
                    RddDbIngresoNoRenta = Convert.ToInt64(Row.GetLng("Rdd_DbIngresoNoRenta")),
                    RddDbMontoRetiroIngNoRtaAis = Convert.ToInt64(Row.GetLng("Rdd_DbMontoRetiroIngNoRtaAis")),
                    RddDbIngresoExcesoRetiros = Convert.ToInt64(Row.GetLng("Rdd_DbIngresoExcesoRetiros"))
                });
            }

            return listaResultados;
        }

        /// <summary>
        /// Unlike the afecto loader, this one does not read Rdt_IdDetalleTotales. Its rows tie back
        /// only through Rda_IdDetalleAfecto, and Sda_IdDetalleAfecto is their own key.
        /// </summary>
        public static List<FurReinversionDetalleSdoAfectoDto> ObtieneFurReinversionDetalleSdoAfecto()
        {
            List<FurReinversionDetalleSdoAfectoDto> listaResultados = new List<FurReinversionDetalleSdoAfectoDto>();

            // The SELECT lists the link key first and the row's own key last. Order here does not
            // matter to the mapping, because every value is fetched by name.
            string strSelectQuery = @"
      SELECT
	      Rda_IdDetalleAfecto,
	      Sda_DblTasa,
	      Sda_DblUtilidadBruta,
	      Sda_DblUtilidadNetaConCredito,
	      Sda_DblUtilidadNetaSinCredito,
	      Sda_DblIncremento,
	      Sda_DblCreditoConDerecho,
	      Sda_DblCreditoSinDerecho,
	      Sda_DblCreditoImpuestoExterior,
	      Sda_DblBase40,
	      Sda_DblBase30,
	      Sda_DblBase15,
	      Sda_DblCreditoExteriorArt21,
	      Sda_IdDetalleAfecto
      FROM ShrT_FurReinversionDetalleSdoAfecto";

            SqlRows Rows = SqlZ.ExcQryAnioAnt(strSelectQuery, true);
            foreach (SqlRow Row in Rows)
            {
                // Four columns keep fractions through GetDec: Sda_DblTasa, Sda_DblBase40,
                // Sda_DblBase30 and Sda_DblBase15. The remaining amounts become Int64.
                listaResultados.Add(new FurReinversionDetalleSdoAfectoDto
                {
                    RdaIdDetalleAfecto = Row.GetInt("Rda_IdDetalleAfecto"),
                    SdaDblTasa = Convert.ToDecimal(Row.GetDec("Sda_DblTasa")),
                    SdaDblUtilidadBruta = Convert.ToInt64(Row.GetLng("Sda_DblUtilidadBruta")),
                    SdaDblUtilidadNetaConCredito = Convert.ToInt64(Row.GetLng("Sda_DblUtilidadNetaConCredito")),
                    SdaDblUtilidadNetaSinCredito = Convert.ToInt64(Row.GetLng("Sda_DblUtilidadNetaSinCredito")),
                    SdaDblIncremento = Convert.ToInt64(Row.GetLng("Sda_DblIncremento")),
                    SdaDblCreditoConDerecho = Convert.ToInt64(Row.GetLng("Sda_DblCreditoConDerecho")),
                    SdaDblCreditoSinDerecho = Convert.ToInt64(Row.GetLng("Sda_DblCreditoSinDerecho")),
                    SdaDblCreditoImpuestoExterior = Convert.ToInt64(Row.GetLng("Sda_DblCreditoImpuestoExterior")),
                    SdaDblBase40 = Convert.ToDecimal(Row.GetDec("Sda_DblBase40")),
                    SdaDblBase30 = Convert.ToDecimal(Row.GetDec("Sda_DblBase30")),
                    SdaDblBase15 = Convert.ToDecimal(Row.GetDec("Sda_DblBase15")),
                    SdaDblCreditoExteriorArt21 = Convert.ToInt64(Row.GetLng("Sda_DblCreditoExteriorArt21")),
                    SdaIdDetalleAfecto = Row.GetInt("Sda_IdDetalleAfecto")
                });
            }

            return listaResultados;
        }

        /// <summary>
        /// Mirrors the exento loader without Rdt_IdDetalleTotales. The link is Rda_IdDetalleExento
        /// and the row's own key is Sde_IdDetalleExento, both read as ints.
        /// </summary>
        public static List<FurReinversionDetalleSdoExentoDto> ObtieneFurReinversionDetalleSdoExento()
        {
            List<FurReinversionDetalleSdoExentoDto> listaResultados = new List<FurReinversionDetalleSdoExentoDto>();

            // Apart from the two keys, the columns are the Rde_ amounts of the exento detail under
            // the Sde_ prefix.
            string strSelectQuery = @"
      SELECT
	      Rda_IdDetalleExento,
	      Sde_DblUtilidadBruta,
	      Sde_DblIncremento,
	      Sde_DblCreditoConDerecho,
	      Sde_DblCreditoSinDerecho,
	      Sde_DblCreditoImpuestoExterior,
	      Sde_DblCreditoExteriorArt21,
	      Sde_DblIngresoNoRenta,
	      Sde_DblExcesoRetiros,
	      Sde_IdDetalleExento
      FROM ShrT_FurReinversionDetalleSdoExento";

            SqlRows Rows = SqlZ.ExcQryAnioAnt(strSelectQuery, true);
            foreach (SqlRow Row in Rows)
            {
                listaResultados.Add(new FurReinversionDetalleSdoExentoDto
                {
                    RdaIdDetalleExento = Row.GetInt("Rda_IdDetalleExento"),
                    SdeDblUtilidadBruta = Convert.ToInt64(Row.GetLng("Sde_DblUtilidadBruta")),
                    SdeDblIncremento = Convert.ToInt64(Row.GetLng("Sde_DblIncremento")),
                    SdeDblCreditoConDerecho = Convert.ToInt64(Row.GetLng("Sde_DblCreditoConDerecho")),
                    SdeDblCreditoSinDerecho = Convert.ToInt64(Row.GetLng("Sde_DblCreditoSinDerecho")),
                    SdeDblCreditoImpuestoExterior = Convert.ToInt64(Row.GetLng("Sde_DblCreditoImpuestoExterior")),
                    SdeDblCreditoExteriorArt21 = Convert.ToInt64(Row.GetLng("Sde_DblCreditoExteriorArt21")),
                    SdeDblIngresoNoRenta = Convert.ToInt64(Row.GetLng("Sde_DblIngresoNoRenta")),
                    SdeDblExcesoRetiros = Convert.ToInt64(Row.GetLng("Sde_DblExcesoRetiros")),
                    SdeIdDetalleExento = Row.GetInt("Sde_IdDetalleExento")
                });
            }

            return listaResultados;
        }

        /// <summary>
        /// Keyed by Rdd_IdDetalleNoRenta and Sdd_IdDetalleNoRenta, both read as ints.
        /// </summary>
        public static List<FurReinversionDetalleSdoNoRentaDto> ObtieneFurReinversionDetalleSdoNoRenta()
        {
            List<FurReinversionDetalleSdoNoRentaDto> listaResultados = new List<FurReinversionDetalleSdoNoRentaDto>();

            // One amount, Rdd_DbMontoRetiroIngNoRtaAis, carries the Rdd_ prefix while the other
            // two carry Sdd_. The getters below must use exactly these spellings.
            string strSelectQuery = @"
      SELECT
	      Rdd_IdDetalleNoRenta,
	      Sdd_DbIngresoNoRenta,
	      Rdd_DbMontoRetiroIngNoRtaAis,
	      Sdd_DbIngresoExcesoRetiros,
	      Sdd_IdDetalleNoRenta
      FROM ShrT_FurReinversionDetalleSdoNoRenta";

            SqlRows Rows = SqlZ.ExcQryAnioAnt(strSelectQuery, true);
            foreach (SqlRow Row in Rows)
            {
                // DTO property names follow each column's prefix, so RddDbMontoRetiroIngNoRtaAis
                // sits beside the two Sdd amounts.
                listaResultados.Add(new FurReinversionDetalleSdoNoRentaDto
                {
                    RddIdDetalleNoRenta = Row.GetInt("Rdd_IdDetalleNoRenta"),
                    SddDbIngresoNoRenta = Convert.ToInt64(Row.GetLng("Sdd_DbIngresoNoRenta")),
                    RddDbMontoRetiroIngNoRtaAis = Convert.ToInt64(Row.GetLng("Rdd_DbMontoRetiroIngNoRtaAis")),
                    SddDbIngresoExcesoRetiros = Convert.ToInt64(Row.GetLng("Sdd_DbIngresoExcesoRetiros")),
                    SddIdDetalleNoRenta = Row.GetInt("Sdd_IdDetalleNoRenta")
                });
            }

            return listaResultados;
        }

        /// <summary>
        /// Loads the totals rows whose Rdt_IdDetalleTotales the acciones, afecto, exento and no
        /// renta rows carry. Each totals row also carries the keys that match the company, modality
        /// and concept rows.
        /// </summary>
        public static List<FurReinversionDetalleTotalesDto> ObtieneFurReinversionDetalleTotales()
        {
            List<FurReinversionDetalleTotalesDto> listaResultados = new List<FurReinversionDetalleTotalesDto>();

            // Besides the three reference keys, this selects the exercise year, two string
            // identifiers, a certificate id, a reception date and the totals. Each of these is
            // read by a typed getter below.
            string strSelectQuery = @"
      SELECT
	      Rdt_IdDetalleTotales,
	      Emf_SRutEmpresaFuente,
	      Mdi_Id,
	      Cnr_Id,
	      Com_IAnnioEjercicio,
	      Cnt_SRutContribuyente,
	      Sac_SRutSocioAccionista,
	      Rdt_IdCertificado,
	      Rdt_DFechaRecepcionFondos,
	      Rdt_DblMontoRetiroIngNoRtaAis,
	      Rdt_DblAccionesCompradas,
	      Rdt_DblMontoRtaAfectaIgc,
	      Rdt_DblMontoRtaExentaIgc,
	      Rdt_DblMontoRetiroIngNoRta,
	      Rdt_DblExcesoDeRetiros,
	      Rdt_DblIncrementoIdpc,
	      Rdt_DblImpto1raCcDerecho,
	      Rdt_DblImpto1raCsDerecho,
	      Rdt_DblCreditoImptoExterno,
	      Rdt_DblImptoArt21,
	      Rdt_DblUtilNetaCCredito,
	      Rdt_DblUtilNetaSCredito
      FROM ShrT_FurReinversionDetalleTotales";

            SqlRows Rows = SqlZ.ExcQryAnioAnt(strSelectQuery, true);
            foreach (SqlRow Row in Rows)
            {
                // Convert.ToInt32 around GetInt fills the int DTO fields. The date column goes
                // through GetDate, and every monetary total goes through GetLng into Int64.
                listaResultados.Add(new FurReinversionDetalleTotalesDto
                {
                    RdtIdDetalleTotales = Row.GetInt("Rdt_IdDetalleTotales"),
                    EmfSRutEmpresaFuente = Row.GetStr("Emf_SRutEmpresaFuente"),
                    MdiId = Convert.ToInt32(Row.GetInt("Mdi_Id")),
                    CnrId = Convert.ToInt32(Row.GetInt("Cnr_Id")),
                    ComIAnnioEjercicio = Convert.ToInt32(Row.GetInt("Com_IAnnioEjercicio")),
                    CntSRutContribuyente = Row.GetStr("Cnt_SRutContribuyente"),
                    SacSRutSocioAccionista = Row.GetStr("Sac_SRutSocioAccionista"),
                    RdtIdCertificado = Convert.ToInt32(Row.GetInt("Rdt_IdCertificado")),
                    RdtDFechaRecepcionFondos = Row.GetDate("Rdt_DFechaRecepcionFondos"),
                    RdtDblMontoRetiroIngNoRtaAis = Convert.ToInt64(Row.GetLng("Rdt_DblMontoRetiroIngNoRtaAis")),
                    RdtDblAccionesCompradas = Convert.ToInt64(Row.GetLng("Rdt_DblAccionesCompradas")),
                    RdtDblMontoRtaAfectaIgc = Convert.ToInt64(Row.GetLng("Rdt_DblMontoRtaAfectaIgc")),
                    RdtDblMontoRtaExentaIgc = Convert.ToInt64(Row.GetLng("Rdt_DblMontoRtaExentaIgc")),
                    RdtDblMontoRetiroIngNoRta = Convert.ToInt64(Row.GetLng("Rdt_DblMontoRetiroIngNoRta")),
                    RdtDblExcesoDeRetiros = Convert.ToInt64(Row.GetLng("Rdt_DblExcesoDeRetiros")),
                    RdtDblIncrementoIdpc = Convert.ToInt64(Row.GetLng("Rdt_DblIncrementoIdpc")),
                    RdtDblImpto1raCcDerecho = Convert.ToInt64(Row.GetLng("Rdt_DblImpto1raCcDerecho")),
                    RdtDblImpto1raCsDerecho = Convert.ToInt64(Row.GetLng("Rdt_DblImpto1raCsDerecho")),
                    RdtDblCreditoImptoExterno = Convert.ToInt64(Row.GetLng("Rdt_DblCreditoImptoExterno")),
                    RdtDblImptoArt21 = Convert.ToInt64(Row.GetLng("Rdt_DblImptoArt21")),
                    RdtDblUtilNetaCCredito = Convert.ToInt64(Row.GetLng("Rdt_DblUtilNetaCCredito")),
                    RdtDblUtilNetaSCredito = Convert.ToInt64(Row.GetLng("Rdt_DblUtilNetaSCredito"))
                });

            }

            // The list follows the order in which the database returned the rows. Because there is
            // no ORDER BY, that order can differ between calls, so callers should look rows up by
            // Rdt_IdDetalleTotales rather than by index.
            return listaResultados;
        }
    }
}
