/*
 * Moves calculation-engine data between DTO lists and database tables through UnitOfWork
 * repositories. Sequence rows are read by annex type and merged in by InsertaSecuenciaCiclo, which
 * uses ObtieneSecuencia and ExisteEnTabla to skip Orden values already stored. EliminarSecuencias
 * later removes the rows that this merge marks with group -1. Most book writers delete every row
 * of their table, save, then add the new rows and save again, so each call leaves the table
 * holding only the latest list. EliminarSecuenciasCiclo empties six of those book tables in one
 * pass, and the two read methods at the end map stored RAI and SAC balances back into DTOs.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Linq;


namespace CL.CyvaVio.HyperRenta.Data.MotorCalculo
{
    /// <summary>
    /// Static data-access methods for the calculation engine. Each opens its own UnitOfWork, and
    /// each one that catches an error logs it under the "DAL" policy and rethrows it wrapped in
    /// SelnoRixException.
    /// </summary>
    public class SecuenciaDal
    {
        /// <summary>
        /// Obtiene secuencia desde base de datos
        /// </summary>
        /// <param name="tipoAnexo"></param>
        /// <returns></returns>
        public static List<SecuenciaDto> ObtieneSecuencia(int tipoAnexo)
        {
            try
            {
                // The list starts empty and is returned as is when no row matches, so callers get
                // an empty list, not null.
                List<SecuenciaDto> lstSecuencia = new List<SecuenciaDto>();
                using (var unitOfWork = new UnitOfWork())
                {
                    // Only rows whose Sec_TipoAnexo equals tipoAnexo are kept. No OrderBy is
                    // applied, so the list follows the order the repository yields, not the order
                    // of Sec_Orden.
                    var secuenciaBd = unitOfWork.ShrT_Secuencia.GetAll().Where(x => x.Sec_TipoAnexo == tipoAnexo);
                    if (secuenciaBd.Any())
                    {
                        foreach (var item in secuenciaBd)
                        {
                            SecuenciaDto secuencia = new SecuenciaDto();
                            secuencia.Orden = item.Sec_Orden;
                            secuencia.Glosa = item.Sec_Glosa;
                            secuencia.Accion = item.Sec_Accion;
                            lstSecuencia.Add(secuencia);
                        }
                    }
                    // Save runs after a pass that only reads and maps rows; this method adds,
                    // changes and deletes nothing through the unit of work.
                    unitOfWork.Save();

                }
                return lstSecuencia;
            }
            catch (Exception exception)
            {
                // The exception goes through the "DAL" policy first. It is then always rethrown as
                // SelnoRixException with the original as the inner exception, so callers never get the
                // raw exception type.
                ExceptionPolicy.HandleException(exception, "DAL");
                throw new SelnoRixException(exception.Message, exception, "DAL");
            }
        }
        /// <summary>
        /// Indica si la secuencia existe en la tabla
        /// </summary>
        /// <param name="lstTbl"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public static bool ExisteEnTabla(List<SecuenciaDto> lstTbl, SecuenciaDto item)
        {
            // Linear scan that compares only Orden, as strings with ==, so the match is
            // case-sensitive and ignores Glosa and Accion. An empty lstTbl returns false. Example:
            // lstTbl Orden values "A_1", "B_2" and item.Orden "B_2" return true on the second
            // pass; "b_2" returns false.
            foreach (var item1 in lstTbl)
            {
                if (item1.Orden == item.Orden)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Inserta secuencia del motor de ciclo
        /// </summary>
        /// <param name="listSecuencia"></param>
        /// <param name="tipoAnexo"></param>
        /// <returns></returns>
        public static List<SecuenciaDto> InsertaSecuenciaCiclo(List<SecuenciaDto> listSecuencia, int tipoAnexo)
        {
            try
            {
                // The rows already stored for this annex type are loaded through ObtieneSecuencia
                // in its own unit of work, before the one below opens. The membership check in the
                // loop works on that snapshot.
                List<SecuenciaDto> lstSecuencia = ObtieneSecuencia(tipoAnexo);
                // bdd records each Orden added during this call. It catches repeats inside
                // listSecuencia that Distinct lets through, because Distinct compares with
                // whatever equality SecuenciaDto defines, not by Orden alone.
                List<string> bdd = new List<string>();
                List<SecuenciaDto> lstInserta = new List<SecuenciaDto>();
                using (var unitOfWork = new UnitOfWork())
                {
                    foreach (var item in listSecuencia.Distinct())
                    {

                        // Items whose Orden is already stored for this annex type are skipped
                        // entirely, so existing rows are never updated with a new Glosa or Accion.
                        if (!ExisteEnTabla(lstSecuencia, item))
                        {
                            ShrT_Secuencia sec = new ShrT_Secuencia();
                            sec.Sec_Orden = item.Orden;
                            sec.Sec_Glosa = item.Glosa;
                            sec.Sec_Accion = item.Accion;
                            sec.Sec_TipoAnexo = tipoAnexo;
                            // Group -1 marks rows added here. EliminarSecuencias deletes rows with
                            // group -1 and annex type 1 or 2, so rows this method inserts for
                            // those two types are the ones it later removes.
                            sec.Sec_Grupo = -1;
                            // Example: listSecuencia with Orden "A", "A", "B" while the table
                            // already holds "B". The first "A" is queued and recorded in bdd, the
                            // second "A" stops here, and "B" never reaches this point because
                            // ExisteEnTabla finds it.
                            if (bdd.Contains(item.Orden))
                                continue;
                            unitOfWork.ShrT_Secuencia.Add(sec);
                            bdd.Add(item.Orden);
                        }
                    }
                    // One Save after the loop writes all queued additions together.
                    unitOfWork.Save();
                }
                return lstInserta;
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "DAL");
                throw new SelnoRixException(exception.Message, exception, "DAL");
            }
        }
        /// <summary>
        /// Elimina secuencia desde base de datos
        /// </summary>
        /// <returns></returns>
        public static List<SecuenciaDto> EliminarSecuencias()
        {
            // dbOut is declared outside the try so the catch block can reach it. It stays null if
            // the failure happens before BeginTransaction returns, and the rollback below is then
            // skipped.
            System.Data.Entity.DbContextTransaction dbOut = null;
            try
            {
                List<SecuenciaDto> lstSecuencia = new List<SecuenciaDto>();
                using (var unitOfWork = new UnitOfWork())
                {
                    // Serializable isolation holds the matched range until Commit, so other
                    // transactions cannot insert or change qualifying rows while the delete is in
                    // progress.
                    using (dbOut = unitOfWork.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {

                        // Annex types 1 and 2 are hard-coded and must pair with group -1. A row
                        // with any other annex type or group value is kept.
                        var secuenciaBd = unitOfWork.ShrT_Secuencia.GetAll().Where(p => (p.Sec_TipoAnexo == 2 || p.Sec_TipoAnexo == 1) && p.Sec_Grupo == -1);
                        unitOfWork.ShrT_Secuencia.DeleteRange(secuenciaBd);
                        // Save sends the deletes inside the open transaction, and Commit then
                        // makes them permanent. Without Commit, disposing the transaction at the
                        // end of the using block would roll them back.
                        unitOfWork.Save();
                        dbOut.Commit();
                    }
                }


                // Callers always receive null from this method, not a list.
                return null;
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "DAL");
                // A rollback is attempted only when a transaction object was created.
                if (dbOut != null)
                    dbOut.RollbackSiPendiente();
                throw new SelnoRixException(exception.Message, exception, "DAL");
            }
        }

        /// <summary>
        /// Elimina secuencia desde base de datos
        /// </summary>
        /// <param name="tipoAnexo"></param>
        /// <returns></returns>
        public static List<SecuenciaDto> EliminarSecuenciasCiclo(int tipoAnexo)
        {
            try
            {
                List<SecuenciaDto> lstSecuencia = new List<SecuenciaDto>();
                using (var unitOfWork = new UnitOfWork())
                {
                    // Six book tables are emptied in the order Control, RAI, DDAN, REX, SAC, STUT.
                    // Each one gets its own Save before the next table is read, and no transaction
                    // is opened here. RAP, LibroDetalle, LibroSaldo and LibroContexto are not
                    // touched.
                    var secuenciaBd1 = unitOfWork.ShrT_LibroControl.GetAll();
                    if (secuenciaBd1 != null)
                    {
                        unitOfWork.ShrT_LibroControl.DeleteRange(secuenciaBd1);
                        unitOfWork.Save();
                    }
                    var secuenciaBd2 = unitOfWork.ShrT_LibroRAI.GetAll();
                    if (secuenciaBd2 != null)
                    {
                        unitOfWork.ShrT_LibroRAI.DeleteRange(secuenciaBd2);
                        unitOfWork.Save();
                    }
                    var secuenciaBd3 = unitOfWork.ShrT_LibroDDAN.GetAll();
                    if (secuenciaBd3 != null)
                    {
                        unitOfWork.ShrT_LibroDDAN.DeleteRange(secuenciaBd3);
                        unitOfWork.Save();
                    }
                    var secuenciaBd4 = unitOfWork.ShrT_LibroREX.GetAll();
                    if (secuenciaBd4 != null)
                    {
                        unitOfWork.ShrT_LibroREX.DeleteRange(secuenciaBd4);
                        unitOfWork.Save();
                    }
                    var secuenciaBd5 = unitOfWork.ShrT_LibroSAC.GetAll();
                    if (secuenciaBd5 != null)
                    {
                        unitOfWork.ShrT_LibroSAC.DeleteRange(secuenciaBd5);
                        unitOfWork.Save();
                    }
                    var secuenciaBd6 = unitOfWork.ShrT_LibroSTUT.GetAll();
                    if (secuenciaBd6 != null)
                    {
                        unitOfWork.ShrT_LibroSTUT.DeleteRange(secuenciaBd6);
                        unitOfWork.Save();
                    }
                }

                return lstSecuencia;
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "DAL");
                throw new SelnoRixException(exception.Message, exception, "DAL");
            }
        }

        /// <summary>
        /// Inserta detalle libro
        /// </summary>
        /// <param name="detalle"></param>
        public static void InsertarLibroDetalle(List<LibroDetalleDto> detalle)
        {
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    // Every existing detail row is deleted and saved before the new rows are
                    // added. After the call the table holds just the given list, and an empty list
                    // leaves it empty.
                    var detBd = unitOfWork.ShrT_LibroDetalle.GetAll();
                    if (detBd != null)
                    {
                        unitOfWork.ShrT_LibroDetalle.DeleteRange(detBd);
                        unitOfWork.Save();
                    }
                    // If detalle is null, this foreach throws after the delete above has already
                    // been saved, and the error reaches the caller wrapped like every other
                    // failure in the class.
                    foreach (var det in detalle)
                    {
                        ShrT_LibroDetalle d = new ShrT_LibroDetalle();
                        d.Sec_Orden = det.Orden;
                        d.Det_Tipo = det.Tipo;
                        d.Det_Descripcion = det.Descripcion;
                        d.Det_Valor = det.Valor;
                        d.Det_LibroOrigen = det.LibroOrigen;
                        d.Det_ColumnaOrigen = det.ColumnaOrigen;
                        unitOfWork.ShrT_LibroDetalle.Add(d);
                    }
                    // All new detail rows are written by this single Save.
                    unitOfWork.Save();
                }
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "DAL");
                throw new SelnoRixException(exception.Message, exception, "DAL");
            }
        }

        /// <summary>
        /// Inserta saldo libro
        /// </summary>
        /// <param name="saldo"></param>
        public static void InsertarLibroSaldo(List<LibroSaldoDto> saldo)
        {
            try
            {


                // Unlike the other book writers, nothing is deleted first, so each call appends to
                // what the table already holds. Calling it twice with the same list stores every
                // balance twice.
                using (var unitOfWork = new UnitOfWork())
                {
                    foreach (var sld in saldo)
                    {
                        ShrT_LibroSaldo s = new ShrT_LibroSaldo();
                        s.Sal_LibroOrigen = sld.LibroOrigen;
                        s.Sal_ColumnaOrigen = sld.ColumnaOrigen;
                        s.Sal_Monto = sld.Monto;
                        unitOfWork.ShrT_LibroSaldo.Add(s);
                    }
                    unitOfWork.Save();

                }
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "DAL");
                throw new SelnoRixException(exception.Message, exception, "DAL");
            }
        }


        /// <summary>
        /// Inserta saldo libro
        /// </summary>
        /// <param name="saldo"></param>
        public static void InsertarLibroSTUT(List<LibroDto> saldo)
        {
            try
            {


                using (var unitOfWork = new UnitOfWork())
                {
                    // STUT follows the same replace order as InsertarLibroDetalle. The table is
                    // cleared and saved, then refilled from saldo.
                    var stutBd = unitOfWork.ShrT_LibroSTUT.GetAll();
                    if (stutBd != null)
                    {
                        unitOfWork.ShrT_LibroSTUT.DeleteRange(stutBd);
                        unitOfWork.Save();
                    }
                    // Monto is stored in Stu_Valor. Orden, SubTotal and Fecha go to the columns
                    // with matching names.
                    foreach (var sld in saldo)
                    {
                        ShrT_LibroSTUT s = new ShrT_LibroSTUT();
                        s.Sec_Orden = sld.Orden;
                        s.Stu_Valor = sld.Monto;
                        s.Stu_SubTotal = sld.SubTotal;
                        s.Stu_Fecha = sld.Fecha;
                        unitOfWork.ShrT_LibroSTUT.Add(s);
                    }
                    unitOfWork.Save();
                    unitOfWork.Dispose();

                }
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "DAL");
                throw new SelnoRixException(exception.Message, exception, "DAL");
            }
        }


        /// <summary>
        /// Inserta saldo libro
        /// </summary>
        /// <param name="saldo"></param>
        public static void InsertarLibroRAI(List<LibroDto> saldo)
        {
            try
            {


                using (var unitOfWork = new UnitOfWork())
                {
                    // RAI is cleared and saved, then gets one row per DTO with Monto in Rai_Valor.
                    // The table ends up holding only this list.
                    var stutBd = unitOfWork.ShrT_LibroRAI.GetAll();
                    if (stutBd != null)
                    {
                        unitOfWork.ShrT_LibroRAI.DeleteRange(stutBd);
                        unitOfWork.Save();
                    }
                    foreach (var sld in saldo)
                    {
                        ShrT_LibroRAI s = new ShrT_LibroRAI();
                        s.Sec_Orden = sld.Orden;
                        s.Rai_Valor = sld.Monto;
                        s.Rai_SubTotal = sld.SubTotal;
                        s.Rai_Fecha = sld.Fecha;
                        unitOfWork.ShrT_LibroRAI.Add(s);
                    }
                    unitOfWork.Save();
                    unitOfWork.Dispose();

                }
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "DAL");
                throw new SelnoRixException(exception.Message, exception, "DAL");
            }
        }


        /// <summary>
        /// Inserta saldo libro
        /// </summary>
        /// <param name="saldo"></param>
        public static void InsertarLibroControl(List<LibroDto> saldo)
        {
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    // Control is cleared and saved first. Each DTO then becomes one row with Monto
                    // in Ctl_Valor.
                    var stutBd = unitOfWork.ShrT_LibroControl.GetAll();
                    if (stutBd != null)
                    {
                        unitOfWork.ShrT_LibroControl.DeleteRange(stutBd);
                        unitOfWork.Save();
                    }
                    foreach (var sld in saldo)
                    {
                        ShrT_LibroControl s = new ShrT_LibroControl();
                        s.Sec_Orden = sld.Orden;
                        s.Ctl_Valor = sld.Monto;
                        s.Ctl_SubTotal = sld.SubTotal;
                        s.Ctl_Fecha = sld.Fecha;
                        unitOfWork.ShrT_LibroControl.Add(s);
                    }
                    unitOfWork.Save();
                    unitOfWork.Dispose();

                }
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "DAL");
                throw new SelnoRixException(exception.Message, exception, "DAL");
            }
        }

        /// <summary>
        /// Inserta saldo libro
        /// </summary>
        /// <param name="saldo"></param>
        public static void InsertarLibroDDAN(List<LibroDto> saldo)
        {
            try
            {


                using (var unitOfWork = new UnitOfWork())
                {
                    // DDAN is cleared and saved first. Each DTO then becomes one row with Monto in
                    // Dan_Valor.
                    var stutBd = unitOfWork.ShrT_LibroDDAN.GetAll();
                    if (stutBd != null)
                    {
                        unitOfWork.ShrT_LibroDDAN.DeleteRange(stutBd);
                        unitOfWork.Save();
                    }
                    foreach (var sld in saldo)
                    {
                        ShrT_LibroDDAN s = new ShrT_LibroDDAN();
                        s.Sec_Orden = sld.Orden;
                        s.Dan_Valor = sld.Monto;
                        s.Dan_SubTotal = sld.SubTotal;
                        s.Dan_Fecha = sld.Fecha;
                        unitOfWork.ShrT_LibroDDAN.Add(s);
                    }
                    unitOfWork.Save();
                    unitOfWork.Dispose();

                }
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "DAL");
                throw new SelnoRixException(exception.Message, exception, "DAL");
            }
        }

        /// <summary>
        /// Inserta saldo libro
        /// </summary>
        /// <param name="saldo"></param>
        public static void InsertarLibroRAP(List<LibroDto> saldo)
        {
            try
            {


                using (var unitOfWork = new UnitOfWork())
                {
                    // This is the only method shown that empties ShrT_LibroRAP, because
                    // EliminarSecuenciasCiclo leaves that table alone. Rows are replaced with
                    // Monto in Rap_Valor.
                    var stutBd = unitOfWork.ShrT_LibroRAP.GetAll();
                    if (stutBd != null)
                    {
                        unitOfWork.ShrT_LibroRAP.DeleteRange(stutBd);
                        unitOfWork.Save();
                    }
                    foreach (var sld in saldo)
                    {
                        ShrT_LibroRAP s = new ShrT_LibroRAP();
                        s.Sec_Orden = sld.Orden;
                        s.Rap_Valor = sld.Monto;
                        s.Rap_SubTotal = sld.SubTotal;
                        s.Rap_Fecha = sld.Fecha;
                        unitOfWork.ShrT_LibroRAP.Add(s);
                    }
                    unitOfWork.Save();

                }
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "DAL");
                throw new SelnoRixException(exception.Message, exception, "DAL");
            }
        }


        /// <summary>
        /// Inserta saldo libro
        /// </summary>
        /// <param name="saldo"></param>
        public static void InsertarLibroREX(List<RexDto> saldo)
        {
            try
            {


                using (var unitOfWork = new UnitOfWork())
                {
                    // REX is cleared and saved before the new rows are added, the same way as the
                    // other book tables.
                    var stutBd = unitOfWork.ShrT_LibroREX.GetAll();
                    if (stutBd != null)
                    {
                        unitOfWork.ShrT_LibroREX.DeleteRange(stutBd);
                        unitOfWork.Save();
                    }
                    foreach (var sld in saldo)
                    {
                        // DTO and column names differ here. RentasExentas fills Rex_ExentoGc, and
                        // the two RegB-prefixed DTO values drop the prefix in
                        // Rex_RentasExcesoDistrD and Rex_RentasG31121983.
                        ShrT_LibroREX s = new ShrT_LibroREX();
                        s.Sec_Orden = sld.Orden;
                        s.Rex_ExentoGc = sld.RentasExentas;
                        s.Rex_Inr = sld.INR;
                        s.Rex_OtrasRentas = sld.OtrasRentas;
                        s.Rex_RentasRap = sld.RentasRap;
                        s.Rex_RtaIsFut = sld.RtaIsFut;
                        s.Rex_SubTotal = sld.SubTotal;
                        s.Rex_Fecha = sld.Fecha;
                        s.Rex_RentasExcesoDistrD = sld.RegBRentasExcesoDistrD;
                        s.Rex_RentasG31121983 = sld.RegBRentasG31121983;
                        s.Rex_RenCapPopu = sld.RenCapPopu;
                        unitOfWork.ShrT_LibroREX.Add(s);
                    }
                    unitOfWork.Save();
                    unitOfWork.Dispose();

                }
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "DAL");
                throw new SelnoRixException(exception.Message, exception, "DAL");
            }
        }

        /// <summary>
        /// Inserta saldo libro sac
        /// </summary>
        /// <param name="saldo"></param>
        public static void InsertarLibroSAC(List<SacDto> saldo)
        {
            try
            {


                using (var unitOfWork = new UnitOfWork())
                {
                    // SAC is cleared and saved before the new rows are added, so only this list
                    // remains.
                    var stutBd = unitOfWork.ShrT_LibroSAC.GetAll();
                    if (stutBd != null)
                    {
                        unitOfWork.ShrT_LibroSAC.DeleteRange(stutBd);
                        unitOfWork.Save();
                    }
                    foreach (var sld in saldo)
                    {
                        ShrT_LibroSAC s = new ShrT_LibroSAC();
                        s.Sec_Orden = sld.Orden;
                        s.Sac_TasaCreditoVigente = sld.TasaCreditoVigente;
                        s.Sac_TasaEfectiva = sld.TasaEfectiva;
                        s.Sac_TasaIpe = sld.TasaIpe;
                        s.Sac_Acum01ConDerechoDev = sld.Acum01ConDerechoDev;
                        s.Sac_Acum01SinDerechoDev = sld.Acum01SinDerechoDev;
                        s.Sac_Acum31ConDerechoDev = sld.Acum31ConDerechoDev;
                        s.Sac_Acum31SinDerechoDev = sld.Acum31SinDerechoDev;
                        // The four NoRest and Rest DTO properties ending in DerechoDev map to
                        // columns that end in just Dev.
                        s.Sac_Acum01NoRestConDev = sld.Acum01NoRestConDerechoDev;
                        s.Sac_Acum01NoRestSinDev = sld.Acum01NoRestSinDerechoDev;
                        s.Sac_Acum01RestConDev = sld.Acum01RestConDerechoDev;
                        s.Sac_Acum01RestSinDev = sld.Acum01RestSinDerechoDev;
                        s.Sac_Credito01Ipe = sld.Credito01Ipe;
                        // Credito31Ipe is stored in Sac_CredTotDisponible. ObtieneSaldosFinalesSac
                        // reads that column back into Credito31Ipe, so the value round-trips.
                        s.Sac_CredTotDisponible = sld.Credito31Ipe;
                        s.Sac_CreditoArt21 = sld.CreditoArt21;
                        s.Sac_MontoTasa1 = sld.MontoTasa1;
                        s.Sac_MontoTasa2 = sld.MontoTasa2;
                        s.Sac_MontoTasa3 = sld.MontoTasa3;
                        s.Sac_CredTotDisponible = sld.Credito31Ipe;
                        s.Sac_SubTotal = sld.SubTotal;
                        s.Sac_Fecha = sld.Fecha;

                        s.Sac_RegBNoRes2020SinDev = sld.RegBNoRes2020SinDev;
                        s.Sac_RegBNoRes2020ConDev = sld.RegBNoRes2020ConDev;

                        unitOfWork.ShrT_LibroSAC.Add(s);
                    }
                    unitOfWork.Save();
                    unitOfWork.Dispose();

                }
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "DAL");
                throw new SelnoRixException(exception.Message, exception, "DAL");
            }
        }

        /// <summary>
        /// Inserta tasas de contexto
        /// </summary>
        public static void InsertarTasas(TasasDto tasas)
        {
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    var tasasCtxBd = unitOfWork.ShrT_LibroContexto.GetAll();
                    if (tasasCtxBd != null)
                    {
                        unitOfWork.ShrT_LibroContexto.DeleteRange(tasasCtxBd);
                        unitOfWork.Save();
                    }

                    ShrT_LibroContexto tasaCtx = new ShrT_LibroContexto();
                    tasaCtx.Sec_Orden = "A_1.1.4.0";
                    // GetValueOrDefault turns a missing rate into 0 before Funciones.Truncate is
                    // called with 6. A null TasaCreditoVigente is therefore stored as Truncate(0,
                    // 6), not as null. The same applies to the two rates below.
                    tasaCtx.Lct_TasaCreditoVigente = Funciones.Truncate(tasas.TasaCreditoVigente.GetValueOrDefault(), 6);
                    tasaCtx.Lct_TasaEfectiva = Funciones.Truncate(tasas.TasaEfectiva.GetValueOrDefault(), 6);
                    tasaCtx.Lct_TasaIpe = Funciones.Truncate(tasas.TasaIpe.GetValueOrDefault(), 6);

                    unitOfWork.ShrT_LibroContexto.Add(tasaCtx);
                    unitOfWork.Save();
                }
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "DAL");
                throw new SelnoRixException(exception.Message, exception, "DAL");
            }
        }

        /// <summary>
        /// Inserta tasas de contexto
        /// </summary>
        public static void InsertarTasasRegB(TasasDto tasas)
        {
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    var tasasCtxBd = unitOfWork.ShrT_LibroContexto.GetAll();
                    if (tasasCtxBd != null)
                    {
                        unitOfWork.ShrT_LibroContexto.DeleteRange(tasasCtxBd);
                        unitOfWork.Save();
                    }

                    ShrT_LibroContexto tasaCtx = new ShrT_LibroContexto();
                    // Same steps as InsertarTasas. Only this Sec_Orden key differs, and it is what
                    // tells the two kinds of context row apart.
                    tasaCtx.Sec_Orden = "B_1.1.4.0";
                    tasaCtx.Lct_TasaCreditoVigente = Funciones.Truncate(tasas.TasaCreditoVigente.GetValueOrDefault(), 6);
                    tasaCtx.Lct_TasaEfectiva = Funciones.Truncate(tasas.TasaEfectiva.GetValueOrDefault(), 6);
                    tasaCtx.Lct_TasaIpe = Funciones.Truncate(tasas.TasaIpe.GetValueOrDefault(), 6);

                    unitOfWork.ShrT_LibroContexto.Add(tasaCtx);
                    unitOfWork.Save();
                }
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "DAL");
                throw new SelnoRixException(exception.Message, exception, "DAL");
            }
        }

        /// <summary>
        /// Obtiene saldo final rai
        /// </summary>
        /// <returns></returns>
        public static List<SaldoFinalRaiDto> ObtieneSaldoFinalRai()
        {
            try
            {
                List<SaldoFinalRaiDto> lstSaldoFinalRaiPre = new List<SaldoFinalRaiDto>();
                using (var unitOfWork = new UnitOfWork())
                {
                    // Every row of ShrT_SaldoFinalRAI is read with no filter. An empty table
                    // yields an empty list.
                    var saldoFinalRaiBd = unitOfWork.ShrT_SaldoFinalRAI.GetAll();
                    if (saldoFinalRaiBd.Any())
                    {
                        foreach (var item in saldoFinalRaiBd)
                        {
                            SaldoFinalRaiDto sal = new SaldoFinalRaiDto();
                            sal.Id = item.Fra_Id;
                            sal.CapitalAportado = item.Fra_CapitalAportado;
                            sal.CapitalPropio = item.Fra_CapitalPropio;
                            // Fra_CapitalPropioNegativo fills CapPropioTribNegativo, the one
                            // property here whose name does not follow its column.
                            sal.CapPropioTribNegativo = item.Fra_CapitalPropioNegativo;
                            sal.SaldoFUR = item.Fra_SaldoFUR;
                            sal.SobrePrecio = item.Fra_SobrePrecio;
                            lstSaldoFinalRaiPre.Add(sal);
                        }
                    }
                    // No entity was added or changed in this method before this Save.
                    unitOfWork.Save();

                }
                return lstSaldoFinalRaiPre;
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "DAL");
                throw new SelnoRixException(exception.Message, exception, "DAL");
            }
        }


        /// <summary>
        /// Obtiene saldos finales de Sac para excel
        /// </summary>
        /// <param name="secuencia"></param>
        /// <returns></returns>
        public static List<SacDto> ObtieneSaldosFinalesSac(string secuencia)
        {
            try
            {
                List<SacDto> lstSac = new List<SacDto>();
                using (var unitOfWork = new UnitOfWork())
                {
                    // Only rows whose Sec_Orden equals secuencia exactly are read.
                    // InsertarLibroSAC writes one row per DTO without checking keys, so several
                    // rows can share that value, and each one becomes its own SacDto.
                    var sacBd = unitOfWork.ShrT_LibroSAC.GetAll().Where(x => x.Sec_Orden == secuencia);
                    if (sacBd.Any())
                    {
                        foreach (var item in sacBd)
                        {
                            // The three rates, MontoTasa1 to 3, CreditoArt21, SubTotal and Fecha
                            // are not copied. Those SacDto properties keep their default values in
                            // the returned list.
                            SacDto sac = new SacDto();
                            sac.Orden = item.Sec_Orden;
                            sac.Acum01NoRestSinDerechoDev = item.Sac_Acum01NoRestSinDev;
                            sac.Acum01NoRestConDerechoDev = item.Sac_Acum01NoRestConDev;
                            sac.RegBNoRes2020SinDev = item.Sac_RegBNoRes2020SinDev;
                            sac.RegBNoRes2020ConDev = item.Sac_RegBNoRes2020ConDev;
                            sac.Acum01RestSinDerechoDev = item.Sac_Acum01RestSinDev;
                            sac.Acum01RestConDerechoDev = item.Sac_Acum01RestConDev;
                            sac.Credito01Ipe = item.Sac_Credito01Ipe;
                            sac.Acum01SinDerechoDev = item.Sac_Acum01SinDerechoDev;
                            sac.Acum01ConDerechoDev = item.Sac_Acum01ConDerechoDev;
                            sac.Acum31SinDerechoDev = item.Sac_Acum31SinDerechoDev;
                            sac.Acum31ConDerechoDev = item.Sac_Acum31ConDerechoDev;
                            sac.Credito31Ipe = item.Sac_CredTotDisponible;
                            lstSac.Add(sac);
                        }
                    }
                    // This Save follows a read-only mapping pass, so this method gives it nothing
                    // of its own to write.
                    unitOfWork.Save();

                }

                return lstSac;
            }
            catch (Exception exception)
            {
                ExceptionPolicy.HandleException(exception, "DAL");
                throw new SelnoRixException(exception.Message, exception, "DAL");
            }
        }
    }
}
