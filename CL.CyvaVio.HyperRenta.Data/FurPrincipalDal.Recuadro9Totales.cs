/*
 * Fills a Recuadro9Dto and computes one long total by summing columns of several reinversion
 * detail tables. ObtieneRecuadro9 and Obtiene1160 each first call the three
 * ObtineTotalAñoSiguiente*Rea helpers with id 0, and each helper sums a whole Rea table into its
 * own DTO. The two entry points then add sums from further tables that they query directly. Every
 * query is a SUM without GROUP BY, so it returns one row, and GetValueOrDefault turns a NULL sum
 * from an empty table into 0.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;

namespace CL.CyvaVio.HyperRenta.Data
{
    public static partial class FurPrincipalDal
    {

        /// <summary>
        /// Obtiene Recuadro 9
        /// </summary>
        public static Recuadro9Dto ObtieneRecuadro9()
        {
            try
            {
                Recuadro9Dto oRecuadro9Dto = new Recuadro9Dto();
                // Passing 0 makes each helper sum every row of its Rea table instead of filtering
                // on one Rdt_IdDetalleTotales value.
                FurReinversionDetalleNoRentaReaDto obj1 = ObtineTotalAñoSiguienteNoRenRea(0);
                FurReinversionDetalleAfectoReaDto obj2 = ObtineTotalAñoSiguienteAfecRea(0);
                FurReinversionDetalleExentoReaDto obj3 = ObtineTotalAñoSiguienteExRea(0);

                // These first assignments hold only the Rea part. The loop below adds the
                // totals-table sums on top of them, so this order must stay: assigning after the
                // loop would throw those sums away.
                oRecuadro9Dto.COD1168 = obj1.RddDbIngresoNoRentaRea.Value;
                oRecuadro9Dto.COD1169 = obj2.RdaDblUtilidadBrutaRea.Value;
                // COD1170 already combines two sources here: the Exento utilidad bruta plus the
                // NoRenta MontoRetiroIngNoRtaAis. For example, 300 + 20 gives 320, and the loop
                // then adds the totals-table Ais withdrawal of 15 and RtaExentaIgc of 25, ending
                // at 360.
                oRecuadro9Dto.COD1170 = obj3.RdeDblUtilidadBrutaRea.Value + obj1.RddDbMontoRetiroIngNoRtaAisRea.Value;
                // Four credit fields are summed: con and sin derecho from both the Afecto and the
                // Exento DTOs. For example, 10 + 5 + 8 + 2 = 25, before the loop adds the two
                // Impto1ra columns.
                oRecuadro9Dto.COD1174 = (obj2.RdaDblCreditoConDerechoRea.Value + obj2.RdaDblCreditoSinDerechoRea.Value) + (obj3.RdeDblCreditoConDerechoRea.Value + obj3.RdeDblCreditoSinDerechoRea.Value);

                string varLineaSql = "";
                varLineaSql = "";
                varLineaSql += " select sum([Rdt_DblMontoRtaAfectaIgc]) as DblMontoRtaAfectaIgc,";
                varLineaSql += " sum([Rdt_DblMontoRtaExentaIgc]) as DblMontoRtaExentaIgc,";
                varLineaSql += " sum([Rdt_DblMontoRetiroIngNoRtaAis]) as DblMontoRetiroIngNoRtaAis,";
                varLineaSql += " sum([Rdt_DblMontoRetiroIngNoRta]) as DblMontoRetiroIngNoRta,";
                varLineaSql += " sum([Rdt_DblExcesoDeRetiros]) as DblExcesoDeRetiros,";
                varLineaSql += " sum([Rdt_DblIncrementoIdpc]) as DblIncrementoIdpc,";
                varLineaSql += " sum([Rdt_DblImpto1raCcDerecho]) as DblImpto1raCcDerecho,";
                varLineaSql += " sum([Rdt_DblImpto1raCsDerecho]) as DblImpto1raCsDerecho";
                varLineaSql += " from [ShrT_FurReinversionDetalleTotales]";

                SqlRows TablaSql;
                // With no GROUP BY, this aggregate returns one row, so the loop adds each sum
                // once. A null TablaSql leaves the Rea-only values as they are.
                TablaSql = SqlZ.ExcQry(varLineaSql, true);
                if (TablaSql != null)
                {
                    foreach (SqlRow Fila in TablaSql)
                    {
                        // Each SQL alias is paired with a code here: the NoRta withdrawal goes to
                        // 1168 and RtaAfectaIgc to 1169. The Ais withdrawal and RtaExentaIgc both
                        // go to 1170, and both Impto1ra columns go to 1174.
                        oRecuadro9Dto.COD1168 = oRecuadro9Dto.COD1168 + Fila.GetLngN("DblMontoRetiroIngNoRta").GetValueOrDefault();
                        oRecuadro9Dto.COD1169 = oRecuadro9Dto.COD1169 + Fila.GetLngN("DblMontoRtaAfectaIgc").GetValueOrDefault();
                        oRecuadro9Dto.COD1170 = oRecuadro9Dto.COD1170 + Fila.GetLngN("DblMontoRetiroIngNoRtaAis").GetValueOrDefault();
                        oRecuadro9Dto.COD1170 = oRecuadro9Dto.COD1170 + Fila.GetLngN("DblMontoRtaExentaIgc").GetValueOrDefault();
                        oRecuadro9Dto.COD1174 = oRecuadro9Dto.COD1174 + Fila.GetLngN("DblImpto1raCcDerecho").GetValueOrDefault();
                        oRecuadro9Dto.COD1174 = oRecuadro9Dto.COD1174 + Fila.GetLngN("DblImpto1raCsDerecho").GetValueOrDefault();
                    }
                }
                // COD1171 is set only after the loop, so it copies the finished COD1174, for
                // example 25 + 4 + 6 = 35. Moving this line earlier would copy only the Rea
                // credits.
                oRecuadro9Dto.COD1171 = oRecuadro9Dto.COD1174;
                
                return oRecuadro9Dto;

            }
            catch (Exception ex)
            {
                // The exception policy runs first, for logging or handling, and then the error is
                // always rethrown wrapped as SelnoRixException, so callers still see the failure.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Returns one long total of gross profit and NoRenta amounts. It adds the Rea helpers'
        /// sums to sums over the Afecto, Exento and NoRenta detail tables, and unlike
        /// ObtieneRecuadro9 it includes no credit columns.
        /// </summary>
        public static long Obtiene1160()
        {
            try
            {
                long total = 0;
                FurReinversionDetalleNoRentaReaDto obj1 = ObtineTotalAñoSiguienteNoRenRea(0);
                FurReinversionDetalleAfectoReaDto obj2 = ObtineTotalAñoSiguienteAfecRea(0);
                FurReinversionDetalleExentoReaDto obj3 = ObtineTotalAñoSiguienteExRea(0);

                // This adds the four nullable Rea fields and unwraps the result with .Value. For
                // example, 20 + 100 + 50 + 300 = 470.
                total = (obj1.RddDbMontoRetiroIngNoRtaAisRea + obj1.RddDbIngresoNoRentaRea + obj2.RdaDblUtilidadBrutaRea + obj3.RdeDblUtilidadBrutaRea).Value;

                string varLineaSql = "";

                varLineaSql = "";
                // The next three queries read the non-Rea tables and mirror the Rea fields above:
                // Afecto gross profit, then Exento gross profit, then NoRenta income together with
                // the Ais withdrawal. Continuing the example, adding 40, 60, 10 and 5 gives 585.
                varLineaSql = " select sum([Rda_DblUtilidadBruta]) as DblUtilidadBruta from [ShrT_FurReinversionDetalleAfecto]";


                SqlRows TablaSql;
                TablaSql = SqlZ.ExcQry(varLineaSql, true);
                if (TablaSql != null)
                {
                    foreach (SqlRow Fila in TablaSql)
                    {
                        total = total + Fila.GetLngN("DblUtilidadBruta").GetValueOrDefault();
                    }
                }

                varLineaSql = "";
                varLineaSql = " select sum([Rde_DblUtilidadBruta]) as DblUtilidadBruta from [ShrT_FurReinversionDetalleExento]";

                // TablaSql is reused for each query. Each null check guards only its own result,
                // so an empty result adds nothing to the total and the later queries still run.
                TablaSql = SqlZ.ExcQry(varLineaSql, true);
                if (TablaSql != null)
                {
                    foreach(SqlRow Fila in TablaSql)
                    {
                        total += Fila.GetLngN("DblUtilidadBruta").GetValueOrDefault();
                    }
                }

                varLineaSql = "";
                varLineaSql = "select sum([Rdd_DbIngresoNoRenta]) as DbIngresoNoRenta,sum([Rdd_DbMontoRetiroIngNoRtaAis]) as DbMontoRetiroIngNoRtaAis from [ShrT_FurReinversionDetalleNoRenta]";

                TablaSql = SqlZ.ExcQry(varLineaSql, true);
                if (TablaSql != null)
                {
                    foreach(SqlRow Fila in TablaSql)
                    {
                        total = total + Fila.GetLngN("DbIngresoNoRenta").GetValueOrDefault() + Fila.GetLngN("DbMontoRetiroIngNoRtaAis").GetValueOrDefault();
                    }
                }
                return total;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Sums the six money columns of the Afecto Rea table into a new DTO. It uses all rows when
        /// idtotal is 0, or only the rows of one Rdt_IdDetalleTotales otherwise.
        /// </summary>
        public static FurReinversionDetalleAfectoReaDto ObtineTotalAñoSiguienteAfecRea(int idtotal)
        {
            try
            {
                FurReinversionDetalleAfectoReaDto FurRentaDetalleAny = new FurReinversionDetalleAfectoReaDto();
                string varLineaSql = "";
                varLineaSql = "";
                varLineaSql = " select sum([Rea_DblUtilidadBruta]) as DblUtilidadBruta ,sum([Rea_DblCreditoConDerecho]) as DblCreditoConDerecho,";
                varLineaSql += " sum([Rea_DblCreditoSinDerecho]) as DblCreditoSinDerecho,sum([Rea_DblCreditoExteriorArt21]) as DblCreditoExteriorArt21,";
                varLineaSql += " sum([Rea_DblCreditoImpuestoExterior]) as DblCreditoImpuestoExterior,sum([Rea_DblIncremento]) as DblIncremento";
                varLineaSql += " from [ShrT_FurReinversionDetalleAfectoRea]";
                // Any nonzero id, negatives included, adds the filter; for example, idtotal 7
                // appends where [Rdt_IdDetalleTotales] = 7. An id that matches no rows still
                // yields one row of NULL sums, and these become 0.
                if (idtotal !=0 ) varLineaSql = varLineaSql + " where [Rdt_IdDetalleTotales] = " + idtotal.ToString();

                SqlRows TablaSql;
                TablaSql = SqlZ.ExcQry(varLineaSql,true);

                if (TablaSql != null)
                {
                    foreach (SqlRow Fila in TablaSql)
                    {
                        // Assigning instead of adding is enough because the aggregate returns a
                        // single row. A null TablaSql leaves every property at the DTO's initial
                        // value.
                        FurRentaDetalleAny.RdaDblUtilidadBrutaRea = Fila.GetLngN("DblUtilidadBruta").GetValueOrDefault();
                        FurRentaDetalleAny.RdaDblCreditoConDerechoRea = Fila.GetLngN("DblCreditoConDerecho").GetValueOrDefault();
                        FurRentaDetalleAny.RdaDblCreditoSinDerechoRea = Fila.GetLngN("DblCreditoSinDerecho").GetValueOrDefault();
                        FurRentaDetalleAny.RdaDblCreditoExteriorArt21Rea = Fila.GetLngN("DblCreditoExteriorArt21").GetValueOrDefault();
                        FurRentaDetalleAny.RdaDblCreditoImpuestoExteriorRea = Fila.GetLngN("DblCreditoImpuestoExterior").GetValueOrDefault();
                        FurRentaDetalleAny.RdaDblIncrementoRea = Fila.GetLngN("DblIncremento").GetValueOrDefault();
                    }
                }

                return FurRentaDetalleAny;

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
        /// <summary>
        /// Works like the Afecto helper but reads the ExentoRea table and fills the Rde-prefixed
        /// properties. It has no try/catch, so its errors surface unwrapped unless the caller wraps
        /// them, as both entry points above do.
        /// </summary>
        public static FurReinversionDetalleExentoReaDto ObtineTotalAñoSiguienteExRea(int idtotal)
        {
            FurReinversionDetalleExentoReaDto FurRentaDetalleAny = new FurReinversionDetalleExentoReaDto();
            string varLineaSql = "";

            varLineaSql = "";
            varLineaSql = " select sum([Rea_DblUtilidadBruta]) as DblUtilidadBruta,sum([Rea_DblCreditoConDerecho]) as DblCreditoConDerecho,";
            varLineaSql += " sum([Rea_DblCreditoSinDerecho]) as DblCreditoSinDerecho ,sum([Rea_DblCreditoExteriorArt21]) as DblCreditoExteriorArt21,";
            varLineaSql += " sum([Rea_DblCreditoImpuestoExterior])  as DblCreditoImpuestoExterior,sum([Rea_DblIncremento]) as DblIncremento";
            varLineaSql += " from [ShrT_FurReinversionDetalleExentoRea]";
            // Same idtotal rule as the Afecto helper: 0 sums the whole table, and any other value
            // restricts the sum to that Rdt_IdDetalleTotales.
            if (idtotal != 0) varLineaSql = varLineaSql + " where [Rdt_IdDetalleTotales] = " + idtotal.ToString();


            SqlRows TablaSql;
            TablaSql = SqlZ.ExcQry(varLineaSql, true);

            if (TablaSql != null)
            {
                foreach (SqlRow Fila in TablaSql)
                {

                    // A NULL sum becomes 0 here, so the .Value reads in ObtieneRecuadro9 and
                    // Obtiene1160 get a number whenever the query returned its row.
                    FurRentaDetalleAny.RdeDblUtilidadBrutaRea = Fila.GetLngN("DblUtilidadBruta").GetValueOrDefault();
                    FurRentaDetalleAny.RdeDblCreditoConDerechoRea = Fila.GetLngN("DblCreditoConDerecho").GetValueOrDefault();
                    FurRentaDetalleAny.RdeDblCreditoSinDerechoRea = Fila.GetLngN("DblCreditoSinDerecho").GetValueOrDefault();
                    FurRentaDetalleAny.RdeDblCreditoExteriorArt21Rea = Fila.GetLngN("DblCreditoExteriorArt21").GetValueOrDefault();
                    FurRentaDetalleAny.RdeDblCreditoImpuestoExteriorRea = Fila.GetLngN("DblCreditoImpuestoExterior").GetValueOrDefault();
                    FurRentaDetalleAny.RdeDblIncrementoRea = Fila.GetLngN("DblIncremento").GetValueOrDefault();
                }
            }

            return FurRentaDetalleAny;
        }
        /// <summary>
        /// Sums three NoRenta Rea columns: income, the Ais withdrawal and the excess-withdrawal
        /// income. Like the Exento helper, it has no try/catch and follows the same idtotal
        /// filtering rule.
        /// </summary>
        public static FurReinversionDetalleNoRentaReaDto ObtineTotalAñoSiguienteNoRenRea(int idtotal)
        {
            FurReinversionDetalleNoRentaReaDto FurRentaDetalleAny = new FurReinversionDetalleNoRentaReaDto();
            string varLineaSql = "";

            varLineaSql = "";
            varLineaSql = " select sum([Rea_DbIngresoNoRenta])as DbIngresoNoRenta,sum([Rea_DbMontoRetiroIngNoRtaAis]) as DbMontoRetiroIngNoRtaAis,";
            varLineaSql += "  sum([Rea_DbIngresoExcesoRetiros]) as DbIngresoExcesoRetiros";
            varLineaSql += " from [ShrT_FurReinversionDetalleNoRentaRea]";
            // The filter is appended after the FROM clause, so the WHERE ends the statement.
            if (idtotal != 0) varLineaSql = varLineaSql + "  where [Rdt_IdDetalleTotales] = " + idtotal.ToString();

            SqlRows TablaSql;
            TablaSql = SqlZ.ExcQry(varLineaSql, true);

            if (TablaSql != null)
            {
                foreach (SqlRow Fila in TablaSql)
                {
                    
                    // As in the other helpers, the single aggregate row is copied field by field,
                    // and a NULL sum becomes 0.
                    FurRentaDetalleAny.RddDbIngresoNoRentaRea = Fila.GetLngN("DbIngresoNoRenta").GetValueOrDefault();
                    FurRentaDetalleAny.RddDbMontoRetiroIngNoRtaAisRea = Fila.GetLngN("DbMontoRetiroIngNoRtaAis").GetValueOrDefault();
                    FurRentaDetalleAny.RddDbIngresoExcesoRetirosRea = Fila.GetLngN("DbIngresoExcesoRetiros").GetValueOrDefault();
                }
            }

            return FurRentaDetalleAny;
        }
    }
}
