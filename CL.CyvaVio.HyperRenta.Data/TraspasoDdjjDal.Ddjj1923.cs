/*
 * Collects the Ddjj1923Dto entries for the contributor held in VarGlobal.IdContribuyente. It reads
 * balance results, structure accumulations, rejected expenses, attributed income and partner data
 * through one UnitOfWork and several DAL classes. Most entries pair a Concepto code from
 * Concepto1923 with a Monto and are added only when the amount is positive; partner rows instead
 * carry Rut, Dv, Nombre and four amounts. Every step appends to one list in a fixed order, so the
 * returned order follows the code and the same Concepto can appear many times. The
 * attributed-income part sums the contributor's own and third-party amounts before it asks
 * CompSocietDal for partner rows, and any exception goes to the DAL exception policy and is
 * rethrown as SelnoRixException.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Helper;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlServerCe;
using System.Linq;
using System.Data;

namespace CL.CyvaVio.HyperRenta.Data
{
    public partial class TraspasoDdjjDal
    {
        /// <summary>
        /// TipoContrSoc is used in two places: it is passed to
        /// CreditoImpuestoDal.ObtenerInfoRentasAtribuidas, and it is compared with
        /// SocComanditaAccion when third-party rows are summed. The contributor comes from
        /// VarGlobal.IdContribuyente, so the caller must set that global before calling. The result
        /// can be an empty list when no source holds a positive amount and no partner rows are
        /// produced; it is never partially filled, because any failure ends in a throw.
        /// </summary>
        public static List<Ddjj1923Dto> Traspaso1923(int TipoContrSoc)
        {
            // The method returns this value, but it is replaced by the filled list only after the
            // whole using block succeeds; on a failure the catch throws, so this initial empty
            // list is returned only when nothing was found, never because of an error.
            List<Ddjj1923Dto> lstresultfinal = new List<Ddjj1923Dto>();
            try
            {
                // The context variable supplies the IPE credit for the Rli line of the own
                // attributed income built near the end of the method. If the lookup returns null,
                // reading ValorMonto on the next line throws, and the catch turns that into a
                // SelnoRixException.
                VarContextoDto variable = VariableContextoDal.ObtenerVariableContexto((int)Util.DrareNor.Constantes.TablaVariableContexto.CredIpeNoAbsPt);
                // A null ValorMonto is not an error here; it becomes 0 when copied into
                // Rli_MtoCredIpe, so the IPE credit sum then counts only the other-case credits.
                long? MontoIPE = variable.ValorMonto;


                // The global is copied once here, but the calls to DdanDal, CertificadosAnexoDal
                // and CompSocietDal below read VarGlobal.IdContribuyente again directly, so the
                // global must not change while this method runs, or the different sources would
                // refer to different contributors.
                int IdContribuyente = VarGlobal.IdContribuyente;

                // These seven counters receive the Eco_Id of the last positive row found for
                // structures 147 to 153 in the blocks below, in that order; a value of 0 means no
                // positive row was found for that structure.
                int Est_Id_Num36 = 0;
                int Est_Id_Num4 = 0;
                int Est_Id_Num2A = 0;
                int Est_Id_Num2B = 0;
                int Est_Id_Num2C = 0;
                int Est_Id_Num2D = 0;
                int Est_Id_Num2E = 0;

                // Working list that every step appends to. Entries are never merged or sorted, so
                // two sources with the same Concepto give two separate entries, and the position
                // of each Add call decides where its entry lands in the output.
                List<Ddjj1923Dto> lstresult = new List<Ddjj1923Dto>();
                List<PersonaDto> lstPer = PersonaDal.ObtenerPersona(new FiltroDto(), false);
                List<DonacionesDto> lstDonaciones = DonacionDal.ObtenerDonacionesFull(true);

                // The unit of work is disposed at the end of this block. The queries taken from it
                // are deferred LINQ sequences, so they must be enumerated inside the block; keep
                // any new use of lst, lstecon, lstAux or lstDonaciones_ within these braces.
                using (UnitOfWork unitOfwork = new UnitOfWork())
                {
                    // These three variables are reassigned many times below; each assignment
                    // replaces the previous query, so a block only sees the rows of its own
                    // filter.
                    IEnumerable<ShrT_ResultadoSegunBalance> lst = null;
                    IEnumerable<ShrT_EstructuraContrib> lstecon = null;
                    IEnumerable<ShrT_RentasAtribuidaTercero> lstAux = null;
                    // Only this query is filtered by the contributor's Cnt_Id. Because Where is
                    // deferred, the Any check and the foreach each enumerate the sequence again.
                    lst = unitOfwork.ShrT_ResultadoSegunBalance.GetAll().Where(p => p.Cnt_Id == IdContribuyente);
                    // The depreciation source is read once, before the balance loop; a null result
                    // means no depreciation entry is produced at all.
                    DdanDto ddanDto = DdanDal.ObtenerDdan(null, VarGlobal.IdContribuyente);
                    // All donation rows are read with no filter; their totals feed the single
                    // donation entry built inside the balance loop.
                    IEnumerable<ShrT_Donacion> lstDonaciones_ = unitOfwork.ShrT_Donacion.GetAll();


                    // When the contributor has no balance rows, this whole first section is
                    // skipped, including the depreciation and donation entries, even if DdanDal
                    // returned data or donation rows exist.
                    if (lst.Any())
                    {

                        // Each balance row is handled on its own, so entries are not summed across
                        // rows. For example, two rows with Rsb_Remuneraciones of 500 and 300 give
                        // two Remuneraciones entries of 500 and 300, not one of 800.
                        foreach (var item in lst)
                        {
                            // Each field check uses a strict greater-than-zero test, so zero and
                            // negative amounts produce no entry; if a field is nullable, a null
                            // also compares false under C# lifted comparison and is skipped.
                            if (item.Rsb_IngGiroPerDev > 0)
                            {
                                Ddjj1923Dto ddjj = new Ddjj1923Dto();
                                ddjj.Concepto = (int)Concepto1923.IngresosGiroPerdidaDevengada_48XV1F573;
                                ddjj.Monto = item.Rsb_IngGiroPerDev;
                                lstresult.Add(ddjj);
                            }
                            if (item.Rsb_RentasFuenteExtranjera > 0)
                            {
                                Ddjj1923Dto ddjj1 = new Ddjj1923Dto();
                                ddjj1.Concepto = (int)Concepto1923.RentasFuenteExtranjera_48XV1F574;
                                ddjj1.Monto = item.Rsb_RentasFuenteExtranjera;
                                lstresult.Add(ddjj1);
                            }
                            if (item.Rsb_InteresesPerDev > 0)
                            {
                                Ddjj1923Dto ddjj2 = new Ddjj1923Dto();
                                ddjj2.Concepto = (int)Concepto1923.InteresesPerdidosDevengados_48XV1F575;
                                ddjj2.Monto = item.Rsb_InteresesPerDev;
                                lstresult.Add(ddjj2);
                            }
                            if (item.Rsb_OtrosIngPerDev > 0)
                            {
                                Ddjj1923Dto ddjj3 = new Ddjj1923Dto();
                                ddjj3.Concepto = (int)Concepto1923.OtrosIngresosPerdiDevengads_48XV1F576;
                                ddjj3.Monto = item.Rsb_OtrosIngPerDev;
                                lstresult.Add(ddjj3);
                            }
                            if (item.Rsb_CostoDirectoBienesServ > 0)
                            {
                                Ddjj1923Dto ddjj4 = new Ddjj1923Dto();
                                ddjj4.Concepto = (int)Concepto1923.CostoDirectoBienesServicios_48XV1F577;
                                ddjj4.Monto = item.Rsb_CostoDirectoBienesServ;
                                lstresult.Add(ddjj4);
                            }
                            if (item.Rsb_Remuneraciones > 0)
                            {
                                Ddjj1923Dto ddjj5 = new Ddjj1923Dto();
                                ddjj5.Concepto = (int)Concepto1923.Remuneraciones_48XV1F578;
                                ddjj5.Monto = item.Rsb_Remuneraciones;
                                lstresult.Add(ddjj5);
                            }
                            if (item.Rsb_InteresesPagAdeu > 0)
                            {
                                // The local names ddjj7 and ddjj9 are used out of numeric
                                // sequence; the order in the list comes only from the order of
                                // these if blocks, not from the suffixes.
                                Ddjj1923Dto ddjj7 = new Ddjj1923Dto();
                                ddjj7.Concepto = (int)Concepto1923.InteresesPagadosAdeudados_48XV1F580;
                                ddjj7.Monto = item.Rsb_InteresesPagAdeu;
                                lstresult.Add(ddjj7);
                            }
                            if (item.Rsb_OtrosGastosFinancieros > 0)
                            {
                                Ddjj1923Dto ddjj9 = new Ddjj1923Dto();
                                ddjj9.Concepto = (int)Concepto1923.OtrosGastosFinancieros_48XV1F582;
                                ddjj9.Monto = item.Rsb_OtrosGastosFinancieros;
                                lstresult.Add(ddjj9);
                            }
                            // Unlike the fields around it, the depreciation entry has no amount
                            // check: whenever ddanDto exists it is added with DepFinanciera as it
                            // is, so a zero or negative depreciation still produces an entry, once
                            // for each balance row.
                            if (ddanDto != null)
                            {
                                Ddjj1923Dto ddjj6 = new Ddjj1923Dto();
                                ddjj6.Concepto = (int)Concepto1923.DepreciacionFinanciera_48XV1F579;
                                ddjj6.Monto = ddanDto.DepFinanciera;
                                lstresult.Add(ddjj6);
                            }
                            if (item.Rsb_GastosInvDesCertif > 0)
                            {
                                Ddjj1923Dto ddjj10 = new Ddjj1923Dto();
                                ddjj10.Concepto = (int)Concepto1923.GastosInvestDesaCertificadoFontec_48XV1F583;
                                ddjj10.Monto = item.Rsb_GastosInvDesCertif;
                                lstresult.Add(ddjj10);
                            }

                            // The donation entry does not depend on the balance row, yet it sits
                            // inside the loop, so with two balance rows it is added twice with the
                            // same total. The Any check only guards the empty case; the
                            // positive-sum check then decides whether the entry is added.
                            if (lstDonaciones_.Any())
                            {
                                // Null totals count as 0. For example, totals of 1000, null and
                                // 250 give a sum of 1250, so one Donaciones entry of 1250 is
                                // added; totals of null and 0 give 0 and add nothing.
                                if (lstDonaciones_.Sum(p => p.Dnn_TotalDonacion ?? 0) > 0)
                                {
                                    Ddjj1923Dto ddjj8 = new Ddjj1923Dto();
                                    ddjj8.Concepto = (int)Concepto1923.Donaciones_48XV1F581;
                                    // The sum is enumerated a second time here rather than reused
                                    // from the check above; both enumerations read the same rows
                                    // through the same unit of work.
                                    ddjj8.Monto = lstDonaciones_.Sum(p => p.Dnn_TotalDonacion ?? 0);
                                    lstresult.Add(ddjj8);
                                }
                            }

                            if (item.Rsb_GastosInvDesNoCertif > 0)
                            {
                                Ddjj1923Dto ddjj11 = new Ddjj1923Dto();
                                ddjj11.Concepto = (int)Concepto1923.GastosInvestDesaNoCertificadoFontec_48XV1F584;
                                ddjj11.Monto = item.Rsb_GastosInvDesNoCertif;
                                lstresult.Add(ddjj11);
                            }

                            if (item.Rsb_CostosGasRtasFuenteExt > 0)
                            {
                                Ddjj1923Dto ddjj12 = new Ddjj1923Dto();
                                ddjj12.Concepto = (int)Concepto1923.CostosGastRentasFuenteExtranjera_48XV1F585;
                                ddjj12.Monto = item.Rsb_CostosGasRtasFuenteExt;
                                lstresult.Add(ddjj12);
                            }

                            if (item.Rsb_GastosImpRtaImpDiferido > 0)
                            {
                                Ddjj1923Dto ddjj13 = new Ddjj1923Dto();
                                ddjj13.Concepto = (int)Concepto1923.GastImpRentImDifer_48XV1F586;
                                ddjj13.Monto = item.Rsb_GastosImpRtaImpDiferido;
                                lstresult.Add(ddjj13);
                            }

                            if (item.Rsb_GastoAdqSuperNegocios > 0)
                            {
                                Ddjj1923Dto ddjj14 = new Ddjj1923Dto();
                                ddjj14.Concepto = (int)Concepto1923.GastosAdquisicionSuperavitNegocios_48XV389;
                                ddjj14.Monto = item.Rsb_GastoAdqSuperNegocios;
                                lstresult.Add(ddjj14);
                            }

                            if (item.Rsb_OtrosGasDeducIngBrutos > 0)
                            {
                                Ddjj1923Dto ddjj15 = new Ddjj1923Dto();
                                ddjj15.Concepto = (int)Concepto1923.OtrosGastosDeducCalculoRentaLiquida_48XV1F587;
                                ddjj15.Monto = item.Rsb_OtrosGasDeducIngBrutos;
                                lstresult.Add(ddjj15);
                            }
                        }

                    }

                    #region Parte 3 DETERMINACION RENTA LIQUIDA SEGUN BALANCE

                    // From here each block follows one pattern: it queries the structure rows for
                    // a fixed Est_Id, treats a null Eco_MonTotAcum as 0, and adds one entry with a
                    // fixed Concepto for each row whose accumulated amount is above zero. These
                    // queries filter by Est_Id only. A Ddjj1923Dto is created for every row, but
                    // it is added only when the amount passes the test.
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 267);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.IngresosGiroPerdidaDevengada01_48Numero2IncisoAXV1us439;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }
                    }

                    // Structures 147 to 153 also record the Eco_Id of the row they add into the
                    // counters declared at the top. With several positive rows for one structure,
                    // the last row enumerated wins; for example, rows with Eco_Id 10 and 12 leave
                    // Est_Id_Num36 at 12.
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 147);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                Est_Id_Num36 = item.Eco_Id;
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    // Structure 148 writes its Eco_Id into Est_Id_Num4, and like 147 it maps to
                    // RentasAtribExEnt36_48OtrAn18XV, so the list can hold several entries with
                    // that same code that can be told apart only by their amounts.
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 148);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                Est_Id_Num4 = item.Eco_Id;
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    // Structures 149 to 153 map to the same concept as 147 and 148; each keeps its
                    // own counter, Est_Id_Num2A through Est_Id_Num2E, in that order.
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 149);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                Est_Id_Num2A = item.Eco_Id;
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 150);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                Est_Id_Num2B = item.Eco_Id;
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 151);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                Est_Id_Num2C = item.Eco_Id;
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 152);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                Est_Id_Num2D = item.Eco_Id;
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 153);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                Est_Id_Num2E = item.Eco_Id;
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    // Structures 155 to 161 all map to VentaBienRaiz01_48num3AsXlus448, so up to
                    // seven separate entries with that code can appear, one for each positive row,
                    // in the order of the structure ids.
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 155);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.VentaBienRaiz01_48num3AsXlus448;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 156);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.VentaBienRaiz01_48num3AsXlus448;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 157);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.VentaBienRaiz01_48num3AsXlus448;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 158);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.VentaBienRaiz01_48num3AsXlus448;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 159);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.VentaBienRaiz01_48num3AsXlus448;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 160);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.VentaBienRaiz01_48num3AsXlus448;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 161);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.VentaBienRaiz01_48num3AsXlus448;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    // Structures 163 to 191 and 268, handled from here down, again map to
                    // RentasAtribExEnt36_48OtrAn18XV without recording an Eco_Id; only structures
                    // 147 to 153 fill the counters.
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 163);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 164);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 166);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 167);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 169);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 187);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 188);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 189);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 190);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 191);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 268);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    // This block selects rows by the parent of their structure, through the
                    // ShrT_Estructura navigation, rather than by a single id. Every child of 192
                    // with a positive amount is added except Est_Id 270: a child 270 holding 900
                    // is skipped, while any other child holding 400 adds an entry of 400.
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.ShrT_Estructura.Est_Parent == 192);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                if (item.Est_Id != 270)
                                {
                                    ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                    ddjj.Monto = item.Eco_MonTotAcum;
                                    lstresult.Add(ddjj);
                                }
                            }
                        }

                    }
                    // Structure 292 is handled like the single-id blocks and adds to the same
                    // concept as the children of 192.
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 292);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }

                    // The children of structure 201 get their concept per row. Est_Id 374 maps to
                    // GastosAdqSupNeg_48NumModSoc24_2, 376 and 378 map to
                    // RentasAtribExEnt36_48OtrAn18XV, and any other child falls to
                    // GastosAdqSupNeg_48NumModSoc24_1. For example, a child 374 with 600 gives a
                    // ModSoc24_2 entry of 600, and any other child id gives a ModSoc24_1 entry.
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.ShrT_Estructura.Est_Parent == 201);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                if (item.Est_Id == 374) ddjj.Concepto = (int)Concepto1923.GastosAdqSupNeg_48NumModSoc24_2;
                                else if (item.Est_Id == 376) ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                else if (item.Est_Id == 378) ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                else ddjj.Concepto = (int)Concepto1923.GastosAdqSupNeg_48NumModSoc24_1;

                                // The amount is set after the concept is chosen, so every branch
                                // of the chain above shares the same positive-amount test and the
                                // same Add.
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }

                    // Structure 210 is the only source of the
                    // RechazosARenta_48Numero5Lct_am926x1c3a concept in this method.
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 210);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RechazosARenta_48Numero5Lct_am926x1c3a;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }

                    // Structures 320 to 323 map to RentasAtribExEnt36_48OtrAn18XV like the earlier
                    // groups, adding more possible entries with that code.
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 320);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 321);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 322);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 323);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RentasAtribExEnt36_48OtrAn18XV;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    // Structures 216, 219, 223, 332, 335, 337 and 338 all map to
                    // VariacImpuestosDiferidosAplicar_48Num20Incisosp3yq20I622x1, although they
                    // are spread across different places in this section.
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 216);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.VariacImpuestosDiferidosAplicar_48Num20Incisosp3yq20I622x1;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 219);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.VariacImpuestosDiferidosAplicar_48Num20Incisosp3yq20I622x1;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    // Structures 221 and 222 share RetirosOtrosEmpresarios_48Num6d, while 225 just
                    // below maps to RetirosDesproporcionados_48Num6e.
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 221);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RetirosOtrosEmpresarios_48Num6d;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 222);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RetirosOtrosEmpresarios_48Num6d;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 223);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.VariacImpuestosDiferidosAplicar_48Num20Incisosp3yq20I622x1;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 225);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RetirosDesproporcionados_48Num6e;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    // Structures 228 and 232 map to two distinct line concepts,
                    // PartidasAgregar_Linea33 and PartidasAgregar_Linea34, placed before and after
                    // structure 231.
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 228);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.PartidasAgregar_Linea33;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    // Structure 231 here and structures 234 to 238 below all feed
                    // RetiroEmpresarios_48Num6a6bc_is222x1c3a, so up to six entries with that code
                    // can appear.
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 231);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RetiroEmpresarios_48Num6a6bc_is222x1c3a;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 232);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.PartidasAgregar_Linea34;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 234);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RetiroEmpresarios_48Num6a6bc_is222x1c3a;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 235);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RetiroEmpresarios_48Num6a6bc_is222x1c3a;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 236);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RetiroEmpresarios_48Num6a6bc_is222x1c3a;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 237);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RetiroEmpresarios_48Num6a6bc_is222x1c3a;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }

                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 238);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.RetiroEmpresarios_48Num6a6bc_is222x1c3a;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }
                    }
                    // Structures 380 and 382 map to two different rejected-expense concepts,
                    // GastosRechazados and GastosNoAceptados, one structure each.
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 380);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.GastosRechazados_48Num13AIncisoFVius440;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }
                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 382);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.GastosNoAceptados_48Num13BIncisoAlBno_rs222x1c3a;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }
                    }
                    // Structures 384 and 386 give DonacionesRealizadas entries from the structure
                    // accumulations; these are separate from the Donaciones entry built from the
                    // donation table in the balance loop, so both kinds can be present in the
                    // result.
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 384);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.DonacionesRealizadas_48Num9Lir_he11x2;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }
                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 386);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.DonacionesRealizadas_48Num9Lir_he11x2;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }
                    }
                    // Structure 388 is the only source of the CorrecMonetaria concept here.
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 388);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.CorrecMonetaria_48Num11qmRLRius636;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }
                    }
                    // Structures 241 and 242 share the GastosAbonadosFONTEC concept.
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 241);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ??0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.GastosAbonadosFONTEC_48Num15FONTECc_rtFONTECc_raix7;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }
                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 242);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.GastosAbonadosFONTEC_48Num15FONTECc_rtFONTECc_raix7;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }
                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 332);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.VariacImpuestosDiferidosAplicar_48Num20Incisosp3yq20I622x1;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }
                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 335);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum??0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.VariacImpuestosDiferidosAplicar_48Num20Incisosp3yq20I622x1;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }
                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 337);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.VariacImpuestosDiferidosAplicar_48Num20Incisosp3yq20I622x1;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }
                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 338);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ??0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.VariacImpuestosDiferidosAplicar_48Num20Incisosp3yq20I622x1;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }
                    }
                    // Structure 262 closes the structure-based entries with
                    // OtrasPartidasAgregar_48Num23.
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 262);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.OtrasPartidasAgregar_48Num23;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }
                    }
                    // The rejected expenses not assigned to partners are read for the contributor
                    // and a fixed year literal. Null MontoActualizado values count as 0, and the
                    // entry is added only when the sum is positive; for example, amounts of 400
                    // and null give one entry of 400.
                    List<GastosRechazadosAnexoDto> lstGR = CertificadosAnexoDal.ObtenerGastosRechazadosAllGRNoAsignados(VarGlobal.IdContribuyente, 2023);
                    if (lstGR.Any())
                    {
                        long sumaGR = lstGR.Sum(p => p.MontoActualizado ?? 0);

                        Ddjj1923Dto ddjj = new Ddjj1923Dto();
                        ddjj.Concepto = (int)Concepto1923.DeterminacionCreditoMedioAmbiente_48cme;
                        ddjj.Monto = sumaGR;
                        if (sumaGR > 0) lstresult.Add(ddjj);
                    }

                    // The expenses assigned to partners are summed across every partner returned
                    // for the contributor and added under the same
                    // DeterminacionCreditoMedioAmbiente_48cme code as the unassigned ones, so up
                    // to two entries with that code can appear.
                    List<CompSocietDto> lstCs = CompSocietDal.ObtenerSocioAccionistasByFiltro(VarGlobal.IdContribuyente, 0);
                    if (lstCs.Any())
                    {
                        // The sum starts at zero and grows over all partners: partners whose lists
                        // total 300 and 0 give 300, so one entry is added; if every partner list
                        // is empty or totals 0, no entry is added even though partners exist.
                        long sumaGRAll = 0;
                        foreach (var item in lstCs)
                        {
                            List<GastosRechazadosAnexoDto> lstGRAll = CertificadosAnexoDal.ObtenerGastosRechazadosAllGRAsignados(item.IdPersona, 2023);
                            sumaGRAll = sumaGRAll + lstGRAll.Sum(p => p.MontoActualizado ?? 0);
                        }

                        Ddjj1923Dto ddjj = new Ddjj1923Dto();
                        ddjj.Concepto = (int)Concepto1923.DeterminacionCreditoMedioAmbiente_48cme;
                        ddjj.Monto = sumaGRAll;
                        if (sumaGRAll > 0) lstresult.Add(ddjj);
                    }


                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 341);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.IncumpSenUtilidades_48Num21_39x1c3aII;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }
                    }
                    lstecon = unitOfwork.ShrT_EstructuraContrib.GetAll().Where(p => p.Est_Id == 342);
                    if (lstecon.Any())
                    {
                        foreach (var item in lstecon)
                        {
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();
                            if ((item.Eco_MonTotAcum ?? 0) > 0)
                            {
                                ddjj.Concepto = (int)Concepto1923.IncumpReinvUti_48Num21_40x1c3aIII;
                                ddjj.Monto = item.Eco_MonTotAcum;
                                lstresult.Add(ddjj);
                            }
                        }
                    }

                    #endregion

                    // If this call returns null, reading CIDto's fields below throws, and the
                    // exception ends the whole method through the catch.
                    InfoRtaAtribDto CIDto = CreditoImpuestoDal.ObtenerInfoRentasAtribuidas(TipoContrSoc);

                    List<InfoRtaAtribDto> lstDetalle = new List<InfoRtaAtribDto>();
                    long ConDerechosDevolucion = 0;

                    // The contributor's own attributed income combines three sources: the Rli and
                    // RtaPerDev fields come from CIDto, the Rli IPE credit comes from the context
                    // variable read at the start, and the other-case fields are filled from the
                    // rows read below.
                    InfoRtaAtribDto InfoRtaPropias = new InfoRtaAtribDto();

                    InfoRtaPropias.Rli_MtoAtrib = CIDto.Rli_MtoAtrib;
                    InfoRtaPropias.Rli_MtoConDerDev = CIDto.Rli_MtoConDerDev;
                    InfoRtaPropias.Rli_MtoSinDerDev = CIDto.Rli_MtoSinDerDev;
                    InfoRtaPropias.Rli_MtoCredIpe = (MontoIPE ?? 0);
                    InfoRtaPropias.RtaPerDev_MtoAtrib = CIDto.RtaPerDev_MtoAtrib;
                    InfoRtaPropias.RtaPerDev_MtoSinDerDev = CIDto.RtaPerDev_MtoSinDerDev;


                    // Every row adds to the other-case fields, so when the list has several rows
                    // their values are summed. ConDerechosDevolucion follows the same rule.
                    List<RentasAtribuidasPropiasDto> lstRentaPro = CertificadosAnexoDal.ObtenerRentasAtribuidasPropias(IdContribuyente);
                    if (lstRentaPro.Any())
                    {
                        foreach (var item in lstRentaPro)
                        {
                            InfoRtaPropias.RtaOtrCa_MtoAtrib = (InfoRtaPropias.RtaOtrCa_MtoAtrib ?? 0) + (item.MontoRentaAtribuida ?? 0) + (item.TermGiroRtaAtrib ?? 0);
                            // ConDerechosDevolucion adds MontoRentaAtribuida and TermGiroRtaAtrib,
                            // the same terms as RtaOtrCa_MtoAtrib, not the ConDerechoDevolucion
                            // fields. For example, rows (100, 20) and (50, null) give 170, which
                            // later becomes the Monto of the SumaLineas31o37A entry.
                            ConDerechosDevolucion += (item.MontoRentaAtribuida ?? 0) + (item.TermGiroRtaAtrib ?? 0);

                            InfoRtaPropias.RtaOtrCa_MtoConDerDev = (InfoRtaPropias.RtaOtrCa_MtoConDerDev ?? 0) + (item.ConDerechoDevolucion ?? 0) + (item.TermGiroConDerDev ?? 0);
                            InfoRtaPropias.RtaOtrCa_MtoSinDerDev = (InfoRtaPropias.RtaOtrCa_MtoSinDerDev ?? 0) + (item.SinDerechoDevolucion ?? 0) + (item.TermGiroSinDerDev ?? 0);
                            InfoRtaPropias.RtaOtrCa_MtoCredIpe = (InfoRtaPropias.RtaOtrCa_MtoCredIpe ?? 0) + (item.CreditoIPE ?? 0) + (item.TermGiroCredIpe ?? 0);
                        }
                    }

                    // The four sums do not take the same terms. The attributed sum adds Rli,
                    // RtaPerDev and other case; the with-refund sum adds only Rli and other case;
                    // the without-refund sum adds all three; the IPE sum adds Rli and other case.
                    // For example, Rli 1000, RtaPerDev 200 and other case 170 give SumaPara40 =
                    // 1370.
                    long SumaPara40 = InfoRtaPropias.Rli_MtoAtrib + InfoRtaPropias.RtaPerDev_MtoAtrib + (InfoRtaPropias.RtaOtrCa_MtoAtrib ?? 0);
                    long SumaPara40_b = InfoRtaPropias.Rli_MtoConDerDev + (InfoRtaPropias.RtaOtrCa_MtoConDerDev ?? 0);
                    long SumaPara40_c = InfoRtaPropias.Rli_MtoSinDerDev + InfoRtaPropias.RtaPerDev_MtoSinDerDev + (InfoRtaPropias.RtaOtrCa_MtoSinDerDev ?? 0);
                    long SumaPara40_d = InfoRtaPropias.Rli_MtoCredIpe + (InfoRtaPropias.RtaOtrCa_MtoCredIpe ?? 0);

                    lstDetalle.Add(InfoRtaPropias);


                    // These accumulators hold the third-party sums and then the grand totals; all
                    // start at zero, so with no third-party rows the totals equal the own-income
                    // sums.
                    long RtaAtrib_a = 0; long RtaAtrib_b = 0; long RtaAtrib_c = 0; long RtaAtrib_d = 0;
                    long TotalRtaPropi_a = 0; long TotalRtaPropi_b = 0; long TotalRtaPropi_c = 0; long TotalRtaPropi_d = 0;
                    long RtaAtribAccionistaExterior = 0;

                    List<RentasAtribuidasTercerosDto> lstRentaTer = new List<RentasAtribuidasTercerosDto>();

                    RentasAtribuidasTercerosDto RT = new RentasAtribuidasTercerosDto();

                    // The four amounts of each third-party row are converted with Convert.ToInt64
                    // and added into RtaAtrib_a to RtaAtrib_d before the totals are computed.
                    lstRentaTer = CertificadosAnexoDal.ObtenerRentasAtribuidasTerceros(IdContribuyente);
                    foreach (var item in lstRentaTer)
                    {
                        RtaAtrib_a = RtaAtrib_a + Convert.ToInt64(item.MontoRentaAtribuida);
                        RtaAtrib_b = RtaAtrib_b + Convert.ToInt64(item.ConDerechoDevolucion);
                        RtaAtrib_c = RtaAtrib_c + Convert.ToInt64(item.SinDerechoDevolucion);
                        RtaAtrib_d = RtaAtrib_d + Convert.ToInt64(item.CreditoIPE);

                        // For a SocComanditaAccion contributor, a row under
                        // TransRtaAtribDelExterior copies the running total of RtaAtrib_a at that
                        // point, not that row's own amount. For example, rows of 100 under another
                        // regime and then 50 under this one set RtaAtribAccionistaExterior to 150.
                        if (TipoContrSoc == (int)Util.DrareNor.Constantes.TablaTipoContribuyente.SocComanditaAccion && item.TipoRegimen == (int)RegimenTributario.TransRtaAtribDelExterior) RtaAtribAccionistaExterior = RtaAtrib_a;
                    }


                    // The loop condition checks the list count rather than i, so it runs until the
                    // list holds four elements. Every added element is the same RT instance with
                    // all four amounts set to 0; one existing row gains three references to RT, an
                    // empty list gains four, and four or more rows are left untouched.
                    if ((lstRentaTer.Count()) < 4)
                    {
                        for (int i = 0; (lstRentaTer.Count()) <= 3; i++)
                        {
                            RT.MontoRentaAtribuida = 0; RT.ConDerechoDevolucion = 0;
                            RT.SinDerechoDevolucion = 0; RT.CreditoIPE = 0;
                            lstRentaTer.Add(RT);
                        }
                    }

                    // Each grand total adds the own-income sum and the matching third-party sum;
                    // for example, SumaPara40 1370 plus RtaAtrib_a 500 gives TotalRtaPropi_a 1870.
                    TotalRtaPropi_a = Convert.ToInt64(SumaPara40 + Convert.ToInt64(RtaAtrib_a));
                    TotalRtaPropi_b = Convert.ToInt64(SumaPara40_b + Convert.ToInt64(RtaAtrib_b));
                    TotalRtaPropi_c = Convert.ToInt64(SumaPara40_c + Convert.ToInt64(RtaAtrib_c));
                    TotalRtaPropi_d = Convert.ToInt64(SumaPara40_d + Convert.ToInt64(RtaAtrib_d));


                    // Appending RT and then removing the last element returns the list to its
                    // previous contents; for example, a count of 4 becomes 5 and then 4 again.
                    lstRentaTer.Add(RT);

                    int conteoListaRendaTerceros = 0;
                    conteoListaRendaTerceros = lstRentaTer.Count();

                    lstRentaTer.RemoveAt((conteoListaRendaTerceros - 1));
                    // Partner rows are requested only when at least one of the four totals is
                    // positive; when all four are zero or negative, no partner entries are
                    // produced.
                    if (TotalRtaPropi_a > 0 || TotalRtaPropi_b > 0 || TotalRtaPropi_c > 0 || TotalRtaPropi_d > 0)
                    {
                        List<SocioAccionistaAnexoDto> lstSocAc = new List<SocioAccionistaAnexoDto>();

                        // The four totals are passed to CompSocietDal, which returns the partner
                        // rows whose amounts are copied into the result below.
                        lstSocAc = CompSocietDal.ObtenerSociosAccionistasAnexo(IdContribuyente, TotalRtaPropi_a, TotalRtaPropi_b, TotalRtaPropi_c, TotalRtaPropi_d);
                        foreach (var item in lstSocAc)
                        {
                            // Partner entries carry Rut, Dv, Nombre and four amounts but are never
                            // given a Concepto or a Monto, unlike every other entry in the list.
                            Ddjj1923Dto ddjj = new Ddjj1923Dto();

                            ddjj.Rut = item.Rut;
                            ddjj.Dv = item.DvRut;
                            ddjj.Nombre = item.Nombre;
                            ddjj.MontoRentaAtrib = item.MontoRenta;
                            ddjj.ConDerechoDevol = item.CreditoIDPCConDerecho;
                            ddjj.SinDerechoDevol = item.CreditoIDPCSinDerecho;
                            ddjj.CredPagExterior = item.CreditoIP;

                            lstresult.Add(ddjj);

                        }

                    }

                    // The PerDev attributed amount from CIDto is reported again as its own entry,
                    // but only when it is positive, even though it is already part of SumaPara40.
                    Ddjj1923Dto ddjj39 = new Ddjj1923Dto();
                    if (InfoRtaPropias.RtaPerDev_MtoAtrib > 0)
                    {
                        ddjj39.Concepto = (int)Concepto1923.RentasAtribuidasRetiroPerdidaDevengada_n48AIncisoFien39;
                        ddjj39.Monto = InfoRtaPropias.RtaPerDev_MtoAtrib;
                        lstresult.Add(ddjj39);
                    }

                    // This entry uses the sum built in the own-income loop, so it appears only
                    // when the own-income rows give a positive MontoRentaAtribuida plus
                    // TermGiroRtaAtrib; with no rows it stays 0 and nothing is added.
                    Ddjj1923Dto ddjj40 = new Ddjj1923Dto();
                    if (ConDerechosDevolucion > 0)
                    {
                        ddjj40.Concepto = (int)Concepto1923.SumaLineas31o37A_n48AIncisoFien40;
                        ddjj40.Monto = ConDerechosDevolucion;
                        lstresult.Add(ddjj40);
                    }

                    #region secion RTA ATRIBIDA A TERCEROS  ---> En la hoja ahora se llama RTA ATRIBUIDA PROPIAS Y DE TERCEROS

                    // Third-party attributed rows are read by regime only, with no contributor
                    // filter, and each row with a positive Rat_MtoRtaAtrib adds an entry.
                    // AplicanArtSemIntegrado maps to the code ending in 01, the next regime to 02
                    // and SemiIntegradoConTasa100PorcConCredit to 04.
                    lstAux = unitOfwork.ShrT_RentasAtribuidaTercero.GetAll().Where(p => p.Rat_TipoRegimen == (int)RegimenTributario.AplicanArtSemIntegrado);
                    if (lstAux.Any())
                    {
                        foreach (var item in lstAux)
                        {
                            Ddjj1923Dto ddjj41 = new Ddjj1923Dto();
                            if (item.Rat_MtoRtaAtrib > 0)
                            {
                                ddjj41.Concepto = (int)Concepto1923.RtaAtribPropiasyTercerosTotalTerceros01_n41a45;
                                ddjj41.Monto = item.Rat_MtoRtaAtrib;
                                lstresult.Add(ddjj41);
                            }
                        }
                    }
                    lstAux = unitOfwork.ShrT_RentasAtribuidaTercero.GetAll().Where(p => p.Rat_TipoRegimen == (int)RegimenTributario.AplicanArtSemiIntegradoInc2l3Numeral3Art14);
                    if (lstAux.Any())
                    {
                        foreach (var item in lstAux)
                        {
                            Ddjj1923Dto ddjj41 = new Ddjj1923Dto();
                            if (item.Rat_MtoRtaAtrib > 0)
                            {
                                ddjj41.Concepto = (int)Concepto1923.RtaAtribPropiasyTercerosTotalTerceros02_n41a45;
                                ddjj41.Monto = item.Rat_MtoRtaAtrib;
                                lstresult.Add(ddjj41);
                            }
                        }
                    }
                    // The credit for a partner abroad is placed between the 02 and 04 third-party
                    // entries; it is added only when the running total taken in the third-party
                    // loop was positive, which requires a SocComanditaAccion contributor.
                    Ddjj1923Dto ddjj44222 = new Ddjj1923Dto();
                    if (RtaAtribAccionistaExterior > 0)
                    {
                        ddjj44222.Concepto = (int)Concepto1923.CreditoPagImpTasaAdicNoAbonarCasoRtaAtribPropAccionistExterior01_byn41a45;
                        ddjj44222.Monto = RtaAtribAccionistaExterior;
                        lstresult.Add(ddjj44222);
                    }
                    lstAux = unitOfwork.ShrT_RentasAtribuidaTercero.GetAll().Where(p => p.Rat_TipoRegimen == (int)RegimenTributario.SemiIntegradoConTasa100PorcConCredit);
                    if (lstAux.Any())
                    {
                        foreach (var item in lstAux)
                        {
                            Ddjj1923Dto ddjj41 = new Ddjj1923Dto();
                            if (item.Rat_MtoRtaAtrib > 0)
                            {
                                ddjj41.Concepto = (int)Concepto1923.RtaAtribPropiasyTercerosTotalTerceros04_n41a45;
                                ddjj41.Monto = item.Rat_MtoRtaAtrib;
                                lstresult.Add(ddjj41);
                            }
                        }
                    }

                    #endregion
                }

                // This assignment is reached only after the using block has closed without an
                // exception, so the caller receives every entry or none.
                lstresultfinal = lstresult;
            }
            catch (Exception ex)
            {
                // The exception is first passed to the DAL policy and then always rethrown as
                // SelnoRixException, keeping the original message and inner exception, so callers
                // never receive a partial list.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
            // The returned list is the same instance as the working list, not a copy.
            return lstresultfinal;
        }
    }
}
