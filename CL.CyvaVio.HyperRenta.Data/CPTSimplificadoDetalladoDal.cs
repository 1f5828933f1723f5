using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Util;
using CL.CyvaVio.HyperRenta.Entity;
using System.Data.Common;
using CL.CyvaVio.HyperRenta.CrossCutting;
namespace CL.CyvaVio.HyperRenta.Data
{
    public static class CPTSimplificadoDetalladoDal
    {
        /// <summary>
        /// Totals every detail row of one line and stores the result in that line's summary row,
        /// updating the row when it exists and inserting it otherwise. ingreso matters only for an
        /// existing row: its CPT_TIPOINGRESO is overwritten only when ingreso is 1, and 0 or 2 keep
        /// the stored value.
        /// </summary>
        public static void Sumadetalle(int TipoOrigen, int ingreso)
        {
            String Qry = "";
            long monto = 0;
            long signo = 1;
            if(TipoOrigen == 19){
                signo = -1;
            }
            Qry = "Select sum(CSD_MONTO) as monto from [ShrT_CPTSimpliDetalle] where [CSD_TipoOrigen] = " + TipoOrigen.ToString() ;
            SqlRows Filas;
            Filas = SqlZ.ExcQry(Qry);
            if (Filas != null)
            {
                foreach (SqlRow Fila in Filas)
                {
                    // SUM over no rows yields NULL, so a line with no detail leaves monto at 0 and
                    // the summary is written as 0.
                    if (Fila.GetLngN("monto").HasValue)
                    {
                        monto = Fila.GetLngN("monto").Value * signo;
                    }
                }
            }

            int id =0;
            int ingresoDB =0;
            Filas = SqlZ.GetAllWhere("ShrT_CPTSimplificado", "CPT_Id", TipoOrigen);
            // If several summary rows came back, the last one would win; id stays 0 when none
            // exists, which selects the insert branch.
            foreach (SqlRow Fila in Filas)
            {
                id = Fila.GetInt("CPT_Id");
                ingresoDB = Fila.GetInt("CPT_TIPOINGRESO");
            }
            if (id > 0)
            {
                SqlZ.AddPar("CPT_MONTO", monto);
                if (ingreso == 1)
                {
                    SqlZ.AddPar("CPT_TIPOINGRESO", ingreso);
                }
                SqlZ.Update("ShrT_CPTSimplificado", "CPT_Id", TipoOrigen);
            }
            else
            {
                String nombre = "";
                int Ingreso = 0;
                // Names and type codes for a new summary row; a line id not listed here is
                // inserted with an empty name and type 0.
                switch (TipoOrigen)
                {
                    case 2:
                        nombre = "+ Capital Aportado";
                        Ingreso = 1;
                        break;
                    case 3:
                        nombre = "+/- Bases Imponibles";
                        Ingreso = 2;
                        break;
                    case 4:
                        nombre = "+ Rentas Percibidas por participaciones";
                        Ingreso = 2;
                        break;
                    case 7:
                        nombre = "- Retiros y Dividendos repartidos";
                        Ingreso = 2;
                        break;
                    case 6:
                        nombre = "- Gastos pagados no gravados con el art. 21 LIR";
                        Ingreso = 2; break;
                    case 5:
                        nombre = "- Disminuciones de Capital";
                        Ingreso = 2;
                        break;
                    case 1:
                        nombre = "= Capital Propio Tributario Simplificado";
                        Ingreso = 0;
                        break;
                }
               
                SqlZ.AddPar("CPT_Id", TipoOrigen);
                SqlZ.AddPar("CPT_NOMBRE", nombre);
                SqlZ.AddPar("CPT_TIPOINGRESO", Ingreso);
                SqlZ.AddPar("CPT_MONTO", monto);
                SqlZ.Insert("ShrT_CPTSimplificado");
            }
        }

        public static void RecalculoCPTDetallado(int TipoOrigen, long monto, int anio, int Idcontri, string tiporegimen)
        {
            String Qry ="";
            int ingreso = 0;

            Qry = "Select * from [ShrT_CPTSimpliDetalle] where [CSD_TipoOrigen] = " + TipoOrigen.ToString();
            SqlRows Filas;
            Filas = SqlZ.ExcQry(Qry);
            if (Filas.Count == 0)
            {
                if (TipoOrigen != 2 && TipoOrigen != 12 && TipoOrigen != 13 && TipoOrigen != 16 && TipoOrigen != 8 && TipoOrigen != 9 )
                {
                    ingreso = 2;
 
                
                    SqlZ.AddPar("CSD_TipoOrigen", TipoOrigen);
                    SqlZ.AddPar("CSD_AÑO", anio);
                    SqlZ.AddPar("CSD_MONTO", monto);
                    SqlZ.AddPar("CSD_ORDEN", 0);
                    SqlZ.AddPar("CDT_TIPOINGRESO", 2);
                    SqlZ.Insert("ShrT_CPTSimpliDetalle");
                }
            }
            else
            {
                if (TipoOrigen != 2)
                {
                    // An existing row for the same line and year has its amount replaced,
                    // otherwise a row for that year is added, so repeated calls for one year
                    // overwrite rather than accumulate.
                    Qry = "Select * from [ShrT_CPTSimpliDetalle] where [CSD_TipoOrigen] = " + TipoOrigen.ToString() + " AND CSD_Año = " + anio.ToString(); 
                    Filas = SqlZ.ExcQry(Qry);
                
                    if (Filas.Count != 0)
                    {
                        SqlZ.ExcQry("UPDATE ShrT_CPTSimpliDetalle set  CSD_MONTO = " + monto.ToString() + "where CSD_TipoOrigen = " + TipoOrigen.ToString() + " AND CSD_Año = " + anio.ToString());
                    }else{
                        SqlZ.AddPar("CSD_TipoOrigen", TipoOrigen);
                        SqlZ.AddPar("CSD_AÑO", anio);
                        SqlZ.AddPar("CSD_MONTO", monto);
                        SqlZ.AddPar("CSD_ORDEN", 0);
                        SqlZ.AddPar("CDT_TIPOINGRESO", 2);
                        SqlZ.Insert("ShrT_CPTSimpliDetalle");
                    }
                }
            }

            if (TipoOrigen == 2)
            {
                ingreso = 1;
                Qry = "Select * from [ShrT_CPTSimpliDetalle] where [CSD_TipoOrigen] = " + TipoOrigen.ToString();
                Filas = SqlZ.ExcQry(Qry);
                if (Filas.Count == 0)
                {
                    // The string is parsed with the current culture, so a day-first date format is
                    // needed for it to mean 31 December of anio.
                    DateTime fecha = System.Convert.ToDateTime("31/12/" + anio.ToString());
                    CompSocietDto comp = CompSocietDal.ObtenerCompSocietVigenteByFecha(Idcontri, fecha);
                    if (comp.Id != 0){
                        int Orden = 0;
                        List<CompSocietDto> socioaccionista = CompSocietDal.ObtenerSocioAccionista(comp.Id);
                        foreach (CompSocietDto ss in socioaccionista)
                        {
                            SqlZ.AddPar("CSD_TipoOrigen", TipoOrigen);
                            SqlZ.AddPar("CSD_RUT", ss.RutFormat);
                            SqlZ.AddPar("CSD_NOMBRE", ss.NombrePersona);
                            SqlZ.AddPar("CSD_MONTO", ss.MontoPagado);
                            SqlZ.AddPar("CSD_ORDEN", Orden);
                            SqlZ.AddPar("CDT_TIPOINGRESO", 1);
                            SqlZ.Insert("ShrT_CPTSimpliDetalle");
                            Orden++;
                        }
                    }
                }
                else
                {
                    // Only rows typed 1 are deleted before the shareholders are reinserted, so
                    // rows stored with another CDT_TIPOINGRESO stay and still count toward the
                    // total.
                    SqlZ.ExcQry("DELETE FROM ShrT_CPTSimpliDetalle where CSD_TipoOrigen = " + TipoOrigen.ToString() + " and CDT_TIPOINGRESO =  1 ");
                    DateTime fecha = System.Convert.ToDateTime("31/12/" + anio.ToString());
                    CompSocietDto comp = CompSocietDal.ObtenerCompSocietVigenteByFecha(Idcontri, fecha);
                    if (comp.Id != 0)
                    {
                        int Orden = 0;
                        List<CompSocietDto> socioaccionista = CompSocietDal.ObtenerSocioAccionista(comp.Id);
                        foreach (CompSocietDto ss in socioaccionista)
                        {
                            SqlZ.AddPar("CSD_TipoOrigen", TipoOrigen);
                            SqlZ.AddPar("CSD_RUT", ss.RutFormat);
                            SqlZ.AddPar("CSD_NOMBRE", ss.NombrePersona);
                            SqlZ.AddPar("CSD_MONTO", ss.MontoPagado);
                            SqlZ.AddPar("CSD_ORDEN", Orden);
                            SqlZ.AddPar("CDT_TIPOINGRESO", 1);
                            SqlZ.Insert("ShrT_CPTSimpliDetalle");
                            Orden++;
                        }
                    }
                }
            }
            // Runs on every path, including when no detail row was added, so the summary row
            // follows the current detail total before the overall recompute.
            Sumadetalle(TipoOrigen, ingreso);
            CPTSimplificadoDal.GuardarCPTSimplificado(0, tiporegimen);
        }

        public static void GuardarCPTSimplificadoDetalladoDal(int TipoOrigen)
        {
            try
            {
                long Capy = 0;
                long Bases = 0;
                long rentas = 0;
                long disminucion = 0;
                long gastos = 0;
                long retiros = 0;
                long Capitalinicial = 0;
                long iniciitot = 0;

                if (TipoOrigen == 0)
                {
                    SqlRows Filas = SqlZ.ExcQry("Select [CPT_Id],[CPT_NOMBRE],[CPT_TIPOINGRESO],[CPT_MONTO] from [ShrT_CPTSimplificado] order by [CPT_Id] ");
                    if (Filas != null)
                    {
                        foreach (SqlRow Fila in Filas)
                        {
                            // Each line from 2 to 7 is read into the variable for its component.
                            switch (Fila.GetIntN("CPT_Id"))
                            {
                                case 2:
                                    // A NULL CPT_MONTO makes Value throw
                                    // InvalidOperationException, which the catch below handles and
                                    // rethrows wrapped.
                                    Capy = Fila.GetLngN("CPT_MONTO").Value;
                                    break;
                                case 3:
                                    Bases = Fila.GetLngN("CPT_MONTO").Value;
                                    break;
                                case 4:
                                    rentas = Fila.GetLngN("CPT_MONTO").Value;
                                    break;
                                case 5:
                                    disminucion = Fila.GetLngN("CPT_MONTO").Value;
                                    break;
                                case 6:
                                    gastos = Fila.GetLngN("CPT_MONTO").Value;
                                    break;
                                case 7:
                                    retiros = Fila.GetLngN("CPT_MONTO").Value;
                                    break;
                                case 1:
                                    break;
                            }
                        }
                    }
                }


                // Withdrawals, non-taxed expenses and capital reductions are subtracted.
                disminucion = retiros + gastos + disminucion;

                iniciitot = Capy + rentas + Bases;
 
                Capitalinicial = iniciitot - disminucion;
                SqlZ.AddPar("CPT_MONTO", Capitalinicial);
                // Only an update is issued for CPT_Id 1; unlike Sumadetalle, there is no insert
                // when that row is missing.
                SqlZ.Update("ShrT_CPTSimplificado", "CPT_Id", 1);


            } catch (Exception ex)
            {
                // The exception goes through the "DAL" policy first and is then rethrown wrapped,
                // so callers always get a SelnoRixException.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Replaces the detail rows typed 1 for one line with the given list; rows of any other
        /// type are kept. Each item is stored with type 1, with its Id as CSD_ORDEN and with its
        /// own year, name, amount and date. An empty list just removes the type-1 rows. The summary
        /// total is not refreshed here.
        /// </summary>
        public static void GuardarCPTSimplificadoDetalladoTipoDal(int TipoOrigen, List<CPTSimpliDetalleDto> CPTDetalle)
        {
            try
            {
                SqlZ.ExcQry("DELETE FROM ShrT_CPTSimpliDetalle where CSD_TipoOrigen = " + TipoOrigen.ToString() + " and CDT_TIPOINGRESO =  1 ");
                foreach (CPTSimpliDetalleDto ss in CPTDetalle)
                {
                    SqlZ.AddPar("CSD_TipoOrigen", TipoOrigen);
                    SqlZ.AddPar("CSD_AÑO", ss.Año);
                    SqlZ.AddPar("CSD_NOMBRE", ss.Nombre);
                    SqlZ.AddPar("CSD_MONTO", ss.Monto);
                    SqlZ.AddPar("CSD_ORDEN", ss.Id);
                    SqlZ.AddPar("CDT_TIPOINGRESO", 1);
                    SqlZ.AddPar("CSD_FECHA", ss.Fecha);
                    SqlZ.Insert("ShrT_CPTSimpliDetalle");
                }

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Returns the detail rows of one line as DTOs, and an empty list when nothing matches. The
        /// inner join drops detail rows whose line has no summary row.
        /// </summary>
        public static List<CPTSimpliDetalleDto> ObtenerCPTSimplificadoDetallado(int origen)
        {
            List<CPTSimpliDetalleDto> dto = new List<CPTSimpliDetalleDto>();
            String Qry = "Select [CSD_Id],[CSD_TipoOrigen],[CSD_RUT],[CSD_NOMBRE],[CSD_AÑO],[CSD_MONTO],[CPT_TIPOINGRESO],[CPT_MONTO],[CSD_FECHA] from [ShrT_CPTSimpliDetalle] inner join [ShrT_CPTSimplificado] on [CPT_Id] = [CSD_TipoOrigen] where [CSD_TipoOrigen] = " + origen.ToString();

            SqlRows Filas;
            Filas = SqlZ.ExcQry(Qry);
            if (Filas != null)
            {
                foreach (SqlRow Fila in Filas)
                {
                    CPTSimpliDetalleDto CPT = new CPTSimpliDetalleDto();

                    // Each nullable column is copied only when present, so a missing value leaves
                    // the DTO's default.
                    if (Fila.GetIntN("CSD_Id").HasValue)
                    {
                        CPT.Id = Fila.GetInt("CSD_Id");
                    }
                    if (Fila.GetIntN("CSD_TipoOrigen").HasValue)
                    {
                        CPT.TipoOrigen = Fila.GetIntN("CSD_TipoOrigen").Value;
                    }
                    if (Fila.GetStr("CSD_RUT") != null)
                    {
                        CPT.Rut = Fila.GetStr("CSD_RUT");
                    }
                    if (Fila.GetStr("CSD_NOMBRE") != null)
                    {
                        CPT.Nombre = Fila.GetStr("CSD_NOMBRE");
                    }
                    if (Fila.GetIntN("CSD_AÑO").HasValue)
                    {
                        CPT.Año = Fila.GetIntN("CSD_AÑO").Value;
                    }
                    if (Fila.GetLngN("CSD_MONTO").HasValue)
                    {
                        CPT.Monto = Fila.GetLngN("CSD_MONTO").Value;
                    }
                    if (Fila.GetLngN("CPT_MONTO").HasValue)
                    {
                        // MontoTotal is the summary line's total, repeated on every detail row of
                        // that line.
                        CPT.MontoTotal = Fila.GetLngN("CPT_MONTO");
                    }

                    DateTime Var;
                    Var = Fila.GetDate("CSD_FECHA");
                    CPT.Fecha = Fila.GetDateN("CSD_FECHA");
                        

                    if (Fila.GetIntN("CPT_TIPOINGRESO").HasValue)
                    {
                        CPT.TipoIngreso = Fila.GetIntN("CPT_TIPOINGRESO").Value;
                        if (CPT.TipoOrigen != 2)
                        {
                            if (CPT.TipoIngreso == 1)
                                CPT.TipoIngresoTexto = "Traspaso año anterior";
                            else
                                CPT.TipoIngresoTexto = "Ingreso Manual";

                        }
                        else
                        {
                            if (CPT.TipoIngreso == 1)
                                CPT.TipoIngresoTexto = "Composición Societaria";
                            else
                                CPT.TipoIngresoTexto = "Ingreso Manual";
                        }
                    }
                    dto.Add(CPT);
                }
            }
            return dto;

        }
    }
}
