/*
 * Stores and reads a single base-balance record, the per-partner excess-withdrawal rows and the
 * transition balances. Each method opens its own UnitOfWork and disposes it at the end of the
 * call, so no pending changes are shared between calls. When the base-balance upsert inserts, it
 * always uses id 1, which is the row ObtenerSaldosBase reads back. The list overload of
 * GuardarRetirosExceso only appends, so EliminarSaldosIniciales, which empties both tables in one
 * transaction, is what keeps repeated loads from stacking rows. Most methods pass failures through
 * the "DAL" policy and rethrow them as SelnoRixException, but the two base-balance readers have no
 * catch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// All members are static and the class holds no state; anything a caller needs from one method
    /// to the next must go through the database.
    /// </summary>
    public class SaldoInicialDal
    {
        /// <summary>
        /// Removes every row from ShrT_SaldoInicialBase and ShrT_SaldoExcesoRetiro in one
        /// transaction. An exception from either delete or save skips Commit, so this code commits
        /// neither delete unless both succeed.
        /// </summary>
        public static void EliminarSaldosIniciales()
        {
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    // Serializable isolation keeps other transactions from inserting into the
                    // ranges being deleted until this transaction ends.
                    using (var transaction = unitOfWork.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        unitOfWork.Database().ExecuteSqlCommand(" DELETE FROM ShrT_SaldoInicialBase" + string.Empty);
                        unitOfWork.Save();

                        unitOfWork.Database().ExecuteSqlCommand(" DELETE FROM ShrT_SaldoExcesoRetiro" + string.Empty);
                        unitOfWork.Save();

                        // This is the only Commit, and it runs only after both deletes and saves
                        // have succeeded. If the using block disposes the transaction first,
                        // nothing has been committed by this method.
                        transaction.Commit();
                    }

                }

            }
            catch (Exception ex)
            {
                // The "DAL" policy handles the exception first, and then it is always rethrown
                // wrapped in SelnoRixException with the same message. Callers therefore see a
                // SelnoRixException whatever the policy does.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Upserts the base-balance record matched by dto.Id. On a match, the stored fields are
        /// overwritten from dto except Sab_UtilAcum and Sab_FutPositivo, which keep their stored
        /// values because only the insert branch writes them. With no match, the new row gets
        /// Sab_Id = 1 whatever dto.Id holds. Example: dto.Id = 0 on an empty table inserts row 1,
        /// and a later call with dto.Id = 1 updates that same row.
        /// </summary>
        public static void GuardarSaldosInicialesBase(SaldoInicialBaseDto dto)
        {
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    // SingleOrDefault throws if more than one row matches. That exception reaches
                    // the catch below and comes out as SelnoRixException.
                    var obj = unitOfWork.ShrT_SaldoInicialBase.GetAll().SingleOrDefault(p => p.Sab_Id == dto.Id);
                    // obj was read through this same UnitOfWork, and the code relies on the Save
                    // below to write these assignments without any Add call.
                    if (obj != null)
                    {
                        obj.Sab_Rap = dto.Rap;
                        obj.Sab_Rai = dto.Rai;
                        obj.Sab_Ddan = dto.Ddan;
                        obj.Sab_Stut = dto.Stut;
                        obj.Sab_RentaExenta = dto.RentaExenta;
                        obj.Sab_INR = dto.INR;
                        obj.Sab_OtrasRentas = dto.OtrasRentas;
                        obj.Sab_RentasRap = dto.RentasRap;
                        obj.Sab_RentasIsFut = dto.RentasIsFut;
                        obj.Sab_Acum01NoRestDev = dto.Acum01NoRestDev;
                        obj.Sab_Acum01NoRestConDev = dto.Acum01NoRestConDev;
                        obj.Sab_Acum01RestSinDev = dto.Acum01RestSinDev;
                        obj.Sab_Acum01RestConDev = dto.Acum01RestConDev;
                        obj.Sab_Acum01SinDev = dto.Acum01SinDev;
                        obj.Sab_Acum01ConDev = dto.Acum01ConDev;
                        obj.Sab_Credito01Ipe = dto.Credito01Ipe;
                        obj.Sab_Acum31ConDev = dto.Acum31ConDev;
                        obj.Sab_Acum31SinDev = dto.Acum31SinDev;
                        obj.Sab_Credito31Ipe = dto.Credito31Ipe;
                        obj.Sab_CreditoImptoExArt21 = dto.CreditoImptoExArt21;
                        obj.Sab_CreditoImptoExArt2140 = dto.CreditoImptoExArt2140;
                        obj.Sab_CreditoImptoExArt2130 = dto.CreditoImptoExArt2130;
                        obj.Sab_CreditoImptoExArt2115 = dto.CreditoImptoExArt2115;
                        obj.Sab_CPTInicial = dto.CPTInicial;
                        obj.Sab_Renex14tera = dto.Renex14tera;
                        obj.Sab_RentasRapMasOtras = dto.RentasRapMasOtras;
                        obj.Sab_RenCapPopu = dto.RenCapPopu;
                        obj.Sab_RegBRentasExcesoDistrD = dto.RegBRentasExcesoDistrD;
                        obj.Sab_RegBRentasG31121983 = dto.RegBRentasG31121983;
                        obj.Sab_RegBNoRes2020SinDev = dto.RegBNoRes2020SinDev;
                        obj.Sab_RegBNoRes2020ConDev = dto.RegBNoRes2020ConDev;
                        obj.Sab_RegBSacEspResSinDev = dto.RegBSacEspResSinDev;
                        obj.Sab_RegBSacEspResConDev = dto.RegBSacEspResConDev;
                        obj.Sab_RegBSacEspGenSinDev = dto.RegBSacEspGenSinDev;
                        obj.Sab_RegBSacEspGenConDev = dto.RegBSacEspGenConDev;
                    }
                    else
                    {
                        // Sab_Id is fixed at 1, the id ObtenerSaldosBase filters on, so a row
                        // created here is the one read back. This initializer is also the only
                        // place in this overload that sets Sab_UtilAcum and Sab_FutPositivo.
                        var saldoInicialBase = new ShrT_SaldoInicialBase
                        {
                            Sab_Id = 1,
                            Sab_Rap = dto.Rap,
                            Sab_Rai = dto.Rai,
                            Sab_UtilAcum = dto.UtilAcum,
                            Sab_FutPositivo = dto.FutPositivo,
                            Sab_Ddan = dto.Ddan,
                            Sab_Stut = dto.Stut,
                            Sab_RentaExenta = dto.RentaExenta,
                            Sab_INR = dto.INR,
                            Sab_OtrasRentas = dto.OtrasRentas,
                            Sab_RentasRap = dto.RentasRap,
                            Sab_RentasIsFut = dto.RentasIsFut,
                            Sab_Acum01NoRestDev = dto.Acum01NoRestDev,
                            Sab_Acum01NoRestConDev = dto.Acum01NoRestConDev,
                            Sab_Acum01RestSinDev = dto.Acum01RestSinDev,
                            Sab_Acum01RestConDev = dto.Acum01RestConDev,
                            Sab_Acum01SinDev = dto.Acum01SinDev,
                            Sab_Acum01ConDev = dto.Acum01ConDev,
                            Sab_Credito01Ipe = dto.Credito01Ipe,
                            Sab_Acum31ConDev = dto.Acum31ConDev,
                            Sab_Acum31SinDev = dto.Acum31SinDev,
                            Sab_Credito31Ipe = dto.Credito31Ipe,
                            Sab_CreditoImptoExArt21 = dto.CreditoImptoExArt21,
                            Sab_CreditoImptoExArt2140 = dto.CreditoImptoExArt2140,
                            Sab_CreditoImptoExArt2130 = dto.CreditoImptoExArt2130,
                            Sab_CreditoImptoExArt2115 = dto.CreditoImptoExArt2115,
                            Sab_CPTInicial = dto.CPTInicial,
                            Sab_Renex14tera = dto.Renex14tera,
                            Sab_RentasRapMasOtras = dto.RentasRapMasOtras,
                            Sab_RenCapPopu = dto.RenCapPopu,
                            Sab_RegBRentasExcesoDistrD = dto.RegBRentasExcesoDistrD,
                            Sab_RegBRentasG31121983 = dto.RegBRentasG31121983,
                            Sab_RegBNoRes2020SinDev = dto.RegBNoRes2020SinDev,
                            Sab_RegBNoRes2020ConDev = dto.RegBNoRes2020ConDev,
                            Sab_RegBSacEspResSinDev = dto.RegBSacEspResSinDev,
                            Sab_RegBSacEspResConDev = dto.RegBSacEspResConDev,
                            Sab_RegBSacEspGenSinDev = dto.RegBSacEspGenSinDev,
                            Sab_RegBSacEspGenConDev = dto.RegBSacEspGenConDev
                        };
                        unitOfWork.ShrT_SaldoInicialBase.Add(saldoInicialBase);
                    }

                    // One Save serves both branches, and nothing reaches the table before this
                    // point. An exception from the lookup therefore leaves the stored row
                    // unchanged.
                    unitOfWork.Save();

                }

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
        /// <summary>
        /// Same upsert as the single-argument overload: the row is keyed by dto.Id, a new row
        /// always gets Sab_Id = 1, and Sab_UtilAcum and Sab_FutPositivo are written only on insert.
        /// The difference is that the 2140, 2130 and 2115 credits come from dto21 and every other
        /// field comes from dto. dto21.Id is never read.
        /// </summary>
        public static void GuardarSaldosInicialesBase(SaldoInicialBaseDto dto, SaldoInicialBaseDto dto21)
        {
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    // dto alone picks the row, so the values in dto21 never change which record is
                    // updated.
                    var obj = unitOfWork.ShrT_SaldoInicialBase.GetAll().SingleOrDefault(p => p.Sab_Id == dto.Id);
                    if (obj != null)
                    {
                        obj.Sab_Rap = dto.Rap;
                        obj.Sab_Rai = dto.Rai;
                        obj.Sab_Ddan = dto.Ddan;
                        obj.Sab_Stut = dto.Stut;
                        obj.Sab_RentaExenta = dto.RentaExenta;
                        obj.Sab_INR = dto.INR;
                        obj.Sab_OtrasRentas = dto.OtrasRentas;
                        obj.Sab_RentasRap = dto.RentasRap;
                        obj.Sab_RentasIsFut = dto.RentasIsFut;
                        obj.Sab_Acum01NoRestDev = dto.Acum01NoRestDev;
                        obj.Sab_Acum01NoRestConDev = dto.Acum01NoRestConDev;
                        obj.Sab_Acum01RestSinDev = dto.Acum01RestSinDev;
                        obj.Sab_Acum01RestConDev = dto.Acum01RestConDev;
                        obj.Sab_Acum01SinDev = dto.Acum01SinDev;
                        obj.Sab_Acum01ConDev = dto.Acum01ConDev;
                        obj.Sab_Credito01Ipe = dto.Credito01Ipe;
                        obj.Sab_Acum31ConDev = dto.Acum31ConDev;
                        obj.Sab_Acum31SinDev = dto.Acum31SinDev;
                        obj.Sab_Credito31Ipe = dto.Credito31Ipe;
                        obj.Sab_CreditoImptoExArt21 = dto.CreditoImptoExArt21;
                        // These three credits come from dto21, so dto21 must not be null here or
                        // when inserting below. If it is, the NullReferenceException is wrapped as
                        // SelnoRixException.
                        obj.Sab_CreditoImptoExArt2140 = dto21.CreditoImptoExArt2140;
                        obj.Sab_CreditoImptoExArt2130 = dto21.CreditoImptoExArt2130;
                        obj.Sab_CreditoImptoExArt2115 = dto21.CreditoImptoExArt2115;
                        obj.Sab_CPTInicial = dto.CPTInicial;
                        obj.Sab_Renex14tera = dto.Renex14tera;
                        obj.Sab_RentasRapMasOtras = dto.RentasRapMasOtras;
                        obj.Sab_RenCapPopu = dto.RenCapPopu;
                        obj.Sab_RegBRentasExcesoDistrD = dto.RegBRentasExcesoDistrD;
                        obj.Sab_RegBRentasG31121983 = dto.RegBRentasG31121983;
                        obj.Sab_RegBNoRes2020SinDev = dto.RegBNoRes2020SinDev;
                        obj.Sab_RegBNoRes2020ConDev = dto.RegBNoRes2020ConDev;
                        obj.Sab_RegBSacEspResSinDev = dto.RegBSacEspResSinDev;
                        obj.Sab_RegBSacEspResConDev = dto.RegBSacEspResConDev;
                        obj.Sab_RegBSacEspGenSinDev = dto.RegBSacEspGenSinDev;
                        obj.Sab_RegBSacEspGenConDev = dto.RegBSacEspGenConDev;
                    }
                    else
                    {
                        // Apart from the three dto21 credits, this initializer matches the one in
                        // the single-argument overload, Sab_Id = 1 included.
                        var saldoInicialBase = new ShrT_SaldoInicialBase
                        {
                            Sab_Id = 1,
                            Sab_Rap = dto.Rap,
                            Sab_Rai = dto.Rai,
                            Sab_UtilAcum = dto.UtilAcum,
                            Sab_FutPositivo = dto.FutPositivo,
                            Sab_Ddan = dto.Ddan,
                            Sab_Stut = dto.Stut,
                            Sab_RentaExenta = dto.RentaExenta,
                            Sab_INR = dto.INR,
                            Sab_OtrasRentas = dto.OtrasRentas,
                            Sab_RentasRap = dto.RentasRap,
                            Sab_RentasIsFut = dto.RentasIsFut,
                            Sab_Acum01NoRestDev = dto.Acum01NoRestDev,
                            Sab_Acum01NoRestConDev = dto.Acum01NoRestConDev,
                            Sab_Acum01RestSinDev = dto.Acum01RestSinDev,
                            Sab_Acum01RestConDev = dto.Acum01RestConDev,
                            Sab_Acum01SinDev = dto.Acum01SinDev,
                            Sab_Acum01ConDev = dto.Acum01ConDev,
                            Sab_Credito01Ipe = dto.Credito01Ipe,
                            Sab_Acum31ConDev = dto.Acum31ConDev,
                            Sab_Acum31SinDev = dto.Acum31SinDev,
                            Sab_Credito31Ipe = dto.Credito31Ipe,
                            Sab_CreditoImptoExArt21 = dto.CreditoImptoExArt21,
                            Sab_CreditoImptoExArt2140 = dto21.CreditoImptoExArt2140,
                            Sab_CreditoImptoExArt2130 = dto21.CreditoImptoExArt2130,
                            Sab_CreditoImptoExArt2115 = dto21.CreditoImptoExArt2115,
                            Sab_CPTInicial = dto.CPTInicial,
                            Sab_Renex14tera = dto.Renex14tera,
                            Sab_RentasRapMasOtras = dto.RentasRapMasOtras,
                            Sab_RenCapPopu = dto.RenCapPopu,
                            Sab_RegBRentasExcesoDistrD = dto.RegBRentasExcesoDistrD,
                            Sab_RegBRentasG31121983 = dto.RegBRentasG31121983,
                            Sab_RegBNoRes2020SinDev = dto.RegBNoRes2020SinDev,
                            Sab_RegBNoRes2020ConDev = dto.RegBNoRes2020ConDev,
                            Sab_RegBSacEspResSinDev = dto.RegBSacEspResSinDev,
                            Sab_RegBSacEspResConDev = dto.RegBSacEspResConDev,
                            Sab_RegBSacEspGenSinDev = dto.RegBSacEspGenSinDev,
                            Sab_RegBSacEspGenConDev = dto.RegBSacEspGenConDev
                        };
                        unitOfWork.ShrT_SaldoInicialBase.Add(saldoInicialBase);
                    }

                    // Save runs for either branch, so an update and an insert are written the same
                    // way.
                    unitOfWork.Save();

                }

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
        /// <summary>
        /// Appends one ShrT_SaldoExcesoRetiro row per list item without checking for rows already
        /// stored with the same Cnt_Id and Rut. Saving the same list twice therefore stores each
        /// entry twice unless EliminarSaldosIniciales clears the table in between.
        /// </summary>
        public static void GuardarRetirosExceso(List<ExcesoRetiroDto> dto)
        {
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    // A null list throws here and comes out as SelnoRixException. An empty list adds
                    // nothing, and Save then writes nothing.
                    foreach (var item in dto)
                    {
                        // The stored row keeps no check digit; ObtenerExcesoRetiroHr14 recomputes
                        // it from the Rut when reading.
                        var obj = new ShrT_SaldoExcesoRetiro()
                        {
                            Cnt_Id = item.CntId,
                            Exc_Rut = item.Rut,
                            Exc_NombreSocio = item.NombreSocio,
                            Exc_MontoExceso = item.MontoExceso
                        };
                        unitOfWork.ShrT_SaldoExcesoRetiro.Add(obj);
                    }
                    // A single Save covers every row added in the loop.
                    unitOfWork.Save();

                }

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
        /// <summary>
        /// Upserts one excess-withdrawal row keyed by the pair (CntId, Rut). A match has its name
        /// and amount replaced, and no match adds a new row. If two stored rows share the pair,
        /// SingleOrDefault throws before Save, so nothing is written and the caller gets
        /// SelnoRixException.
        /// </summary>
        public static void GuardarRetirosExceso(ExcesoRetiroDto dto)
        {
            try
            {
                using (var unitOfWork = new UnitOfWork())
                {
                    // Where only builds the filter, and Any and SingleOrDefault below each
                    // evaluate it separately.
                    var data = unitOfWork.ShrT_SaldoExcesoRetiro.GetAll().Where(p => p.Cnt_Id == dto.CntId && p.Exc_Rut == dto.Rut);
                    if (data.Any())
                    {
                        var obj = data.SingleOrDefault();
                        // Cnt_Id and Exc_Rut receive the same values the row was matched on, so in
                        // effect only the name and the amount change.
                        obj.Cnt_Id = dto.CntId;
                        obj.Exc_Rut = dto.Rut;
                        obj.Exc_NombreSocio = dto.NombreSocio;
                        obj.Exc_MontoExceso = dto.MontoExceso;
                    }
                    else
                    {
                        // Unlike the list overload, this add runs only after the pair was found
                        // absent, so repeated calls with the same CntId and Rut keep a single row.
                        var oobj = new ShrT_SaldoExcesoRetiro()
                        {
                            Cnt_Id = dto.CntId,
                            Exc_Rut = dto.Rut,
                            Exc_NombreSocio = dto.NombreSocio,
                            Exc_MontoExceso = dto.MontoExceso
                        };
                        unitOfWork.ShrT_SaldoExcesoRetiro.Add(oobj);
                    }
                    unitOfWork.Save();

                }

            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Returns every stored excess-withdrawal row as a DTO, with Dv computed from the Rut
        /// through ValidacionRut.Digito. Example: two stored rows give a two-item list, each with
        /// its own computed Dv. An empty table gives an empty list, never null.
        /// </summary>
        public static List<ExcesoRetiroDto> ObtenerExcesoRetiroHr14()
        {
            try
            {
                var lista = new List<ExcesoRetiroDto>();
                using (var unitOfWork = new UnitOfWork())
                {
                    var data = unitOfWork.ShrT_SaldoExcesoRetiro.GetAll();
                    // The Any check only skips the loop; the returned list is the same empty list
                    // either way.
                    if (data.Any())
                    {

                        foreach (var item in data)
                        {
                            var obj = new ExcesoRetiroDto()
                            {
                                CntId = item.Cnt_Id,
                                Rut = item.Exc_Rut,
                                NombreSocio = item.Exc_NombreSocio,
                                MontoExceso = item.Exc_MontoExceso,
                                Dv = ValidacionRut.Digito(item.Exc_Rut)
                            };
                            lista.Add(obj);
                        }
                    }
                }
                // The return sits inside the try, so any failure while reading or computing Dv
                // comes out as SelnoRixException instead of a partial list.
                return lista;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Reads the transition balances through a raw query instead of the UnitOfWork. Unlike the
        /// other methods, this one has no catch, so errors from SqlZ propagate as they are and are
        /// not wrapped in SelnoRixException.
        /// </summary>
        public static SaldoRaiTransicionDto ObtenerSaldosBaseRaiTran()
        {
            // The DTO starts with its default values, so when SqlZ returns null or no rows every
            // balance keeps the value a new SaldoRaiTransicionDto has.
            SaldoRaiTransicionDto dto = new SaldoRaiTransicionDto();
            // The query has no WHERE clause, so it reads every row of ShrT_SaldoRaiTransicion.
            string cadena = "Select [Sab_RAICapPTri],   "
            + "[Sab_RAIRegRexN] ,   "
            + "[Sab_RAISubToTP] ,   "
            + "[Sab_RAIRegRapP] ,   "
            + "[Sab_RAIRegRexP] ,   "
            + "[Sab_RAICapFur] ,   "
            + "[Sab_RAIRentaRai] " +
            " from [ShrT_SaldoRaiTransicion] ";
            SqlRows result = SqlZ.ExcQry(cadena, true);

            if (result != null)
            {
                // Each row is applied in order onto the same dto: a non-null column overwrites the
                // earlier value, and a null column leaves it as it was. Example: if row 1 has
                // Sab_RAICapPTri = 100 and row 2 has null, the result keeps 100; had row 2 held
                // 250, the result would be 250.
                foreach (var row in result)
                {
                    if (row.GetLngN("Sab_RAICapPTri").HasValue)
                        dto.Sab_RAICapPTri = row.GetLngN("Sab_RAICapPTri").Value;
                    if (row.GetLngN("Sab_RAIRegRexN").HasValue)
                        dto.Sab_RAIRegRexN = row.GetLngN("Sab_RAIRegRexN").Value;
                    if (row.GetLngN("Sab_RAISubToTP").HasValue)
                        dto.Sab_RAISubToTP = row.GetLngN("Sab_RAISubToTP").Value;
                    if (row.GetLngN("Sab_RAIRegRapP").HasValue)
                        dto.Sab_RAIRegRapP = row.GetLngN("Sab_RAIRegRapP").Value;
                    if (row.GetLngN("Sab_RAIRegRexP").HasValue)
                        dto.Sab_RAIRegRexP = row.GetLngN("Sab_RAIRegRexP").Value;
                    if (row.GetLngN("Sab_RAICapFur").HasValue)
                        dto.Sab_RAICapFur = row.GetLngN("Sab_RAICapFur").Value;
                    if (row.GetLngN("Sab_RAIRentaRai").HasValue)
                        dto.Sab_RAIRentaRai = row.GetLngN("Sab_RAIRentaRai").Value;

                }
            }
            return dto;
        }

        /// <summary>
        /// Builds the DTO from the base-balance row with Sab_Id = 1 and adds the initial and final
        /// effective rates from context variables. With no catch, any failure reaches the caller
        /// unwrapped. If the row is missing, the DTO comes back with default values and the rates
        /// just read are not copied onto it.
        /// </summary>
        public static SaldoInicialBaseDto ObtenerSaldosBase()
        {
            SaldoInicialBaseDto dto = new SaldoInicialBaseDto();
            using (var unitOfWork = new UnitOfWork())
            {
                decimal? tasaEfInicial = null;
                decimal? tasaEfFinal = null;

                // A missing context variable leaves the matching rate null rather than zero. Both
                // lookups run even when the row turns out to be absent.
                var tasa = VariableContextoDal.ObtenerVariableContexto((int)Util.DrareNor.Constantes.TablaVariableContexto.TasaTefInicial, false);

                if (tasa != null)
                {
                    tasaEfInicial = tasa.ValorDecimal;
                }

                var tasaF = VariableContextoDal.ObtenerVariableContexto((int)Util.DrareNor.Constantes.TablaVariableContexto.TasaTefFinal, false);

                if (tasaF != null)
                {
                    tasaEfFinal = tasaF.ValorDecimal;
                }

                // Id 1 is the id the save methods give a newly inserted row, so this read finds
                // what they created.
                var query = unitOfWork.ShrT_SaldoInicialBase.GetAll().Where(p => p.Sab_Id == 1);
                // If query is already an IList it is used as is; otherwise ToList runs it once, so
                // Any and SingleOrDefault below work on that one result.
                var aux = query as IList<ShrT_SaldoInicialBase> ?? query.ToList();
                var any = aux.Any();
                if (any)
                {
                    // SingleOrDefault throws if more than one row has Sab_Id = 1, and that
                    // exception reaches the caller unwrapped.
                    var sab = aux.SingleOrDefault();
                    
                    if (sab == null) return dto;
                   else{
                    dto.Rap = sab.Sab_Rap;
                    dto.Rai = sab.Sab_Rai;
                    // UtilAcum and FutPositivo are read back here even though the save methods set
                    // them only when the row is first inserted.
                    dto.UtilAcum = sab.Sab_UtilAcum;
                    dto.FutPositivo = sab.Sab_FutPositivo;
                    dto.Ddan = sab.Sab_Ddan;
                    dto.Stut = sab.Sab_Stut;
                    dto.RentaExenta = sab.Sab_RentaExenta;
                    dto.INR = sab.Sab_INR;
                    dto.OtrasRentas = sab.Sab_OtrasRentas;
                    dto.RentasRap = sab.Sab_RentasRap;
                    dto.RentasIsFut = sab.Sab_RentasIsFut;
                    dto.Acum01NoRestDev = sab.Sab_Acum01NoRestDev;
                    dto.Acum01NoRestConDev = sab.Sab_Acum01NoRestConDev;
                    dto.Acum01RestSinDev = sab.Sab_Acum01RestSinDev;
                    dto.Acum01RestConDev = sab.Sab_Acum01RestConDev;
                    dto.Acum01SinDev = sab.Sab_Acum01SinDev;
                    dto.Acum01ConDev = sab.Sab_Acum01ConDev;
                    dto.Credito01Ipe = sab.Sab_Credito01Ipe;
                    dto.Acum31ConDev = sab.Sab_Acum31ConDev;
                    dto.Acum31SinDev = sab.Sab_Acum31SinDev;
                    dto.Credito31Ipe = sab.Sab_Credito31Ipe;
                    dto.CreditoImptoExArt21 = sab.Sab_CreditoImptoExArt21;
                    dto.CreditoImptoExArt2140 = sab.Sab_CreditoImptoExArt2140;
                    dto.CreditoImptoExArt2130 = sab.Sab_CreditoImptoExArt2130;
                    dto.CreditoImptoExArt2115 = sab.Sab_CreditoImptoExArt2115;
                    dto.CPTInicial = sab.Sab_CPTInicial;
                    dto.Renex14tera = sab.Sab_Renex14tera;
                    dto.RentasRapMasOtras = sab.Sab_RentasRapMasOtras;
                    dto.RenCapPopu = sab.Sab_RenCapPopu;
                    dto.RegBRentasExcesoDistrD = sab.Sab_RegBRentasExcesoDistrD;
                    dto.RegBRentasG31121983 = sab.Sab_RegBRentasG31121983;
                    dto.RegBNoRes2020SinDev = sab.Sab_RegBNoRes2020SinDev;
                    dto.RegBNoRes2020ConDev = sab.Sab_RegBNoRes2020ConDev;
                    dto.RegBSacEspResSinDev = sab.Sab_RegBSacEspResSinDev;
                    dto.RegBSacEspResConDev = sab.Sab_RegBSacEspResConDev;
                    dto.RegBSacEspGenSinDev = sab.Sab_RegBSacEspGenSinDev;
                    dto.RegBSacEspGenConDev = sab.Sab_RegBSacEspGenConDev;
                    // TasaEfectiva gets the initial rate, the same value as TasaEfectivaInicial.
                    // Example: an initial rate of 0.25 and a final rate of 0.27 give TasaEfectiva
                    // 0.25, TasaEfectivaInicial 0.25 and TasaEfectivaFinal 0.27.
                    dto.TasaEfectiva = tasaEfInicial;
                    dto.TasaEfectivaInicial = tasaEfInicial;
                    dto.TasaEfectivaFinal = tasaEfFinal;
                   }
                }
            }
            // Every path reaches this return with a non-null DTO, filled only when the row was
            // found.
            return dto;
        }
    }
}
