/*
 * Reads rows from the ShrT_LibroRAP, ShrT_LibroREX and ShrT_LibroSAC tables, optionally filtered
 * by Sec_Orden, and copies each row into a flat DTO for callers. The current-year path goes
 * through a UnitOfWork repository's GetAll followed by a LINQ Where. For REX and SAC, anioAnterior
 * set to true instead builds a SQL string for the same table and runs it through
 * SqlZ.ExcQryAnioAnt, reading columns by name with typed getters. A null secuencia means no
 * filter, so every row is returned. All three methods share one error path: the "DAL" exception
 * policy runs, then a SelnoRixException wrapping the original is thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Has no fields, so nothing is shared between calls; each call opens and disposes its own
    /// UnitOfWork or runs its own query.
    /// </summary>
    public static class LibroDal
    {
        /// <summary>
        /// Has no prior-year option: RAP rows are only read through the UnitOfWork, so a caller
        /// needing last year's RAP data cannot get it here.
        /// </summary>
        public static List<LibroRapDto> ObtenerLibroRap(string secuencia)
        {
            // Created before the try so the same instance is filled inside the using block and
            // returned after it; with no matching rows it is returned empty rather than null.
            var libroRapList = new List<LibroRapDto>();
            try
            {
                using (var unit = new UnitOfWork())
                {
                    // When secuencia is null, Equals returns false for each row but the second
                    // test is true, so every row passes; for "A1", only rows whose Sec_Orden
                    // equals "A1" exactly (case-sensitive) pass.
                    var dtoS =
                        unit.ShrT_LibroRAP.GetAll()
                            .Where(p => p.Sec_Orden.Equals(secuencia) || secuencia == null);

                    // The rows are enumerated inside the using block, so any deferred query runs
                    // while the unit is still open; moving this loop past the closing brace would
                    // read from a disposed unit.
                    foreach (var dto in dtoS)
                        libroRapList.Add(new LibroRapDto
                        {
                            SecOrden = dto.Sec_Orden,
                            RapValor = dto.Rap_Valor,
                            RapSubTotal = dto.Rap_SubTotal,
                            RapFecha = dto.Rap_Fecha
                        });
                }
                // The list is returned only once the UnitOfWork has been disposed at the end of
                // the using block.
                return libroRapList;
            }
            catch (Exception ex)
            {
                // The policy named "DAL" is applied first; whatever it decides, the next line
                // still throws, so a caller always gets an exception here, never a partial list.
                ExceptionPolicy.HandleException(ex, "DAL");
                // The original exception is kept as the inner exception and its message is copied,
                // so callers catching SelnoRixException can still inspect the underlying failure.
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// anioAnterior defaults to false, so existing callers that pass only secuencia read the
        /// current store.
        /// </summary>
        public static List<LibroRexDto> ObtenerLibroRex(string secuencia, bool anioAnterior = false)
        {
            var libroRexList = new List<LibroRexDto>();
            // Declared outside the branches but assigned and used only on the prior-year path.
            string strQuery;
            try
            {
                // The two branches produce the same DTO shape from different sources, so any new
                // column has to be mapped in both to keep results consistent.
                if (!anioAnterior)
                {
                    using (var unit = new UnitOfWork())
                    {
                        // Same null-means-all filter as the RAP reader; the mapping below must
                        // also run inside the using block.
                        var dtoS =
                            unit.ShrT_LibroREX.GetAll()
                                .Where(p => p.Sec_Orden.Equals(secuencia) || secuencia == null);

                        foreach (var dto in dtoS)
                            libroRexList.Add(new LibroRexDto
                            {
                                SecOrden = dto.Sec_Orden,
                                RexExentoGc = dto.Rex_ExentoGc,
                                RexInr = dto.Rex_Inr,
                                RexOtrasRentas = dto.Rex_OtrasRentas,
                                RexRentasRap = dto.Rex_RentasRap,
                                RexRtaIsFut = dto.Rex_RtaIsFut,
                                RexSubTotal = dto.Rex_SubTotal,
                                RexFecha = dto.Rex_Fecha,
                                RexRentasExcesoDistrD = dto.Rex_RentasExcesoDistrD,
                                RexBRentasG31121983 = dto.Rex_RentasG31121983,
                                RexRenCapPopu = dto.Rex_RenCapPopu
                            });
                    }
                }
                else
                {
                    // Without a secuencia this selects the whole table, mirroring the unfiltered
                    // current-year query.
                    strQuery = "SELECT * FROM ShrT_LibroREX";
                    // Single quotes in secuencia are doubled before being placed inside the
                    // literal, so O'B becomes WHERE Sec_Orden = 'O''B'.
                    if (secuencia != null)
                        strQuery += " WHERE Sec_Orden = '" + secuencia.Replace("'", "''") + "'";

                    // Runs the built query against the prior-year source and yields rows read
                    // through GetStr, GetLng, GetBln and GetDate by column name; a misspelled
                    // column string here is only detected when the row is read.
                    var sqtRow = SqlZ.ExcQryAnioAnt(strQuery, true);

                    // Column types are fixed by the getter chosen: amounts via GetLng,
                    // Rex_SubTotal as a boolean via GetBln, Rex_Fecha via GetDate, matching the
                    // current-year property assignments.
                    foreach (var dto in sqtRow)
                        libroRexList.Add(new LibroRexDto
                        {
                            SecOrden = dto.GetStr("Sec_Orden"),
                            RexExentoGc = dto.GetLng("Rex_ExentoGc"),
                            RexInr = dto.GetLng("Rex_Inr"),
                            RexOtrasRentas = dto.GetLng("Rex_OtrasRentas"),
                            RexRentasRap = dto.GetLng("Rex_RentasRap"),
                            RexRtaIsFut = dto.GetLng("Rex_RtaIsFut"),
                            RexSubTotal = dto.GetBln("Rex_SubTotal"),
                            RexFecha = dto.GetDate("Rex_Fecha"),
                            RexRentasExcesoDistrD = dto.GetLng("Rex_RentasExcesoDistrD"),
                            RexBRentasG31121983 = dto.GetLng("Rex_RentasG31121983"),
                            RexRenCapPopu = dto.GetLng("Rex_RenCapPopu")
                        });
                }
                // Both branches fall through to this single return, so the list is empty when
                // neither source has a matching row.
                return libroRexList;
            }
            catch (Exception ex)
            {
                // Same error path as the RAP reader, covering failures from either the UnitOfWork
                // or the prior-year query.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Returns accumulated tax-credit records from the current store or from the prior year's
        /// database. Both sources return one entry per matching row.
        /// </summary>
        public static List<LibroSACDto> ObtenerLibroSAC(string secuencia, bool anioAnterior = false)
        {
            var libroSACList = new List<LibroSACDto>();
            string strQuery;
            try
            {
                if (!anioAnterior)
                {
                    // The current-year SAC rows come from the UnitOfWork repository, using the
                    // same null-means-all filter as the other readers.
                    using (var unit = new UnitOfWork())
                    {
                        var dtoS =
                            unit.ShrT_LibroSAC.GetAll()
                                .Where(p => p.Sec_Orden.Equals(secuencia) || secuencia == null);

                        foreach (var dto in dtoS)
                        {
                            // Each column is first copied into a local and then assigned in the
                            // initializer below; the locals change nothing in the values, they
                            // only keep both branches laid out in the same order.
                            var sacAcum01SinDerechoDev = dto.Sac_Acum01SinDerechoDev;
                            var sacAcum01ConDerechoDev = dto.Sac_Acum01ConDerechoDev;
                            var sacAcum31ConDerechoDev = dto.Sac_Acum31ConDerechoDev;
                            var sacAcum31SinDerechoDev = dto.Sac_Acum31SinDerechoDev;
                            var sacCredTotDisponible = dto.Sac_CredTotDisponible;
                            var sacSubTotal = dto.Sac_SubTotal;
                            var sacFecha = dto.Sac_Fecha;
                            var sacAcum01NoRestSinDev = dto.Sac_Acum01NoRestSinDev;
                            var sacAcum01NoRestConDev = dto.Sac_Acum01NoRestConDev;
                            var sacAcum01RestSinDev = dto.Sac_Acum01RestSinDev;
                            var sacAcum01RestConDev = dto.Sac_Acum01RestConDev;
                            var sacCredito01Ipe = dto.Sac_Credito01Ipe;
                            var sacCreditoArt21 = dto.Sac_CreditoArt21;
                            var sacMontoTasa1 = dto.Sac_MontoTasa1;
                            var sacMontoTasa2 = dto.Sac_MontoTasa2;
                            var sacMontoTasa3 = dto.Sac_MontoTasa3;
                            var sacRegBNoRes2020SinDev = dto.Sac_RegBNoRes2020SinDev;
                            var sacRegBNoRes2020ConDev = dto.Sac_RegBNoRes2020ConDev;

                            // The initializer sets every local read above, in the same order as
                            // the prior-year branch, so the two paths can be compared line by
                            // line.
                            var libroSAC = new LibroSACDto
                            {
                                SacAcum01SinDerechoDev = sacAcum01SinDerechoDev,
                                SacAcum01ConDerechoDev = sacAcum01ConDerechoDev,
                                SacAcum31ConDerechoDev = sacAcum31ConDerechoDev,
                                SacAcum31SinDerechoDev = sacAcum31SinDerechoDev,
                                SacCredTotDisponible = sacCredTotDisponible,
                                SacSubTotal = sacSubTotal,
                                SacFecha = sacFecha,
                                SacAcum01NoRestSinDev = sacAcum01NoRestSinDev,
                                SacAcum01NoRestConDev = sacAcum01NoRestConDev,
                                SacAcum01RestSinDev = sacAcum01RestSinDev,
                                SacAcum01RestConDev = sacAcum01RestConDev,
                                SacCredito01Ipe = sacCredito01Ipe,
                                SacCreditoArt21 = sacCreditoArt21,
                                SacMontoTasa1 = sacMontoTasa1,
                                SacMontoTasa2 = sacMontoTasa2,
                                SacMontoTasa3 = sacMontoTasa3,
                                SacRegBNoRes2020SinDev = sacRegBNoRes2020SinDev,
                                SacRegBNoRes2020ConDev = sacRegBNoRes2020ConDev
                            };

                            libroSACList.Add(libroSAC);
                        }
                    }
                }
                else
                {
                    // Builds the same kind of string as the REX reader, with the table name as the
                    // only difference.
                    strQuery = "SELECT * FROM ShrT_LibroSAC";
                    if (secuencia != null)
                        strQuery += " WHERE Sec_Orden = '" + secuencia.Replace("'", "''") + "'";

                    // The second argument is passed as true, exactly as in the REX reader.
                    var sqtRow = SqlZ.ExcQryAnioAnt(strQuery, true);

                    // Every returned row becomes an entry, matching the behaviour of the
                    // current-year branch. With no matching row the list stays empty.
                    foreach (var dto in sqtRow)
                    {
                        // Column names here must match the ShrT_LibroSAC columns exactly, since a
                        // row value is looked up by this string rather than by a typed property.
                        var sacAcum01SinDerechoDev = dto.GetLng("Sac_Acum01SinDerechoDev");
                        var sacAcum01ConDerechoDev = dto.GetLng("Sac_Acum01ConDerechoDev");
                        var sacAcum31ConDerechoDev = dto.GetLng("Sac_Acum31ConDerechoDev");
                        var sacAcum31SinDerechoDev = dto.GetLng("Sac_Acum31SinDerechoDev");
                        var sacCredTotDisponible = dto.GetLng("Sac_CredTotDisponible");
                        // Sac_SubTotal is read as a boolean and Sac_Fecha as a date; every other
                        // SAC column is read as a long.
                        var sacSubTotal = dto.GetBln("Sac_SubTotal");
                        var sacFecha = dto.GetDate("Sac_Fecha");
                        var sacAcum01NoRestSinDev = dto.GetLng("Sac_Acum01NoRestSinDev");
                        var sacAcum01NoRestConDev = dto.GetLng("Sac_Acum01NoRestConDev");
                        var sacAcum01RestSinDev = dto.GetLng("Sac_Acum01RestSinDev");
                        var sacAcum01RestConDev = dto.GetLng("Sac_Acum01RestConDev");
                        var sacCredito01Ipe = dto.GetLng("Sac_Credito01Ipe");
                        var sacCreditoArt21 = dto.GetLng("Sac_CreditoArt21");
                        var sacMontoTasa1 = dto.GetLng("Sac_MontoTasa1");
                        var sacMontoTasa2 = dto.GetLng("Sac_MontoTasa2");
                        var sacMontoTasa3 = dto.GetLng("Sac_MontoTasa3");
                        var sacRegBNoRes2020SinDev = dto.GetLng("Sac_RegBNoRes2020SinDev");
                        var sacRegBNoRes2020ConDev = dto.GetLng("Sac_RegBNoRes2020ConDev");

                        var libroSAC = new LibroSACDto
                        {
                            SacAcum01SinDerechoDev = sacAcum01SinDerechoDev,
                            SacAcum01ConDerechoDev = sacAcum01ConDerechoDev,
                            SacAcum31ConDerechoDev = sacAcum31ConDerechoDev,
                            SacAcum31SinDerechoDev = sacAcum31SinDerechoDev,
                            SacCredTotDisponible = sacCredTotDisponible,
                            SacSubTotal = sacSubTotal,
                            SacFecha = sacFecha,
                            SacAcum01NoRestSinDev = sacAcum01NoRestSinDev,
                            SacAcum01NoRestConDev = sacAcum01NoRestConDev,
                            SacAcum01RestSinDev = sacAcum01RestSinDev,
                            SacAcum01RestConDev = sacAcum01RestConDev,
                            SacCredito01Ipe = sacCredito01Ipe,
                            SacCreditoArt21 = sacCreditoArt21,
                            SacMontoTasa1 = sacMontoTasa1,
                            SacMontoTasa2 = sacMontoTasa2,
                            SacMontoTasa3 = sacMontoTasa3,
                            SacRegBNoRes2020SinDev = sacRegBNoRes2020SinDev,
                            SacRegBNoRes2020ConDev = sacRegBNoRes2020ConDev
                        };

                        libroSACList.Add(libroSAC);
                    }
                }
                // Reached from either branch; an unfiltered call returns one entry for each row in
                // the chosen source's table.
                return libroSACList;
            }
            catch (Exception ex)
            {
                // Failures from either source take this path, so a prior-year query error reaches
                // the caller as a SelnoRixException, the same type as a current-year error.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
