/*
 * Reads and writes the single-row final RAI balance and gathers the inputs for the final RAI
 * determination. ObtenerRaiFinal builds a DeterRaiFinalDto from several sources: the sequence rows
 * with their control and REX book entries, the dividend and withdrawal distribution totals, and
 * the stored balance row. For the current year it reads through a UnitOfWork, and for the prior
 * year it uses raw SqlZ queries. GuardarRaiFinal writes the same five balance fields back,
 * updating the existing row or inserting one, and ExisteRaiFinal reports whether such a row
 * exists. Every method sends failures through the DAL exception policy and rethrows them wrapped
 * in SelnoRixException.
 */
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.CrossCutting;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using CL.CyvaVio.HyperRenta.Data.Modelo;

namespace CL.CyvaVio.HyperRenta.Data
{
    ///<Proposito> DAL RAI Final </Proposito>
    public static class DeterRaiFinalDal
    {
        ///<Proposito>Obtiene la información necesaria para realizar el RAI Final</Proposito>
        public static DeterRaiFinalDto ObtenerRaiFinal(string tipoRegimen, bool anioAnterior = false
          , int idContrib = 0)
        {
            // The anioAnterior flag switches every read to the prior-year source. The tipoRegimen
            // value selects which distribution amounts are summed. An idContrib of 0 means the
            // contributor held in VarGlobal.
            try
            {
                var dto = new DeterRaiFinalDto();
                using (var ctx = new UnitOfWork())
                {
                    IEnumerable<ShrT_Secuencia> secuencia;
                    // For the current year, the sequence rows and their related control and REX
                    // entries come from the UnitOfWork repository.
                    if (!anioAnterior)
                        secuencia = ctx.ShrT_Secuencia.GetAll();
                    else
                    {
                        // This is created as a List because the loop below casts secuencia back to
                        // List to add the mapped rows.
                        secuencia = new List<ShrT_Secuencia>();
                        {
                            // For the prior year, the sequence rows are rebuilt from a raw query.
                            // The left joins keep every sequence row, even one that lacks a REX or
                            // a control entry, just as the current-year path returns every sequence
                            // row.
                            var res = SqlZ.ExcQryAnioAnt(@"
            SELECT
              S.Sec_Orden,
              Sec_Glosa,
              Sec_Accion,
              Sec_Fuente,
              Sec_Control,
              Sec_TipoAnexo,
              Sec_Grupo,
              Rex_ExentoGc,
              Rex_Inr,
              Rex_OtrasRentas,
              Rex_RentasRap,
              Rex_RtaIsFut,
              Rex_SubTotal,
              Rex_Fecha,
              Rex_RentasExcesoDistrD,
              Rex_RentasG31121983,
              Rex_RenCapPopu,
              Ctl_Valor
            FROM ShrT_Secuencia S
            LEFT JOIN ShrT_LibroREX R
              ON S.Sec_Orden = R.Sec_Orden
            LEFT JOIN ShrT_LibroControl C
              ON S.Sec_Orden = C.Sec_Orden", true);
                            // Each result row becomes one ShrT_Secuencia. Its REX and control
                            // objects are always created here, so the null checks further down
                            // only matter on the current-year path.
                            foreach (var r in res)
                                ((List<ShrT_Secuencia>)secuencia).Add(new ShrT_Secuencia
                                                                      {
                                                                        Sec_Orden = r.GetStr("Sec_Orden"),
                                                                        Sec_Glosa = r.GetStr("Sec_Glosa"),
                                                                        Sec_Accion = r.GetStr("Sec_Accion"),
                                                                        Sec_Fuente = r.GetStr("Sec_Fuente"),
                                                                        Sec_Control = r.GetBln("Sec_Control"),
                                                                        Sec_TipoAnexo = r.GetInt("Sec_TipoAnexo"),
                                                                        Sec_Grupo = r.GetInt("Sec_Grupo"),
                                                                        ShrT_LibroREX = new ShrT_LibroREX
                                                                                        {
                                                                                          Sec_Orden = r.GetStr("Sec_Orden"),
                                                                                          Rex_ExentoGc = r.GetLng("Rex_ExentoGc"),
                                                                                          Rex_Inr = r.GetLng("Rex_Inr"),
                                                                                          Rex_OtrasRentas = r.GetLng("Rex_OtrasRentas"),
                                                                                          Rex_RentasRap = r.GetLng("Rex_RentasRap"),
                                                                                          Rex_RtaIsFut = r.GetLng("Rex_RtaIsFut"),
                                                                                          Rex_SubTotal = r.GetBln("Rex_SubTotal"),
                                                                                          Rex_Fecha = r.GetDate("Rex_Fecha"),
                                                                                          Rex_RentasExcesoDistrD = r.GetLng("Rex_RentasExcesoDistrD"),
                                                                                          Rex_RentasG31121983 = r.GetLng("Rex_RentasG31121983"),
                                                                                          Rex_RenCapPopu = r.GetLng("Rex_RenCapPopu")
                                                                                        },
                                                                        ShrT_LibroControl = new ShrT_LibroControl {Ctl_Valor = r.GetLng("Ctl_Valor")},
                                                                      });
                        }
                    }
                    // The running totals start at zero so the sums below begin from a known value.
                    // CapPropioTribPositivo and CapAportadoReajustado are not reset here because
                    // both branches at the end assign them.
                    dto.RemRetDivProvisorios = 0;
                    dto.RetRemDisRea = 0;
                    dto.RegREXNegativo = 0;
                    dto.RegREXPositivo = 0;
                    dto.SaldoFUR = 0;
                    dto.SobrePrecio = 0;
                    dto.CapPropioTribNegativo = 0;
                    // SingleOrDefault gives null when no row has this order, and the value then
                    // stays 0. If more than one row matches, it throws, and the catch block wraps
                    // that exception.
                    var secFila = secuencia.Where(p => p.Sec_Orden.Equals("B_6.1.1.0")).SingleOrDefault();
                    if (secFila != null)
                    {
                        // A missing control entry or a null Ctl_Valor both yield 0.
                        var val = (secFila.ShrT_LibroControl == null ? 0 : secFila.ShrT_LibroControl.Ctl_Valor) ?? 0;
                        dto.RemRetDivProvisorios = val;
                    }
                    // An idContrib of 0 falls back to the global contributor. The value is only
                    // passed to the dividend lookup below, not to the withdrawal lookup.
                    if (idContrib == 0)
                        idContrib = VarGlobal.IdContribuyente;
                    // For the regimes checked by In, the MontoAct amounts are summed. Every other
                    // regime uses MontoGlbHist for dividends and MontoHist for withdrawals.
                    if (tipoRegimen.In("14 A", "14 G"))
                    {
                        // RetRemDisRea is 0 at this point, so the result is the dividend total
                        // plus the withdrawal total for the chosen year.
                        dto.RetRemDisRea = dto.RetRemDisRea + DistribucionDividendoDal.ObtenerDistribucionDividendo(
                          idContrib, anioAnterior).Sum(p => p.MontoAct) + DistribucionRetiroDal
                                                                        .ObtenerDistribucionRetiro(
                                                                          anioAnterior).Sum(p => p.MontoAct);
                    }
                    else
                    {
                        // This holds the same sum as the branch above, but built from the other
                        // amount fields.
                        dto.RetRemDisRea = dto.RetRemDisRea + DistribucionDividendoDal.ObtenerDistribucionDividendo(
                          idContrib, anioAnterior).Sum(p => p.MontoGlbHist) + DistribucionRetiroDal
                                                                            .ObtenerDistribucionRetiro(
                                                                              anioAnterior).Sum(p => p.MontoHist);
                    }
                    var secFila2 = secuencia.Where(p => p.Sec_Orden.Equals("B_4.6.1.0")).SingleOrDefault();
                    if (secFila2 != null)
                    {
                        // Each REX column is passed to SignoCampoAnexo2B together with the row's
                        // Sec_Grupo. A null REX entry gives 0, and a null column is sent in as 0.
                        var exentoGc = secFila2.ShrT_LibroREX == null ? 0 : AnexoDal.SignoCampoAnexo2B(secFila2.Sec_Grupo, secFila2.ShrT_LibroREX.Rex_ExentoGc ?? 0);
                        var inr = secFila2.ShrT_LibroREX == null ? 0 : AnexoDal.SignoCampoAnexo2B(secFila2.Sec_Grupo, secFila2.ShrT_LibroREX.Rex_Inr ?? 0);
                        var otrasRentas = secFila2.ShrT_LibroREX == null ? 0 : AnexoDal.SignoCampoAnexo2B(secFila2.Sec_Grupo, secFila2.ShrT_LibroREX.Rex_OtrasRentas ?? 0);
                        var rentasRap = secFila2.ShrT_LibroREX == null ? 0 : AnexoDal.SignoCampoAnexo2B(secFila2.Sec_Grupo, secFila2.ShrT_LibroREX.Rex_RentasRap ?? 0);
                        var rtaIsFut = secFila2.ShrT_LibroREX == null ? 0 : AnexoDal.SignoCampoAnexo2B(secFila2.Sec_Grupo, secFila2.ShrT_LibroREX.Rex_RtaIsFut ?? 0);
                        var rentasExcesoDistrD = secFila2.ShrT_LibroREX == null ? 0 : AnexoDal.SignoCampoAnexo2B(secFila2.Sec_Grupo, secFila2.ShrT_LibroREX.Rex_RentasExcesoDistrD ?? 0);
                        var rentasG31121983 = secFila2.ShrT_LibroREX == null ? 0 : AnexoDal.SignoCampoAnexo2B(secFila2.Sec_Grupo, secFila2.ShrT_LibroREX.Rex_RentasG31121983 ?? 0);
                        var renCapPopu = secFila2.ShrT_LibroREX == null ? 0 : AnexoDal.SignoCampoAnexo2B(secFila2.Sec_Grupo, secFila2.ShrT_LibroREX.Rex_RenCapPopu ?? 0);

                        // The signed columns are added together, and the total goes to exactly one
                        // side. For example, a total of 200 adds 200 to RegREXPositivo and 0 to
                        // RegREXNegativo, while a total of -150 adds 0 to RegREXPositivo and 150
                        // to RegREXNegativo.
                        dto.RegREXPositivo = dto.RegREXPositivo +
                          Math.Max(0, exentoGc + inr + otrasRentas + rentasRap + rtaIsFut + rentasExcesoDistrD + rentasG31121983 + renCapPopu);
                        dto.RegREXNegativo = dto.RegREXNegativo +
                          Math.Abs(Math.Min(0, exentoGc + inr + otrasRentas + rentasRap + rtaIsFut + rentasExcesoDistrD + rentasG31121983 + renCapPopu));
                    }
                    // Starting from an empty object means that, on the prior-year path with no
                    // row, every field below is null and becomes 0.
                    var saldoRai = new ShrT_SaldoFinalRAI();
                    // On the current-year path this gives null when the table is empty, which
                    // leads to the zero branch. It throws if the table holds more than one row.
                    if (!anioAnterior)
                        saldoRai = ctx.ShrT_SaldoFinalRAI.GetAll().SingleOrDefault();
                    else
                    {
                        // Only the first row of the prior-year balance table is read.
                        var res = SqlZ.ExcQryAnioAnt("SELECT * FROM ShrT_SaldoFinalRAI", true);
                        var s = res.GetRow(0);
                        // The Fra_ columns are copied only when a row came back. Otherwise the
                        // empty object from above is kept.
                        if (s != null)
                            saldoRai = new ShrT_SaldoFinalRAI
                                       {
                                         Fra_Id = s.GetInt("Fra_Id"),
                                         Fra_CapitalPropio = s.GetLng("Fra_CapitalPropio"),
                                         Fra_CapitalAportado = s.GetLng("Fra_CapitalAportado"),
                                         Fra_CapitalPropioNegativo = s.GetLng("Fra_CapitalPropioNegativo"),
                                         Fra_SaldoFUR = s.GetLng("Fra_SaldoFUR"),
                                         Fra_SobrePrecio = s.GetLng("Fra_SobrePrecio")
                                       };
                    }
                    // Each nullable balance column maps to a DTO field, and a null column becomes
                    // 0.
                    if (saldoRai != null)
                    {
                        dto.CapPropioTribPositivo = saldoRai.Fra_CapitalPropio ?? 0;
                        dto.CapAportadoReajustado = saldoRai.Fra_CapitalAportado ?? 0;
                        dto.CapPropioTribNegativo = saldoRai.Fra_CapitalPropioNegativo ?? 0;
                        dto.SaldoFUR = saldoRai.Fra_SaldoFUR ?? 0;
                        dto.SobrePrecio = saldoRai.Fra_SobrePrecio ?? 0;
                    }
                    else
                    {
                        // There is no stored balance, so all five balance fields are reported as
                        // zero.
                        dto.CapPropioTribPositivo = 0;
                        dto.CapAportadoReajustado = 0;
                        dto.CapPropioTribNegativo = 0;
                        dto.SaldoFUR = 0;
                        dto.SobrePrecio = 0;
                    }
                }
                // The DTO is returned once the UnitOfWork has been disposed. It holds only copied
                // values, so nothing in it depends on the open context.
                return dto;
            }
            catch (Exception ex)
            {
                // The exception passes through the Enterprise Library policy named DAL first, then
                // is rethrown as SelnoRixException with the same message and the original as inner
                // exception.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }


        ///<Proposito>Guarda el Saldo RAI Final</Proposito>
        public static void GuardarRaiFinal(DeterRaiFinalDto dto)
        {
            try
            {
                // The balance table is treated as holding at most one row, and this method keeps
                // it that way by updating that row or inserting the first one.
                using (var ctx = new UnitOfWork())
                {
                    // Serializable isolation covers both the existence read and the write in one
                    // transaction, so another writer cannot slip in between the check and the
                    // insert.
                    using (var transaction = ctx.Database().BeginTransaction(IsolationLevel.Serializable))
                    {
                        // SingleOrDefault throws if more than one row is already stored. That
                        // failure is handled by the catch block.
                        ShrT_SaldoFinalRAI datos = ctx.ShrT_SaldoFinalRAI.GetAll().SingleOrDefault();
                        if (datos != null)
                        {
                            // The same five DTO fields that ObtenerRaiFinal reads back are written
                            // here, so the two methods stay symmetric.
                            datos.Fra_CapitalAportado = dto.CapAportadoReajustado;
                            datos.Fra_CapitalPropio = dto.CapPropioTribPositivo;
                            datos.Fra_CapitalPropioNegativo = dto.CapPropioTribNegativo;
                            datos.Fra_SaldoFUR = dto.SaldoFUR;
                            datos.Fra_SobrePrecio = dto.SobrePrecio;
                            ctx.Save();
                        }
                        else
                        {
                            // Fra_Id is not assigned here. Its value is left to the entity and
                            // database layer.
                            var datosNuevo = new ShrT_SaldoFinalRAI();
                            datosNuevo.Fra_CapitalAportado = dto.CapAportadoReajustado;
                            datosNuevo.Fra_CapitalPropio = dto.CapPropioTribPositivo;
                            datosNuevo.Fra_CapitalPropioNegativo = dto.CapPropioTribNegativo;
                            datosNuevo.Fra_SaldoFUR = dto.SaldoFUR;
                            datosNuevo.Fra_SobrePrecio = dto.SobrePrecio;
                            ctx.ShrT_SaldoFinalRAI.Add(datosNuevo);
                            ctx.Save();
                        }
                        // Commit runs only after the Save in either branch succeeds. If an
                        // exception is thrown first, the catch block runs without reaching it.
                        transaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }

        }

        ///<Proposito>Verifica si existe el Saldo RAI Final</Proposito>
        public static bool ExisteRaiFinal()
        {
            // This method reads only the current-year data through the UnitOfWork. There is no
            // prior-year variant.
            try
            {
                using (var ctx = new UnitOfWork())
                {
                    var datos = ctx.ShrT_SaldoFinalRAI.GetAll();
                    // Any row at all counts as existing, regardless of the values in its columns.
                    if (datos.Any())
                        return true;
                }
                // An empty table gives false. This is reached only after the context has been
                // disposed.
                return false;
            }
            catch (Exception ex)
            {
                // The handling matches the other methods: the DAL policy runs first, then the
                // exception is rethrown wrapped in SelnoRixException.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
    }
}
