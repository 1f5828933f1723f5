/*
 * Computes per-partner withholding figures for a taxpayer and tax year, and their totals.
 * Remittance withholding first picks the company composition in force on 31 December of the year.
 * It keeps only partners of three person types, then sums each partner's tax-situation columns,
 * taxes the sum at 35% and subtracts accumulated credits. Rejected-expense withholding adds a
 * partner's updated rejected expenses to the sum of presumed withdrawals and takes 45% of that.
 * Each Total method reruns its list method and sums one field, so every call repeats the data
 * queries.
 */
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Util;
using System.Collections.Generic;
using System;
using System.Linq;


namespace CL.CyvaVio.HyperRenta.Business
{
    /// <summary>
    /// Stateless helper: all members are static and share no fields, so calls can come in any
    /// order.
    /// </summary>
    public class RetencionIARegABll
    {
        /// <summary>
        /// Returns one row per qualifying partner who has matching records; partners without
        /// records are left out, and an empty list is returned if none qualify.
        /// </summary>
        public static List<RetencionIARegARemesaDto> ObtenerRetencionSobreRemesas(int tipoContribuyente, int rut, int idContribuyente, int annioTributario)
        {
            List<RetencionIARegARemesaDto> retencionesIARegARemesa = new List<RetencionIARegARemesaDto>();

            RetencionIARegARemesaDto retencionIARegARemesa = null;

            bool esPersonaNatural = false;

            // The flag is true for the four entity types listed here and selects the dividend
            // branch below; any other type takes the distribution branch.
            if (tipoContribuyente == TipoPersona.Jurídico.GetHashCode() || tipoContribuyente == TipoPersona.SociedadDeHecho.GetHashCode() || tipoContribuyente == TipoPersona.Comunidad.GetHashCode() || tipoContribuyente == TipoPersona.SociedadEmpresaMunicipal.GetHashCode())
            {
                esPersonaNatural = true;
            }

            // The tax year maps to its last day, so 2023 gives 31/12/2023, which picks the company
            // composition in force at year end.
            var fechaContribuyente = new DateTime(annioTributario, 12, 31);
            var CompSoc = CompSocietBll.ObtenerCompSocietVigenteByFecha(idContribuyente, fechaContribuyente);

            // Only partners whose person type is Jurídico, PersonaNatural or NRUF take part; other
            // partner types never produce a row.
            var socios = CompSocietBll.ObtenerSocioAccionista(CompSoc.Id).Where(x => x.TipoPersona == TipoPersona.Jurídico.GetHashCode() || x.TipoPersona == TipoPersona.PersonaNatural.GetHashCode() || x.TipoPersona == TipoPersona.NRUF.GetHashCode()).ToList();

            // This variable is reassigned for every partner and only holds the current partner's
            // records.
            List<SituacionTributaria> registrosSituacionTributaria = null;
            if (socios.Any())
            {
                if (!esPersonaNatural)
                {
                    foreach (var socio in socios)
                    {
                        // Only distribution rows with DtrConcepto equal to 1 count; the 0 passed
                        // here is forwarded unchanged to the query.
                        registrosSituacionTributaria = DistribucionRetiroAnexoBll.ObtenerDistribucionRetiroAnexoActualizadoST(socio.IdPersona, 0, idContribuyente, annioTributario).Where(x => x.DtrConcepto == 1).ToList();

                        if (registrosSituacionTributaria.Any())
                        {
                            retencionIARegARemesa = new RetencionIARegARemesaDto();
                            retencionIARegARemesa.Nombre = socio.NombrePersona;
                            retencionIARegARemesa.Rut = socio.Rut;
                            retencionIARegARemesa.DvRut = socio.RutDv;
                            retencionIARegARemesa.ConCredito01 = registrosSituacionTributaria.Sum(x => x.ColConCredito01.GetValueOrDefault());
                            retencionIARegARemesa.ConCredito31 = registrosSituacionTributaria.Sum(x => x.ColConCredito31.GetValueOrDefault());
                            retencionIARegARemesa.ConCreditoIDPCVoluntario = registrosSituacionTributaria.Sum(x => x.ColCreditoIDPC.GetValueOrDefault());
                            // SinCredito merges two columns, the no-credit-right amount and the
                            // exempt income, into one figure.
                            retencionIARegARemesa.SinCredito = registrosSituacionTributaria.Sum(x => x.ColSinDerechoCredito.GetValueOrDefault() + x.ColRentaExente.GetValueOrDefault());
                            retencionIARegARemesa.Acum01SinDev = registrosSituacionTributaria.Sum(x => x.ColCredito01SinDev.GetValueOrDefault());
                            retencionIARegARemesa.Acum01ConDev = registrosSituacionTributaria.Sum(x => x.ColCredito01ConDev.GetValueOrDefault());
                            retencionIARegARemesa.Acum31ConDev = registrosSituacionTributaria.Sum(x => x.ColCredito31ConDev.GetValueOrDefault());
                            retencionIARegARemesa.Acum31SinDev = registrosSituacionTributaria.Sum(x => x.ColCredito31SinDev.GetValueOrDefault());
                            retencionIARegARemesa.Acum31CreditoIPE = registrosSituacionTributaria.Sum(x => x.ColCreditoTotalDisp31.GetValueOrDefault());
                            // The base adds every column above, including the five
                            // accumulated-credit columns that are subtracted again as credits
                            // below.
                            retencionIARegARemesa.BaseImpIA = retencionIARegARemesa.ConCredito01 + retencionIARegARemesa.ConCredito31 + retencionIARegARemesa.ConCreditoIDPCVoluntario + retencionIARegARemesa.SinCredito + retencionIARegARemesa.Acum01SinDev + retencionIARegARemesa.Acum01ConDev + retencionIARegARemesa.Acum31ConDev + retencionIARegARemesa.Acum31SinDev + retencionIARegARemesa.Acum31CreditoIPE;
                            // Decimal Math.Round rounds halves to even: a base of 10 gives 3.5,
                            // which becomes 4, while a base of 30 gives 10.5, which becomes 10.
                            retencionIARegARemesa.TasaRetencion = System.Convert.ToInt64(Math.Round(retencionIARegARemesa.BaseImpIA.GetValueOrDefault() * 0.35M, 0));
                            // Credits are the five accumulated columns that were also included in
                            // the base.
                            retencionIARegARemesa.CreditosIDPCoIPE = retencionIARegARemesa.Acum01SinDev + retencionIARegARemesa.Acum01ConDev + retencionIARegARemesa.Acum31ConDev + retencionIARegARemesa.Acum31SinDev + retencionIARegARemesa.Acum31CreditoIPE;
                            // The result is clamped at zero. For example, base 1000 gives 350;
                            // with credits of 400 the result is max(350 - 400, 0) = 0, so credits
                            // never turn into a negative withholding.
                            retencionIARegARemesa.RetencionAnualIA = Math.Max(retencionIARegARemesa.TasaRetencion.GetValueOrDefault() - retencionIARegARemesa.CreditosIDPCoIPE.GetValueOrDefault(), 0);
                            retencionesIARegARemesa.Add(retencionIARegARemesa);
                        }
                    }
                }
                else
                {
                    foreach (var socio in socios)
                    {
                        // This branch reads dividend records per partner, keeping only rows whose
                        // table type is "Dividendo", and then runs the same arithmetic as the
                        // distribution branch.
                        registrosSituacionTributaria = DistribucionRetiroAnexoBll.ObtenerDividendoAccionistaAnexoActualizadoST(socio.IdPersona).Where(x => x.GlsTipoTabla == "Dividendo").ToList();
                        if (registrosSituacionTributaria.Any())
                        {
                            retencionIARegARemesa = new RetencionIARegARemesaDto();
                            retencionIARegARemesa.Nombre = socio.NombrePersona;
                            retencionIARegARemesa.Rut = socio.Rut;
                            retencionIARegARemesa.DvRut = socio.RutDv;
                            retencionIARegARemesa.ConCredito01 = registrosSituacionTributaria.Sum(x => x.ColConCredito01.GetValueOrDefault());
                            retencionIARegARemesa.ConCredito31 = registrosSituacionTributaria.Sum(x => x.ColConCredito31.GetValueOrDefault());
                            retencionIARegARemesa.ConCreditoIDPCVoluntario = registrosSituacionTributaria.Sum(x => x.ColCreditoIDPC.GetValueOrDefault());
                            retencionIARegARemesa.SinCredito = registrosSituacionTributaria.Sum(x => x.ColSinDerechoCredito.GetValueOrDefault() + x.ColRentaExente.GetValueOrDefault());
                            retencionIARegARemesa.Acum01SinDev = registrosSituacionTributaria.Sum(x => x.ColCredito01SinDev.GetValueOrDefault());
                            retencionIARegARemesa.Acum01ConDev = registrosSituacionTributaria.Sum(x => x.ColCredito01ConDev.GetValueOrDefault());
                            retencionIARegARemesa.Acum31ConDev = registrosSituacionTributaria.Sum(x => x.ColCredito31ConDev.GetValueOrDefault());
                            retencionIARegARemesa.Acum31SinDev = registrosSituacionTributaria.Sum(x => x.ColCredito31SinDev.GetValueOrDefault());
                            retencionIARegARemesa.Acum31CreditoIPE = registrosSituacionTributaria.Sum(x => x.ColCreditoTotalDisp31.GetValueOrDefault());
                            retencionIARegARemesa.BaseImpIA = retencionIARegARemesa.ConCredito01 + retencionIARegARemesa.ConCredito31 + retencionIARegARemesa.ConCreditoIDPCVoluntario + retencionIARegARemesa.SinCredito + retencionIARegARemesa.Acum01SinDev + retencionIARegARemesa.Acum01ConDev + retencionIARegARemesa.Acum31ConDev + retencionIARegARemesa.Acum31SinDev + retencionIARegARemesa.Acum31CreditoIPE;
                            // Uses the same 35% rate and half-to-even rounding as the distribution
                            // branch, so the two blocks must be changed together.
                            retencionIARegARemesa.TasaRetencion = System.Convert.ToInt64(Math.Round(retencionIARegARemesa.BaseImpIA.GetValueOrDefault() * 0.35M, 0));
                            retencionIARegARemesa.CreditosIDPCoIPE = retencionIARegARemesa.Acum01SinDev + retencionIARegARemesa.Acum01ConDev + retencionIARegARemesa.Acum31ConDev + retencionIARegARemesa.Acum31SinDev + retencionIARegARemesa.Acum31CreditoIPE;
                            retencionIARegARemesa.RetencionAnualIA = Math.Max(retencionIARegARemesa.TasaRetencion.GetValueOrDefault() - retencionIARegARemesa.CreditosIDPCoIPE.GetValueOrDefault(), 0);
                            retencionesIARegARemesa.Add(retencionIARegARemesa);
                        }

                    }
                }
            }

            return retencionesIARegARemesa;
        }

        /// <summary>
        /// Sums RetencionAnualIA over the list; a missing value counts as 0, and an empty list
        /// gives 0.
        /// </summary>
        public static long ObtenerRetencionSobreRemesasTotal(int tipoContribuyente, int rut, int idContribuyente, int annioTributario)
        {
            long total = 0;
            var retencionesIARegARemesa = ObtenerRetencionSobreRemesas(tipoContribuyente, rut, idContribuyente, annioTributario);
            total = retencionesIARegARemesa.Sum(x => x.RetencionAnualIA.GetValueOrDefault());
            return total;
        }

        /// <summary>
        /// Here partners come straight from the taxpayer id, not from a composition chosen by date,
        /// and are filtered by the same three person types.
        /// </summary>
        public static List<RetencionIARegAGastosRechazadosDto> ObtenerRetencionGastosRechazados(int idContribuyente, int annioComercial)
        {
            List<RetencionIARegAGastosRechazadosDto> retencionesGastosRechazados = new List<RetencionIARegAGastosRechazadosDto>();
            RetencionIARegAGastosRechazadosDto registroRetencion = null;

            var socios = CompSocietBll.ObtenerSocioAccionistas(idContribuyente).Where(x => x.TipoPersona == TipoPersona.Jurídico.GetHashCode() || x.TipoPersona == TipoPersona.PersonaNatural.GetHashCode() || x.TipoPersona == TipoPersona.NRUF.GetHashCode()).ToList();
            if (socios.Any())
            {
                foreach (var socio in socios)
                {
                    // Both amounts start at 0, so a partner without rejected expenses still gets a
                    // valid sum.
                    registroRetencion = new RetencionIARegAGastosRechazadosDto { Rut = socio.Rut, DvRut = socio.RutDv, Nombre = socio.NombrePersona, TotalGastoRechazado = 0, BeneficioGoceActivos = 0 };
                    List<GastosRechazadosAnexoDto> registrosGastosRechazados = CertificadosAnexoBll.ObtenerGastosRechazadosAllGRAsignados(socio.IdPersona, annioComercial, 0);
                    // Expenses are added up by their updated amount; a null amount counts as 0.
                    if (registrosGastosRechazados.Any()) registroRetencion.TotalGastoRechazado = registrosGastosRechazados.Sum(x => x.MontoActualizado.GetValueOrDefault());
                    // This sum does not depend on the year; only the partner's person id is
                    // passed.
                    registroRetencion.BeneficioGoceActivos = CertificadosAnexoBll.ObtenerSumRetirosPresuntos(socio.IdPersona);

                    registroRetencion.TotalGastoMasBeneficio = registroRetencion.TotalGastoRechazado + registroRetencion.BeneficioGoceActivos;
                    // A partner is listed only if the combined amount is not zero; a negative
                    // amount is still listed.
                    if (registroRetencion.TotalGastoMasBeneficio != 0)
                    {
                        // Uses a 45% rate with the same half-to-even rounding: a combined amount
                        // of 1000 gives 450, and 1 gives 0.45, which rounds to 0.
                        registroRetencion.TasaRetencion = Convert.ToInt64(Math.Round(registroRetencion.TotalGastoMasBeneficio.GetValueOrDefault() * 0.45M, 0));
                        retencionesGastosRechazados.Add(registroRetencion);
                    }

                }
            }
            return retencionesGastosRechazados;
        }

        /// <summary>
        /// The year received here is passed to the list method as its commercial-year argument.
        /// </summary>
        public static long ObtenerRetencionGastosRechazadosTotal(int idContribuyente, int annioTributario)
        {
            long total = 0;
            var retencionesGR = ObtenerRetencionGastosRechazados(idContribuyente, annioTributario);
            // Adds up TasaRetencion, which in this list holds the computed 45% amount; an empty
            // list gives 0.
            total = retencionesGR.Sum(x => x.TasaRetencion.GetValueOrDefault());
            return total;
        }
    }
}
