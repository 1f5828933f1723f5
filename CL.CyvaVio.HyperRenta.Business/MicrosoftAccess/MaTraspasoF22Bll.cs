/*
 * Builds the form 22 code values for one contributor and writes them through
 * MaTraspasoF22Dal.CargaF22, one list per call, in a fixed order. Amounts come from TraspasoF22Dal
 * getters and tree-node reads, from other business classes and from VarGlobal flags. Each nonzero
 * amount becomes an F22Dto carrying a Codigo and, for most codes, the absolute value of the
 * amount. The regime argument picks one of two blocks that emit the same codes from different tree
 * nodes, and both blocks are skipped when VarGlobal.DonacionesPlus is set. Several codes are
 * differences between amounts read earlier in the same block, so reordering steps changes the
 * results.
 */
namespace CL.CyvaVio.HyperRenta.Business.MicrosoftAccess
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using CL.CyvaVio.HyperRenta.CrossCutting;
    using CL.CyvaVio.HyperRenta.Data;
    using CL.CyvaVio.HyperRenta.Data.MicrosoftAccess;
    using CL.CyvaVio.HyperRenta.Entity; 
    using CL.CyvaVio.HyperRenta.Util.DrareNor;

    /// <summary>
    /// Clase para determinar valore de Códigos de formulario 22
    /// </summary>
    public static partial class MaTraspasoF22Bll
    {
        /// <summary>
        /// Takes the contributor id, sRutContri, the regime letter and the tax year, and returns
        /// nothing, so its whole effect is the sequence of CargaF22 calls. IdContrib feeds the
        /// Recuadro10 transfer, ActualizaPpua and the rejected-expense query. sRutContri feeds only
        /// the prior-year remnant. TipoRegimen chooses the branch and the structure lookups.
        /// AnnioTributario is used only for the rejected-expense query.
        /// </summary>
        public static void CargarF22(int IdContrib, string sRutContri, string TipoRegimen, int AnnioTributario)
        {
            // The rows returned by TraspasoRecuadro10 go to CargaF22 exactly as returned, without
            // the zero test or absolute value applied to most later codes, so a zero or negative
            // amount in that list is loaded unchanged.
            List<F22Dto> lstRecu10 = TraspasoF22Dal.TraspasoRecuadro10(IdContrib);
            MaTraspasoF22Dal.CargaF22(lstRecu10);

            // Only the first of these five getters takes an argument; the other four are called
            // without one, and all five feed the single balance computed next.
            long remafn = TraspasoF22Dal.ObtieneRemanenteFurAnnioAnt(sRutContri);
            long ensds = TraspasoF22Dal.ObtenerEnajenacionesDsReajAccOS();
            long reajdseno = TraspasoF22Dal.ObtenerReajAccDsEnajenados();
            long djds = TraspasoF22Dal.ObtenerDevolucionCapital();
            long reposredeva = TraspasoF22Dal.ObtenerReposicionReajConsDevolucion();
            // Balance = remnant − ensds + reajdseno − djds + reposredeva. For example, 1000 − 300
            // + 50 − 200 + 20 gives 570, loaded as code 982 with 570. A result of −150 would be
            // loaded as 150, so the sign is not kept.
            long saldoremaniente = remafn - ensds + reajdseno - djds + reposredeva;

            // Math.Abs(x) > 0 is the same test as x != 0 for every long except long.MinValue,
            // where Math.Abs throws OverflowException. The same test guards most codes below, so a
            // zero amount never produces a row.
            if (Math.Abs(saldoremaniente) > 0)
            {
                // CargaF22 takes a list, so each conditional code is wrapped in its own
                // one-element list. That list lives only inside this branch, so nothing in it is
                // loaded again later.
                List<F22Dto> reman = new List<F22Dto>();
                F22Dto rema = new F22Dto();
                rema.Codigo = 982;
                rema.Monto = Math.Abs(saldoremaniente);
                reman.Add(rema);
                MaTraspasoF22Dal.CargaF22(reman);
            }

            // ActualizaPpua is called with the contributor id, and its result is read directly
            // without a null check. Its two amounts become codes 912 and 167, both on Linea 76.
            PagoProvisionalUtilAbsDto ppuaDll = AutomatizacionBll.ActualizaPpua(IdContrib);

            // The variable ppua is reused for both codes, but a fresh F22Dto is created before
            // each Add, so the two list entries are separate objects.
            F22Dto ppua = null;
            List<F22Dto> lPpua = new List<F22Dto>();

            // Example: a PpuaSinDerechoDev of −40 and a PpuaConDerechoDev of 0 leave lPpua holding
            // only code 912 with 40.
            if (Math.Abs(ppuaDll.PpuaSinDerechoDev) > 0)
            {
                ppua = new F22Dto();
                ppua.Codigo = 912;
                ppua.Linea = 76;
                ppua.Monto = Math.Abs(ppuaDll.PpuaSinDerechoDev);
                lPpua.Add(ppua);

            }

            if (Math.Abs(ppuaDll.PpuaConDerechoDev) > 0)
            {
                ppua = new F22Dto();
                ppua.Codigo = 167;
                ppua.Linea = 76;
                ppua.Monto = Math.Abs(ppuaDll.PpuaConDerechoDev);
                lPpua.Add(ppua);
            }
            // Unlike the other conditional codes, this call runs even when both tests failed; in
            // that case it receives an empty list.
            MaTraspasoF22Dal.CargaF22(lPpua);

            List<Anexo2BDto> a2BDto = new List<Anexo2BDto>();
            a2BDto = AnexoBll.ObtenerAnexo2B(TipoRegimen);
            Anexo2BDto fila = a2BDto.Where(p => p.Secuencia == "5.1.1.5").SingleOrDefault();

            F22Dto monto = null;
            List<F22Dto> lMonto = new List<F22Dto>();
            monto = new F22Dto();
            monto.Codigo = 238;
            monto.Monto = 0;
            if (Math.Abs(monto.Monto) > 0)
            {
                monto.Monto = Math.Abs(monto.Monto);
                lMonto.Add(monto);
                MaTraspasoF22Dal.CargaF22(lMonto);
            }


            List<DetIdpcVolDto> ldetidpc = new List<DetIdpcVolDto>();
            ldetidpc = DeterminaImpuestoVoluntarioRetirosF22(TipoRegimen);

            // ObtenerIdpcVol is called with false. Its MontoPago becomes code 1040 on Linea 51
            // when nonzero, and the returned object is read directly.
            DetIdpcVolDto idpcRli = IdpcVoluntarioBll.ObtenerIdpcVol(false);

            F22Dto remida = null;
            List<F22Dto> lremida = new List<F22Dto>();
            if (Math.Abs(idpcRli.MontoPago) > 0)
            {
                remida = new F22Dto();
                remida.Codigo = 1040;
                remida.Linea = 51;
                remida.Monto = Math.Abs(idpcRli.MontoPago);
                lremida.Add(remida);
                MaTraspasoF22Dal.CargaF22(lremida);
            }

            // Rejected expenses not yet assigned for this contributor and tax year are summed into
            // code 113 on Linea 44.
            List<GastosRechazadosAnexoDto> gr = new List<GastosRechazadosAnexoDto>();
            gr = CertificadosAnexoBll.ObtenerGastosRechazadosAllGRNoAsignados(IdContrib, AnnioTributario);

            F22Dto gasRech = null;
            List<F22Dto> lgasRech = new List<F22Dto>();
            gasRech = new F22Dto();
            gasRech.Codigo = 113; gasRech.Linea = 44;
            // GetValueOrDefault counts a null MontoActualizado as 0, so rows of 100, null and −30
            // give 70. An empty list gives 0, which skips the load.
            gasRech.Monto = gr.Sum(p => p.MontoActualizado.GetValueOrDefault());
            if (Math.Abs(gasRech.Monto) > 0)
            {
                gasRech.Monto = Math.Abs(gasRech.Monto);
                lgasRech.Add(gasRech);
                MaTraspasoF22Dal.CargaF22(lgasRech);
            }

            // When DonacionesPlus is set, donations are loaded row by row under their own codes,
            // and the conditions of both regime blocks below are false. When the flag is clear, no
            // donation rows are loaded here.
            if (VarGlobal.DonacionesPlus)
            {
                List<DonacionRecuadroDto> lDonacion = DonacionBll.ObtenerDonacionesRecuadro11();

                // Only rows with a positive Monto pass, so null, zero and negative amounts are
                // dropped. Each passing row goes to CargaF22 in its own call, and two rows with
                // the same Codigo produce two separate calls.
                foreach (DonacionRecuadroDto donacionesPlus in lDonacion.Where(p => p.Monto.GetValueOrDefault() > 0))
                {
                    List<F22Dto> lDonac = new List<F22Dto>();
                    F22Dto sumDonac = new F22Dto();
                    sumDonac.Codigo = donacionesPlus.Codigo;
                    sumDonac.Monto = Math.Abs(donacionesPlus.Monto.GetValueOrDefault());
                    lDonac.Add(sumDonac);
                    MaTraspasoF22Dal.CargaF22(lDonac);
                }
            }



            //Impuesto de Cálculo Anual a la Renta - INICIO

            if (TipoRegimen == "B" && !VarGlobal.DonacionesPlus)
            {
                // This is the regime B block. Each step sums the Monto of one tree node's rows and
                // loads the result under a fixed code. Several steps keep their amount in a local
                // because later steps subtract it. The comparison with "B" is case-sensitive, so a
                // lowercase letter selects neither block.
                long impestimbase = 0;
                // ObtieneValoresArbol returns the rows of one tree node. An empty list sums to 0,
                // and then the code is simply not loaded.
                List<DeterRentaLiquidaAnexoDto> estImpBase = TraspasoF22Dal.ObtieneValoresArbol(29);
                F22Dto estImBase = null;
                List<F22Dto> lestImBase = new List<F22Dto>();
                estImBase = new F22Dto();
                estImBase.Codigo = 986;
                estImBase.Monto = Math.Abs(estImpBase.Sum(p => p.Monto.GetValueOrDefault()));
                // impestimbase holds the absolute node 29 total even when it is zero and nothing
                // is loaded, because code 990 below is computed from it.
                impestimbase = estImBase.Monto;
                // A plain > 0 test is enough here because Monto already holds an absolute value;
                // the same holds for the other codes built this way.
                if (estImBase.Monto > 0)
                {
                    lestImBase.Add(estImBase);
                    MaTraspasoF22Dal.CargaF22(lestImBase);
                }

                long impadiferidofondos = 0;
                List<DeterRentaLiquidaAnexoDto> adifondos = TraspasoF22Dal.ObtieneValoresArbol(31);
                F22Dto adif = null;
                List<F22Dto> ladif = new List<F22Dto>();
                adif = new F22Dto();
                adif.Codigo = 987;
                adif.Monto = Math.Abs(adifondos.Sum(p => p.Monto.GetValueOrDefault()));
                // impadiferidofondos is kept for code 991, which subtracts the node 346 total from
                // it.
                impadiferidofondos = adif.Monto;
                if (adif.Monto > 0)
                {
                    ladif.Add(adif);
                    MaTraspasoF22Dal.CargaF22(ladif);
                }

                long impadiferido = 0, impadiferidofts = 0, impadiferidofts2 = 0;
                List<DeterRentaLiquidaAnexoDto> adiferido = TraspasoF22Dal.ObtieneValoresArbol(32);
                List<DeterRentaLiquidaAnexoDto> adiferidofts = TraspasoF22Dal.ObtieneValoresArbol(33);
                // Nodes 32 and 33 are summed with their signs before any absolute value is taken:
                // 500 and −200 give 300, loaded as code 988 with 300. Code 1001 later subtracts
                // this signed total, not its absolute value.
                impadiferidofts = adiferido.Sum(p => p.Monto.GetValueOrDefault());
                impadiferidofts2 = adiferidofts.Sum(p => p.Monto.GetValueOrDefault());

                impadiferido = impadiferidofts + impadiferidofts2;
                F22Dto adifer = null;
                List<F22Dto> ladifer = new List<F22Dto>();
                // No row is created when the signed total is exactly zero, for example with node
                // totals of 250 and −250.
                if (Math.Abs(impadiferido) > 0)
                {
                    adifer = new F22Dto();
                    adifer.Codigo = 988;
                    adifer.Monto = Math.Abs(impadiferido);
                    ladifer.Add(adifer);
                    MaTraspasoF22Dal.CargaF22(ladifer);
                }

                long impprecis = 0;
                List<DeterRentaLiquidaAnexoDto> precis = TraspasoF22Dal.ObtieneValoresArbol(34);
                F22Dto preci = null;
                List<F22Dto> lpreci = new List<F22Dto>();
                preci = new F22Dto();
                preci.Codigo = 792;
                preci.Monto = Math.Abs(precis.Sum(p => p.Monto.GetValueOrDefault()));
                // impprecis is kept for code 794, which subtracts it from the node 350 total.
                impprecis = preci.Monto;
                if (preci.Monto > 0)
                {
                    lpreci.Add(preci);
                    MaTraspasoF22Dal.CargaF22(lpreci);
                }

                long impajus = 0;
                List<DeterRentaLiquidaAnexoDto> ajus = TraspasoF22Dal.ObtieneValoresArbol(36);
                F22Dto ajust = null;
                List<F22Dto> lajust = new List<F22Dto>();
                ajust = new F22Dto();
                ajust.Codigo = 989;
                ajust.Monto = Math.Abs(ajus.Sum(p => p.Monto.GetValueOrDefault()));
                // impajus is kept for code 993, which is computed further down as impajus minus
                // the node 352 total.
                impajus = ajust.Monto;
                if (ajust.Monto > 0)
                {
                    lajust.Add(ajust);
                    MaTraspasoF22Dal.CargaF22(lajust);
                }

                long impresusr32basatadica = 0;
                // ObtieneValoresArbolVarios takes no node argument. Its rows are summed like the
                // single-node reads and feed both code 772 and, through impresusr32basatadica,
                // code 811.
                List<DeterRentaLiquidaAnexoDto> impajustma = TraspasoF22Dal.ObtieneValoresArbolVarios();
                F22Dto ajustma = null;
                List<F22Dto> lajustma = new List<F22Dto>();
                ajustma = new F22Dto();
                ajustma.Codigo = 772;
                ajustma.Monto = Math.Abs(impajustma.Sum(p => p.Monto.GetValueOrDefault()));
                impresusr32basatadica = ajustma.Monto;
                if (ajustma.Monto > 0)
                {
                    lajustma.Add(ajustma);
                    MaTraspasoF22Dal.CargaF22(lajustma);
                }


                long impbasalr = 0;
                // Node 30 is read again for code 876 further down, with the same summing and
                // absolute value.
                List<DeterRentaLiquidaAnexoDto> asentlr = TraspasoF22Dal.ObtieneValoresArbol(30);
                F22Dto asentimlr = null;
                List<F22Dto> lasentimlr = new List<F22Dto>();
                asentimlr = new F22Dto();
                asentimlr.Codigo = 994;
                asentimlr.Monto = Math.Abs(asentlr.Sum(p => p.Monto.GetValueOrDefault()));
                impbasalr = asentimlr.Monto;
                if (asentimlr.Monto > 0)
                {
                    lasentimlr.Add(asentimlr);
                    MaTraspasoF22Dal.CargaF22(lasentimlr);
                }

                long impnoafresuc = 0;
                List<DeterRentaLiquidaAnexoDto> noareguladas = TraspasoF22Dal.ObtieneValoresArbol(43);
                F22Dto noaf = null;
                List<F22Dto> lnoaf = new List<F22Dto>();
                noaf = new F22Dto();
                noaf.Codigo = 873;
                noaf.Monto = Math.Abs(noareguladas.Sum(p => p.Monto.GetValueOrDefault()));
                // impnoafresuc is kept for code 1002, which subtracts the node 358 total from it.
                impnoafresuc = noaf.Monto;
                if (noaf.Monto > 0)
                {
                    lnoaf.Add(noaf);
                    MaTraspasoF22Dal.CargaF22(lnoaf);
                }

                long impgastoatppm = 0;
                List<DeterRentaLiquidaAnexoDto> gastospt = TraspasoF22Dal.ObtieneValoresArbol(344);
                F22Dto gsptpm = null;
                List<F22Dto> lgsptpm = new List<F22Dto>();
                gsptpm = new F22Dto();
                gsptpm.Codigo = 990;
                // Code 990 is impestimbase minus the node 344 total. With 1000 and 700 it loads
                // 300; with 1000 and 1200 the difference of −200 is loaded as 200. Node 344 is
                // summed with its sign, unlike node 29.
                impgastoatppm = gastospt.Sum(p => p.Monto.GetValueOrDefault());
                gsptpm.Monto = impestimbase - impgastoatppm;
                if (Math.Abs(gsptpm.Monto) > 0)
                {
                    gsptpm.Monto = Math.Abs(gsptpm.Monto);
                    lgsptpm.Add(gsptpm);
                    MaTraspasoF22Dal.CargaF22(lgsptpm);
                }

                long impgastoatppmr32bd = 0;
                List<DeterRentaLiquidaAnexoDto> gastospr32b = TraspasoF22Dal.ObtieneValoresArbol(346);
                F22Dto gsptpmr32b = null;
                List<F22Dto> lgsptpmr32b = new List<F22Dto>();
                gsptpmr32b = new F22Dto();
                gsptpmr32b.Codigo = 991;
                impgastoatppmr32bd = gastospr32b.Sum(p => p.Monto.GetValueOrDefault());
                // Code 991 follows the same rule with impadiferidofondos and node 346: 600 minus
                // 250 loads 350, and equal amounts load nothing.
                gsptpmr32b.Monto = impadiferidofondos - impgastoatppmr32bd;
                if (Math.Abs(gsptpmr32b.Monto) > 0)
                {
                    gsptpmr32b.Monto = Math.Abs(gsptpmr32b.Monto);
                    lgsptpmr32b.Add(gsptpmr32b);
                    MaTraspasoF22Dal.CargaF22(lgsptpmr32b);
                }

                long impresusr32 = 0, impresusr32gr = 0, basustrprev = 0;
                List<DeterRentaLiquidaAnexoDto> impresusr32list = TraspasoF22Dal.ObtieneValoresArbol(347);
                List<DeterRentaLiquidaAnexoDto> impresusr32grlist = TraspasoF22Dal.ObtieneValoresArbol(349);
                impresusr32 = impresusr32list.Sum(p => p.Monto.GetValueOrDefault());
                impresusr32gr = impresusr32grlist.Sum(p => p.Monto.GetValueOrDefault());

                // Nodes 347 and 349 are added with their signs, then the signed impadiferido is
                // subtracted: 800 + 100 − 300 loads code 1001 with 600.
                basustrprev = impresusr32 + impresusr32gr;
                F22Dto basustpre = null;
                List<F22Dto> lbasustpre = new List<F22Dto>();
                basustpre = new F22Dto();
                basustpre.Codigo = 1001;
                basustpre.Monto = basustrprev - impadiferido;
                if (Math.Abs(basustpre.Monto) > 0)
                {
                    basustpre.Monto = Math.Abs(basustpre.Monto);
                    lbasustpre.Add(basustpre);
                    MaTraspasoF22Dal.CargaF22(lbasustpre);
                }

                long prseiusstr = 0;
                List<DeterRentaLiquidaAnexoDto> psieustr = TraspasoF22Dal.ObtieneValoresArbol(350);
                F22Dto prseustr = null;
                List<F22Dto> lprseustr = new List<F22Dto>();
                prseustr = new F22Dto();
                prseustr.Codigo = 794;
                prseiusstr = psieustr.Sum(p => p.Monto.GetValueOrDefault());
                // The operands run the other way from codes 990 and 991: the node 350 total minus
                // impprecis. Because only the absolute value is loaded, 400 and 150 load 250
                // either way.
                prseustr.Monto = prseiusstr - impprecis;
                if (Math.Abs(prseustr.Monto) > 0)
                {
                    prseustr.Monto = Math.Abs(prseustr.Monto);
                    lprseustr.Add(prseustr);
                    MaTraspasoF22Dal.CargaF22(lprseustr);
                }

                long nafiustr = 0;
                List<DeterRentaLiquidaAnexoDto> nafisustr = TraspasoF22Dal.ObtieneValoresArbol(352);
                F22Dto nafisustratrib = null;
                List<F22Dto> lnafisustratrib = new List<F22Dto>();
                nafisustratrib = new F22Dto();
                nafisustratrib.Codigo = 993;
                nafiustr = nafisustr.Sum(p => p.Monto.GetValueOrDefault());
                // Code 993 is impajus minus the node 352 total. With 900 and 1000 the difference
                // is −100, loaded as 100.
                nafisustratrib.Monto = impajus - nafiustr;
                if (Math.Abs(nafisustratrib.Monto) > 0)
                {
                    nafisustratrib.Monto = Math.Abs(nafisustratrib.Monto);
                    // The new entry is appended to lnafisustratrib, the list created for code 993,
                    // and that whole list is passed to CargaF22.
                    lnafisustratrib.Add(nafisustratrib);
                    MaTraspasoF22Dal.CargaF22(lnafisustratrib);
                }

                long adifustrg = 0;
                List<DeterRentaLiquidaAnexoDto> adifususttbg = TraspasoF22Dal.ObtieneValoresArbolVariosG();
                F22Dto adiffustbg = null;
                List<F22Dto> ladiffustbg = new List<F22Dto>();
                adiffustbg = new F22Dto();
                adiffustbg.Codigo = 811;
                adifustrg = adifususttbg.Sum(p => p.Monto.GetValueOrDefault());
                // Code 811 subtracts the total from ObtieneValoresArbolVariosG, which takes no
                // node argument, from the code 772 amount. For example, 700 minus 200 loads 500.
                adiffustbg.Monto = impresusr32basatadica - adifustrg;
                if (Math.Abs(adiffustbg.Monto) > 0)
                {
                    adiffustbg.Monto = Math.Abs(adiffustbg.Monto);
                    ladiffustbg.Add(adiffustbg);
                    MaTraspasoF22Dal.CargaF22(ladiffustbg);
                }

                long adifus = 0;
                List<DeterRentaLiquidaAnexoDto> adifusss = TraspasoF22Dal.ObtieneValoresArbol(30);
                F22Dto adiffus = null;
                List<F22Dto> ladiffus = new List<F22Dto>();
                adiffus = new F22Dto();
                adiffus.Codigo = 876;
                // Unlike its neighbours, code 876 subtracts nothing. It is the node 30 total
                // itself, loaded as its absolute value when nonzero.
                adifus = adifusss.Sum(p => p.Monto.GetValueOrDefault());
                adiffus.Monto = adifus;
                if (Math.Abs(adiffus.Monto) > 0)
                {
                    adiffus.Monto = Math.Abs(adiffus.Monto);
                    ladiffus.Add(adiffus);
                    MaTraspasoF22Dal.CargaF22(ladiffus);
                }

                long adifustr = 0;
                List<DeterRentaLiquidaAnexoDto> adifususttb = TraspasoF22Dal.ObtieneValoresArbol(358);
                F22Dto adiffustb = null;
                List<F22Dto> ladiffustb = new List<F22Dto>();
                adiffustb = new F22Dto();
                adiffustb.Codigo = 1002;
                adifustr = adifususttb.Sum(p => p.Monto.GetValueOrDefault());
                // Code 1002 is impnoafresuc minus the node 358 total, with the sign dropped as for
                // the other difference codes.
                adiffustb.Monto = impnoafresuc - adifustr;
                if (Math.Abs(adiffustb.Monto) > 0)
                {
                    adiffustb.Monto = Math.Abs(adiffustb.Monto);
                    ladiffustb.Add(adiffustb);
                    MaTraspasoF22Dal.CargaF22(ladiffustb);
                }
                // SingleOrDefault followed by .Monto requires node 390 to return exactly one row.
                // An empty list gives null and a NullReferenceException, and two or more rows
                // throw InvalidOperationException. A null Monto on that row counts as 0 and loads
                // nothing.
                long remr32usado = TraspasoF22Dal.ObtieneValoresArbol(390).SingleOrDefault().Monto.GetValueOrDefault();
                if (Math.Abs(remr32usado) > 0)
                {
                    F22Dto remr32 = new F22Dto();
                    remr32.Codigo = 1122;
                    remr32.Monto = Math.Abs(remr32usado);
                    List<F22Dto> lremr32 = new List<F22Dto>();
                    lremr32.Add(remr32);
                    MaTraspasoF22Dal.CargaF22(lremr32);
                }

                // Node 392 has the same one-row requirement and feeds code 1120.
                long remr32afuturo = TraspasoF22Dal.ObtieneValoresArbol(392).SingleOrDefault().Monto.GetValueOrDefault();
                if (Math.Abs(remr32afuturo) > 0)
                {
                    F22Dto rem = new F22Dto();
                    rem.Codigo = 1120;
                    rem.Monto = Math.Abs(remr32afuturo);
                    List<F22Dto> lremr32a = new List<F22Dto>();
                    lremr32a.Add(rem);
                    MaTraspasoF22Dal.CargaF22(lremr32a);
                }

                // Node 398 feeds code 1124 here; the regime A block reads node 399 for the same
                // code.
                long remr32basesf = TraspasoF22Dal.ObtieneValoresArbol(398).SingleOrDefault().Monto.GetValueOrDefault();
                if (Math.Abs(remr32basesf) > 0)
                {
                    F22Dto fex = new F22Dto();
                    fex.Codigo = 1124;
                    fex.Monto = Math.Abs(remr32basesf);
                    List<F22Dto> lfex = new List<F22Dto>();
                    lfex.Add(fex);
                    MaTraspasoF22Dal.CargaF22(lfex);
                }
            }


            #region IMPUESTOS ÚLTIMO REGIMEN GENERAL RECUADRO TIPO "A"

            // This is the regime A block: the same codes in the same order as regime B, read from
            // other nodes. They are 171 for 986, 173 for 987, 174 and 175 for 988, 176 for 792,
            // 178 for 989, 172 for 994 and 876, 184 for 873, 360 for 990, 362 for 991, 363 and 364
            // for 1001, 365 for 794, 367 for 993, and 373 for 1002. ObtieneValoresArbolVariosA and
            // ObtieneValoresArbolVariosGA serve codes 772 and 811. At most one of the two blocks
            // runs.
            if (TipoRegimen == "A" && !VarGlobal.DonacionesPlus)
            {
                long impestimbase = 0;
                // Node 171 feeds code 986 and, through impestimbase, code 990.
                List<DeterRentaLiquidaAnexoDto> estImpBase = TraspasoF22Dal.ObtieneValoresArbol(171);
                F22Dto estImBase = null;
                List<F22Dto> lestImBase = new List<F22Dto>();
                estImBase = new F22Dto();
                estImBase.Codigo = 986;
                estImBase.Monto = Math.Abs(estImpBase.Sum(p => p.Monto.GetValueOrDefault()));
                impestimbase = estImBase.Monto;
                if (estImBase.Monto > 0)
                {
                    lestImBase.Add(estImBase);
                    MaTraspasoF22Dal.CargaF22(lestImBase);
                }

                long impadiferidofondos = 0;
                // Node 173 feeds code 987 and, through impadiferidofondos, code 991.
                List<DeterRentaLiquidaAnexoDto> adifondos = TraspasoF22Dal.ObtieneValoresArbol(173);
                F22Dto adif = null;
                List<F22Dto> ladif = new List<F22Dto>();
                adif = new F22Dto();
                adif.Codigo = 987;
                adif.Monto = Math.Abs(adifondos.Sum(p => p.Monto.GetValueOrDefault()));
                impadiferidofondos = adif.Monto;
                if (adif.Monto > 0)
                {
                    ladif.Add(adif);
                    MaTraspasoF22Dal.CargaF22(ladif);
                }

                long impadiferido = 0, impadiferidofts = 0, impadiferidofts2 = 0;
                List<DeterRentaLiquidaAnexoDto> adiferido = TraspasoF22Dal.ObtieneValoresArbol(174);
                List<DeterRentaLiquidaAnexoDto> adiferidofts = TraspasoF22Dal.ObtieneValoresArbol(175);
                impadiferidofts = adiferido.Sum(p => p.Monto.GetValueOrDefault());
                impadiferidofts2 = adiferidofts.Sum(p => p.Monto.GetValueOrDefault());

                impadiferido = impadiferidofts + impadiferidofts2;
                F22Dto adifer = null;
                List<F22Dto> ladifer = new List<F22Dto>();
                // As in regime B, code 988 is loaded only for a nonzero signed total of nodes 174
                // and 175, as its absolute value. The signed total stays in impadiferido for code
                // 1001.
                if (Math.Abs(impadiferido) > 0)
                {
                    adifer = new F22Dto();
                    adifer.Codigo = 988;
                    adifer.Monto = impadiferido;
                    if (Math.Abs(adifer.Monto) > 0)
                    {
                        adifer.Monto = Math.Abs(adifer.Monto);
                        ladifer.Add(adifer);
                        MaTraspasoF22Dal.CargaF22(ladifer);
                    }
                }

                long impprecis = 0;
                // Node 176 feeds code 792 and impprecis, which code 794 subtracts from the node
                // 365 total.
                List<DeterRentaLiquidaAnexoDto> precis = TraspasoF22Dal.ObtieneValoresArbol(176);
                F22Dto preci = null;
                List<F22Dto> lpreci = new List<F22Dto>();
                preci = new F22Dto();
                preci.Codigo = 792;
                preci.Monto = Math.Abs(precis.Sum(p => p.Monto.GetValueOrDefault()));
                impprecis = preci.Monto;
                if (preci.Monto > 0)
                {
                    lpreci.Add(preci);
                    MaTraspasoF22Dal.CargaF22(lpreci);
                }

                long impajus = 0;
                // Node 178 feeds code 989 and impajus, which code 993 uses.
                List<DeterRentaLiquidaAnexoDto> ajus = TraspasoF22Dal.ObtieneValoresArbol(178);
                F22Dto ajust = null;
                List<F22Dto> lajust = new List<F22Dto>();
                ajust = new F22Dto();
                ajust.Codigo = 989;
                ajust.Monto = Math.Abs(ajus.Sum(p => p.Monto.GetValueOrDefault()));
                impajus = ajust.Monto;
                if (ajust.Monto > 0)
                {
                    lajust.Add(ajust);
                    MaTraspasoF22Dal.CargaF22(lajust);
                }

                long impresusr32basatadica = 0;
                // ObtieneValoresArbolVariosA supplies the code 772 rows in this regime, in place
                // of the node-less read used for regime B.
                List<DeterRentaLiquidaAnexoDto> impajustma = TraspasoF22Dal.ObtieneValoresArbolVariosA();
                F22Dto ajustma = null;
                List<F22Dto> lajustma = new List<F22Dto>();
                ajustma = new F22Dto();
                ajustma.Codigo = 772;
                ajustma.Monto = Math.Abs(impajustma.Sum(p => p.Monto.GetValueOrDefault()));
                impresusr32basatadica = ajustma.Monto;
                if (ajustma.Monto > 0)
                {
                    lajustma.Add(ajustma);
                    MaTraspasoF22Dal.CargaF22(lajustma);
                }


                long impbasalr = 0;
                List<DeterRentaLiquidaAnexoDto> asentlr = TraspasoF22Dal.ObtieneValoresArbol(172);
                F22Dto asentimlr = null;
                List<F22Dto> lasentimlr = new List<F22Dto>();
                asentimlr = new F22Dto();
                asentimlr.Codigo = 994;
                asentimlr.Monto = Math.Abs(asentlr.Sum(p => p.Monto.GetValueOrDefault()));
                impbasalr = asentimlr.Monto;
                if (asentimlr.Monto > 0)
                {
                    lasentimlr.Add(asentimlr);
                    MaTraspasoF22Dal.CargaF22(lasentimlr);
                }

                long impnoafresuc = 0;
                // Node 184 feeds code 873 and impnoafresuc, which code 1002 uses.
                List<DeterRentaLiquidaAnexoDto> noareguladas = TraspasoF22Dal.ObtieneValoresArbol(184);
                F22Dto noaf = null;
                List<F22Dto> lnoaf = new List<F22Dto>();
                noaf = new F22Dto();
                noaf.Codigo = 873;
                noaf.Monto = Math.Abs(noareguladas.Sum(p => p.Monto.GetValueOrDefault()));
                impnoafresuc = noaf.Monto;
                if (noaf.Monto > 0)
                {
                    lnoaf.Add(noaf);
                    MaTraspasoF22Dal.CargaF22(lnoaf);
                }

                long impgastoatppm = 0;
                List<DeterRentaLiquidaAnexoDto> gastospt = TraspasoF22Dal.ObtieneValoresArbol(360);
                F22Dto gsptpm = null;
                List<F22Dto> lgsptpm = new List<F22Dto>();
                gsptpm = new F22Dto();
                gsptpm.Codigo = 990;
                impgastoatppm = gastospt.Sum(p => p.Monto.GetValueOrDefault());
                // Here code 990 subtracts the node 360 total from the node 171 amount: 1000 and
                // 400 load 600.
                gsptpm.Monto = impestimbase - impgastoatppm;
                if (Math.Abs(gsptpm.Monto) > 0)
                {
                    gsptpm.Monto = Math.Abs(gsptpm.Monto);
                    lgsptpm.Add(gsptpm);
                    MaTraspasoF22Dal.CargaF22(lgsptpm);
                }

                long impgastoatppmr32bd = 0;
                List<DeterRentaLiquidaAnexoDto> gastospr32b = TraspasoF22Dal.ObtieneValoresArbol(362);
                F22Dto gsptpmr32b = null;
                List<F22Dto> lgsptpmr32b = new List<F22Dto>();
                gsptpmr32b = new F22Dto();
                gsptpmr32b.Codigo = 991;
                impgastoatppmr32bd = gastospr32b.Sum(p => p.Monto.GetValueOrDefault());
                // Here code 991 is the node 173 amount minus the node 362 total.
                gsptpmr32b.Monto = impadiferidofondos - impgastoatppmr32bd;
                if (Math.Abs(gsptpmr32b.Monto) > 0)
                {
                    gsptpmr32b.Monto = Math.Abs(gsptpmr32b.Monto);
                    lgsptpmr32b.Add(gsptpmr32b);
                    MaTraspasoF22Dal.CargaF22(lgsptpmr32b);
                }

                long impresusr32 = 0, impresusr32gr = 0, basustrprev = 0;
                List<DeterRentaLiquidaAnexoDto> impresusr32list = TraspasoF22Dal.ObtieneValoresArbol(363);
                List<DeterRentaLiquidaAnexoDto> impresusr32grlist = TraspasoF22Dal.ObtieneValoresArbol(364);
                impresusr32 = impresusr32list.Sum(p => p.Monto.GetValueOrDefault());
                impresusr32gr = impresusr32grlist.Sum(p => p.Monto.GetValueOrDefault());

                basustrprev = impresusr32 + impresusr32gr;
                F22Dto basustpre = null;
                List<F22Dto> lbasustpre = new List<F22Dto>();
                basustpre = new F22Dto();
                basustpre.Codigo = 1001;
                // Here code 1001 is nodes 363 plus 364 minus the signed total of nodes 174 and
                // 175: 700 + 0 − 300 loads 400.
                basustpre.Monto = basustrprev - impadiferido;
                if (Math.Abs(basustpre.Monto) > 0)
                {
                    basustpre.Monto = Math.Abs(basustpre.Monto);
                    lbasustpre.Add(basustpre);
                    MaTraspasoF22Dal.CargaF22(lbasustpre);
                }

                long prseiusstr = 0;
                List<DeterRentaLiquidaAnexoDto> psieustr = TraspasoF22Dal.ObtieneValoresArbol(365);
                F22Dto prseustr = null;
                List<F22Dto> lprseustr = new List<F22Dto>();
                prseustr = new F22Dto();
                prseustr.Codigo = 794;
                // Here code 794 is the node 365 total minus the node 176 amount.
                prseiusstr = psieustr.Sum(p => p.Monto.GetValueOrDefault());
                prseustr.Monto = prseiusstr - impprecis;
                if (Math.Abs(prseustr.Monto) > 0)
                {
                    prseustr.Monto = Math.Abs(prseustr.Monto);
                    lprseustr.Add(prseustr);
                    MaTraspasoF22Dal.CargaF22(lprseustr);
                }

                long nafiustr = 0;
                List<DeterRentaLiquidaAnexoDto> nafisustr = TraspasoF22Dal.ObtieneValoresArbol(367);
                F22Dto nafisustratrib = null;
                List<F22Dto> lnafisustratrib = new List<F22Dto>();
                nafisustratrib = new F22Dto();
                nafisustratrib.Codigo = 993;
                nafiustr = nafisustr.Sum(p => p.Monto.GetValueOrDefault());
                // Here code 993 is impajus from node 178 minus the node 367 total.
                nafisustratrib.Monto = impajus - nafiustr;
                if (Math.Abs(nafisustratrib.Monto) > 0)
                {
                    nafisustratrib.Monto = Math.Abs(nafisustratrib.Monto);
                    // The new entry is appended to lnafisustratrib, the code-993 list, and passed
                    // to CargaF22 on its own.
                    lnafisustratrib.Add(nafisustratrib);
                    MaTraspasoF22Dal.CargaF22(lnafisustratrib);
                }

                long adifustr = 0;
                // ObtieneValoresArbolVariosGA supplies the amount subtracted for code 811 in this
                // regime.
                List<DeterRentaLiquidaAnexoDto> adifususttb = TraspasoF22Dal.ObtieneValoresArbolVariosGA();
                F22Dto adiffustb = null;
                List<F22Dto> ladiffustb = new List<F22Dto>();
                adiffustb = new F22Dto();
                adiffustb.Codigo = 811;
                adifustr = adifususttb.Sum(p => p.Monto.GetValueOrDefault());
                adiffustb.Monto = impresusr32basatadica - adifustr;
                if (Math.Abs(adiffustb.Monto) > 0)
                {
                    adiffustb.Monto = Math.Abs(adiffustb.Monto);
                    ladiffustb.Add(adiffustb);
                    MaTraspasoF22Dal.CargaF22(ladiffustb);
                }

                long adifus = 0;
                // Node 172 is read twice, once for code 994 and here for code 876, as node 30 is
                // in regime B.
                List<DeterRentaLiquidaAnexoDto> adifusss = TraspasoF22Dal.ObtieneValoresArbol(172);
                F22Dto adiffus = null;
                List<F22Dto> ladiffus = new List<F22Dto>();
                adiffus = new F22Dto();
                adiffus.Codigo = 876;
                adifus = adifusss.Sum(p => p.Monto.GetValueOrDefault());
                adiffus.Monto = adifus;
                if (Math.Abs(adiffus.Monto) > 0)
                {
                    adiffus.Monto = Math.Abs(adiffus.Monto);
                    ladiffus.Add(adiffus);
                    MaTraspasoF22Dal.CargaF22(ladiffus);
                }

                long adifustrs = 0;
                List<DeterRentaLiquidaAnexoDto> adifustrs34 = TraspasoF22Dal.ObtieneValoresArbol(373);
                F22Dto adifusttrs = null;
                List<F22Dto> ladifusttrs = new List<F22Dto>();
                adifusttrs = new F22Dto();
                adifusttrs.Codigo = 1002;
                adifustrs = adifustrs34.Sum(p => p.Monto.GetValueOrDefault());
                // Here code 1002 subtracts the node 373 total from the node 184 amount.
                adifusttrs.Monto = impnoafresuc - adifustrs;
                if (Math.Abs(adifusttrs.Monto) > 0)
                {
                    adifusttrs.Monto = Math.Abs(adifusttrs.Monto);
                    ladifusttrs.Add(adifusttrs);
                    MaTraspasoF22Dal.CargaF22(ladifusttrs);
                }
                // Nodes 390 and 392 are the same ones read in regime B, with the same one-row
                // requirement; only the node for code 1124 differs.
                long remr32usado = TraspasoF22Dal.ObtieneValoresArbol(390).SingleOrDefault().Monto.GetValueOrDefault();
                if (Math.Abs(remr32usado) > 0)
                {
                    F22Dto remr32 = new F22Dto();
                    remr32.Codigo = 1122;
                    remr32.Monto = Math.Abs(remr32usado);
                    List<F22Dto> lremr32 = new List<F22Dto>();
                    lremr32.Add(remr32);
                    MaTraspasoF22Dal.CargaF22(lremr32);
                }

                long remr32afuturo = TraspasoF22Dal.ObtieneValoresArbol(392).SingleOrDefault().Monto.GetValueOrDefault();
                if (Math.Abs(remr32afuturo) > 0)
                {
                    F22Dto rem = new F22Dto();
                    rem.Codigo = 1120;
                    rem.Monto = Math.Abs(remr32afuturo);
                    List<F22Dto> lremr32a = new List<F22Dto>();
                    lremr32a.Add(rem);
                    MaTraspasoF22Dal.CargaF22(lremr32a);
                }

                long remr32basesf = TraspasoF22Dal.ObtieneValoresArbol(399).SingleOrDefault().Monto.GetValueOrDefault();
                if (Math.Abs(remr32basesf) > 0)
                {
                    F22Dto fex = new F22Dto();
                    fex.Codigo = 1124;
                    fex.Monto = Math.Abs(remr32basesf);
                    List<F22Dto> lfex = new List<F22Dto>();
                    lfex.Add(fex);
                    MaTraspasoF22Dal.CargaF22(lfex);
                }
            }
            #endregion IMPUESTOS ÚLTIMO REGIMEN GENERAL RECUADRO TIPO "A"

            // From here on, codes are loaded for either regime and regardless of DonacionesPlus.
            // Code 8001 keeps its sign because no Math.Abs is applied: a result of −5000 is loaded
            // as −5000. Otros carries a fixed label.
            long renlimi = TraspasoF22Dal.ObtenerRentaImponible();
            if (renlimi != 0)
            {
                List<F22Dto> lrentab = new List<F22Dto>();
                F22Dto imonl = new F22Dto();
                imonl.Codigo = 8001;
                imonl.Monto = renlimi;
                imonl.Otros = "Renta Liquida Imponible";
                lrentab.Add(imonl);
                MaTraspasoF22Dal.CargaF22(lrentab);
            }

            // Code 8002 likewise keeps the sign of ObtenerRliFuenteChilena, and zero is skipped.
            long rliimpchl = TraspasoF22Dal.ObtenerRliFuenteChilena();
            if (rliimpchl != 0)
            {
                List<F22Dto> lrentab2 = new List<F22Dto>();
                F22Dto imonl2 = new F22Dto();
                imonl2.Codigo = 8002;
                imonl2.Monto = rliimpchl;
                imonl2.Otros = "RLI Fuente Chilena";
                lrentab2.Add(imonl2);
                MaTraspasoF22Dal.CargaF22(lrentab2);
            }

            // Codes 8003 and 8004 go back to absolute values, so a negative
            // ObtenerRliFuenteExtranjera or ObtenerRliZonaFranca result is loaded as positive.
            long rliimpext = TraspasoF22Dal.ObtenerRliFuenteExtranjera();
            if (Math.Abs(rliimpext) > 0)
            {
                List<F22Dto> lrentab3 = new List<F22Dto>();
                F22Dto imonl3 = new F22Dto();
                imonl3.Codigo = 8003;
                imonl3.Monto = Math.Abs(rliimpext);
                imonl3.Otros = "RLI Fuente Extranjera";
                lrentab3.Add(imonl3);
                MaTraspasoF22Dal.CargaF22(lrentab3);
            }
            long rliimpzoff = TraspasoF22Dal.ObtenerRliZonaFranca();
            if (Math.Abs(rliimpzoff) > 0)
            {
                // This lrentab3 is a new list declared in its own block, separate from the one
                // that held code 8003.
                List<F22Dto> lrentab3 = new List<F22Dto>();
                F22Dto imonl4 = new F22Dto();
                imonl4.Codigo = 8004;
                imonl4.Monto = Math.Abs(rliimpzoff);
                imonl4.Otros = "RLI Sucursal(es) Zona Franca(Renta Liquida Imponible)";
                lrentab3.Add(imonl4);
                MaTraspasoF22Dal.CargaF22(lrentab3);
            }

            #region MGA

            // Codes 8005 through 8031 follow one pattern: a no-argument TraspasoF22Dal getter, a
            // skip when it returns zero, the absolute value otherwise, an Otros label and a
            // separate one-element CargaF22 call. Each of these codes is therefore loaded at most
            // once here.
            long remcred = TraspasoF22Dal.ObtenerCtlRemanenteCredito();
            if (Math.Abs(remcred) > 0)
            {
                List<F22Dto> lrentab4 = new List<F22Dto>();
                F22Dto imonl5 = new F22Dto();
                imonl5.Codigo = 8005;
                imonl5.Monto = Math.Abs(remcred);
                imonl5.Otros = "R Remanente de crédito por bienes del A.F. (AT 1999-2002)";
                lrentab4.Add(imonl5);
                MaTraspasoF22Dal.CargaF22(lrentab4);
            }
            long donuni = TraspasoF22Dal.ObtenerCtlDonacionesUniversidades();
            if (Math.Abs(donuni) > 0)
            {
                List<F22Dto> lrentab5 = new List<F22Dto>();
                F22Dto imonl6 = new F22Dto();
                imonl6.Codigo = 8006;
                imonl6.Monto = Math.Abs(donuni);
                imonl6.Otros = "R Donaciones Universidades e Inst. Profesionales";
                lrentab5.Add(imonl6);
                MaTraspasoF22Dal.CargaF22(lrentab5);
            }
            long credinvar = TraspasoF22Dal.ObtenerCtlCreditoInversionesArica();
            if (Math.Abs(credinvar) > 0)
            {
                List<F22Dto> lrentab6 = new List<F22Dto>();
                F22Dto imonl7 = new F22Dto();
                imonl7.Codigo = 8007;
                imonl7.Monto = Math.Abs(credinvar);
                imonl7.Otros = "R Crédito por inversiones Ley Arica";
                lrentab6.Add(imonl7);
                MaTraspasoF22Dal.CargaF22(lrentab6);
            }
            long credinvaust = TraspasoF22Dal.ObtenerCtlCreditoInversionesAustral();
            if (Math.Abs(credinvaust) > 0)
            {
                List<F22Dto> lrentab7 = new List<F22Dto>();
                F22Dto imonl8 = new F22Dto();
                imonl8.Codigo = 8008;
                imonl8.Monto = Math.Abs(credinvaust);
                imonl8.Otros = "R Crédito por inversiones Ley Austral";
                lrentab7.Add(imonl8);
                MaTraspasoF22Dal.CargaF22(lrentab7);
            }
            long crediipleta = TraspasoF22Dal.ObtenerCtlCreditoIpe41LetraA();
            if (Math.Abs(crediipleta) > 0)
            {
                List<F22Dto> lrentab9 = new List<F22Dto>();
                F22Dto imonl9 = new F22Dto();
                imonl9.Codigo = 8009;
                imonl9.Monto = Math.Abs(crediipleta);
                imonl9.Otros = "R Crédito por IPE, según Arts. 41 A letra A y 41 C";
                lrentab9.Add(imonl9);
                MaTraspasoF22Dal.CargaF22(lrentab9);
            }
            long crediipletb = TraspasoF22Dal.ObtenerCtlCreditoIpe41LetraB();
            if (Math.Abs(crediipletb) > 0)
            {
                List<F22Dto> lrentab10 = new List<F22Dto>();
                F22Dto imonl10 = new F22Dto();
                imonl10.Codigo = 8010;
                imonl10.Monto = Math.Abs(crediipletb);
                imonl10.Otros = "R Crédito por IPE, según Arts. 41 A letra B y C y 41 C";
                lrentab10.Add(imonl10);
                MaTraspasoF22Dal.CargaF22(lrentab10);
            }
            long credinvpriv = TraspasoF22Dal.ObtenerCtlCreditoInversion();
            if (Math.Abs(credinvpriv) > 0)
            {
                List<F22Dto> lrentab11 = new List<F22Dto>();
                F22Dto imonl11 = new F22Dto();
                imonl11.Codigo = 8011;
                imonl11.Monto = Math.Abs(credinvpriv);
                imonl11.Otros = "R Crédito por inversión privada en actividades de I + D";
                lrentab11.Add(imonl11);
                MaTraspasoF22Dal.CargaF22(lrentab11);
            }
            // Codes 8012 to 8020 come from their own getters and have no counterpart among the
            // MontoGen codes further down. Each one still skips a zero result.
            long donfnr = TraspasoF22Dal.ObtenerCtlDonacionesFNR();
            if (Math.Abs(donfnr) > 0)
            {
                List<F22Dto> lrentab12 = new List<F22Dto>();
                F22Dto imonl12 = new F22Dto();
                imonl12.Codigo = 8012;
                imonl12.Monto = Math.Abs(donfnr);
                imonl12.Otros = "MGA Donaciones al FNR según Art. 4°, Ley N°20.444";
                lrentab12.Add(imonl12);
                MaTraspasoF22Dal.CargaF22(lrentab12);
            }
            long donfindecult = TraspasoF22Dal.ObtenerCtlDonacionesFinesCulturales();
            if (Math.Abs(donfindecult) > 0)
            {
                List<F22Dto> lrentab13 = new List<F22Dto>();
                F22Dto imonl13 = new F22Dto();
                imonl13.Codigo = 8013;
                imonl13.Monto = Math.Abs(donfindecult);
                imonl13.Otros = "MGA Donaciones para fines culturales";
                lrentab13.Add(imonl13);
                MaTraspasoF22Dal.CargaF22(lrentab13);
            }
            long ctobienesraices = TraspasoF22Dal.ObtenerCtlContribucionesBienesRaices();
            if (Math.Abs(ctobienesraices) > 0)
            {
                List<F22Dto> lrentab14 = new List<F22Dto>();
                F22Dto imonl14 = new F22Dto();
                imonl14.Codigo = 8014;
                imonl14.Monto = Math.Abs(ctobienesraices);
                imonl14.Otros = "MGA Contribuciones de bienes raíces";
                lrentab14.Add(imonl14);
                MaTraspasoF22Dal.CargaF22(lrentab14);
            }
            long donfineduc = TraspasoF22Dal.ObtenerCtlDonacionesFinesEduc();
            if (Math.Abs(donfineduc) > 0)
            {
                List<F22Dto> lrentab15 = new List<F22Dto>();
                F22Dto imonl15 = new F22Dto();
                imonl15.Codigo = 8015;
                imonl15.Monto = Math.Abs(donfineduc);
                imonl15.Otros = "MGA Donaciones para fines educacionales";
                lrentab15.Add(imonl15);
                MaTraspasoF22Dal.CargaF22(lrentab15);
            }
            long donfindepor = TraspasoF22Dal.ObtenerCtlDonacionesFinesDepor();
            if (Math.Abs(donfindepor) > 0)
            {
                List<F22Dto> lrentab16 = new List<F22Dto>();
                F22Dto imonl16 = new F22Dto();
                imonl16.Codigo = 8016;
                imonl16.Monto = Math.Abs(donfindepor);
                imonl16.Otros = "MGA Donaciones para fines deportivos";
                lrentab16.Add(imonl16);
                MaTraspasoF22Dal.CargaF22(lrentab16);
            }
            long donfinsoc = TraspasoF22Dal.ObtenerCtlDonacionesFinesSociales();
            if (Math.Abs(donfinsoc) > 0)
            {
                List<F22Dto> lrentab17 = new List<F22Dto>();
                F22Dto imonl17 = new F22Dto();
                imonl17.Codigo = 8017;
                imonl17.Monto = Math.Abs(donfinsoc);
                imonl17.Otros = "MGA Donaciones para fines sociales";
                lrentab17.Add(imonl17);
                MaTraspasoF22Dal.CargaF22(lrentab17);
            }
            long actfisico = TraspasoF22Dal.ObtenerCtlBienesfisicosActivo();
            if (Math.Abs(actfisico) > 0)
            {
                List<F22Dto> lrentab18 = new List<F22Dto>();
                F22Dto imonl18 = new F22Dto();
                imonl18.Codigo = 8018;
                imonl18.Monto = Math.Abs(actfisico);
                imonl18.Otros = "MGA Bienes físicos del activo inmovilizado del ejercicio";
                lrentab18.Add(imonl18);
                MaTraspasoF22Dal.CargaF22(lrentab18);
            }
            long zoffrentas = TraspasoF22Dal.ObtenerCtlCredRentasZonasFrancas();
            if (Math.Abs(zoffrentas) > 0)
            {
                List<F22Dto> lrentab19 = new List<F22Dto>();
                F22Dto imonl19 = new F22Dto();
                imonl19.Codigo = 8019;
                imonl19.Monto = Math.Abs(zoffrentas);
                imonl19.Otros = "MGA Crédito por rentas de zonas francas";
                lrentab19.Add(imonl19);
                MaTraspasoF22Dal.CargaF22(lrentab19);
            }
            long orebajesp = TraspasoF22Dal.ObtenerCtlOtrasRebajasEsp();
            if (Math.Abs(orebajesp) > 0)
            {
                List<F22Dto> lrentab20 = new List<F22Dto>();
                F22Dto imonl20 = new F22Dto();
                imonl20.Codigo = 8020;
                imonl20.Monto = Math.Abs(orebajesp);
                imonl20.Otros = "MGA Otras rebajas especiales";
                lrentab20.Add(imonl20);
                MaTraspasoF22Dal.CargaF22(lrentab20);
            }
            // Codes 8021 to 8027 come from the MontoGen getters and repeat the topics of 8005 to
            // 8011. Their labels differ only by the MGA prefix where the earlier ones use R, so
            // the Codigo is what separates the two series.
            long remcreditosgen = TraspasoF22Dal.ObtenerCtlRemanenteCredMontoGen();
            if (Math.Abs(remcreditosgen) > 0)
            {
                // lCTL and ctlDTO are declared anew inside each of the blocks that follow, so
                // every call receives a list holding only its own row.
                List<F22Dto> lCTL = new List<F22Dto>();
                F22Dto ctlDTO = new F22Dto();
                ctlDTO.Codigo = 8021;
                ctlDTO.Monto = Math.Abs(remcreditosgen);
                ctlDTO.Otros = "MGA Remanente de crédito por bienes del A.F. (AT 1999-2002)";
                lCTL.Add(ctlDTO);
                MaTraspasoF22Dal.CargaF22(lCTL);
            }
            
            long donacionesUni = TraspasoF22Dal.ObtenerCtlDonacionesUnivMontoGen();
            if (Math.Abs(donacionesUni) > 0)
            {
                List<F22Dto> lCTL = new List<F22Dto>();
                F22Dto ctlDTO = new F22Dto();
                ctlDTO.Codigo = 8022;
                ctlDTO.Monto = Math.Abs(donacionesUni);
                ctlDTO.Otros = "MGA Donaciones Universidades e Inst. Profesionales";
                lCTL.Add(ctlDTO);
                MaTraspasoF22Dal.CargaF22(lCTL);
            }

            long creditoInvArica = TraspasoF22Dal.ObtenerCtlCredInvAricaMontoGen();
            if (Math.Abs(creditoInvArica) > 0)
            {
                List<F22Dto> lCTL = new List<F22Dto>();
                F22Dto ctlDTO = new F22Dto();
                ctlDTO.Codigo = 8023;
                ctlDTO.Monto = Math.Abs(creditoInvArica);
                ctlDTO.Otros = "MGA Crédito por inversiones Ley Arica";
                lCTL.Add(ctlDTO);
                MaTraspasoF22Dal.CargaF22(lCTL);
            }

            long creditoInvAustral = TraspasoF22Dal.ObtenerCtlCredInvAustralMontoGen();
            if (Math.Abs(creditoInvAustral) > 0)
            {
                List<F22Dto> lCTL = new List<F22Dto>();
                F22Dto ctlDTO = new F22Dto();
                ctlDTO.Codigo = 8024;
                ctlDTO.Monto = Math.Abs(creditoInvAustral);
                ctlDTO.Otros = "MGA Crédito por inversiones Ley Austral";
                lCTL.Add(ctlDTO);
                MaTraspasoF22Dal.CargaF22(lCTL);
            }

            long creditoIpe41ALetraA = TraspasoF22Dal.ObtenerCtlCredIpeLetraAMontoGen();
            if (Math.Abs(creditoIpe41ALetraA) > 0)
            {
                List<F22Dto> lCTL = new List<F22Dto>();
                F22Dto ctlDTO = new F22Dto();
                ctlDTO.Codigo = 8025;
                ctlDTO.Monto = Math.Abs(creditoIpe41ALetraA);
                ctlDTO.Otros = "MGA Crédito por IPE, según Arts. 41 A letra A y 41 C";
                lCTL.Add(ctlDTO);
                MaTraspasoF22Dal.CargaF22(lCTL);
            }

            long creditoIpe41ALetraB = TraspasoF22Dal.ObtenerCtlCredIpeLetraBMontoGen();
            if (Math.Abs(creditoIpe41ALetraB) > 0)
            {
                List<F22Dto> lCTL = new List<F22Dto>();
                F22Dto ctlDTO = new F22Dto();
                ctlDTO.Codigo = 8026;
                ctlDTO.Monto = Math.Abs(creditoIpe41ALetraB);
                ctlDTO.Otros = "MGA Crédito por IPE, según Arts. 41 A letra B y C y 41 C";
                lCTL.Add(ctlDTO);
                MaTraspasoF22Dal.CargaF22(lCTL);
            }

            long creditoInvPrivada = TraspasoF22Dal.ObtenerCtlCredInvPrivMontoGen();
            if (Math.Abs(creditoInvPrivada) > 0)
            {
                List<F22Dto> lCTL = new List<F22Dto>();
                F22Dto ctlDTO = new F22Dto();
                ctlDTO.Codigo = 8027;
                ctlDTO.Monto = Math.Abs(creditoInvPrivada);
                ctlDTO.Otros = "MGA Crédito por inversión privada en actividades de I + D";
                lCTL.Add(ctlDTO);
                MaTraspasoF22Dal.CargaF22(lCTL);
            }

            // Codes 8028 to 8031 read regime-specific credit getters that have no R-prefixed
            // counterpart above.
            long creditoRecibEmpRegA = TraspasoF22Dal.ObtenerCtlCredRecibEmpRegA();
            if (Math.Abs(creditoRecibEmpRegA) > 0)
            {
                List<F22Dto> lCTL = new List<F22Dto>();
                F22Dto ctlDTO = new F22Dto();
                ctlDTO.Codigo = 8028;
                ctlDTO.Monto = Math.Abs(creditoRecibEmpRegA);
                ctlDTO.Otros = "MGA Créditos recibidos por otras empresas régimen A";
                lCTL.Add(ctlDTO);
                MaTraspasoF22Dal.CargaF22(lCTL);
            }

            long creditoSinResRegB = TraspasoF22Dal.ObtenerCtlCredSinRestRegB();
            if (Math.Abs(creditoSinResRegB) > 0)
            {
                List<F22Dto> lCTL = new List<F22Dto>();
                F22Dto ctlDTO = new F22Dto();
                ctlDTO.Codigo = 8029;
                ctlDTO.Monto = Math.Abs(creditoSinResRegB);
                ctlDTO.Otros = "MGA Créditos sin restitución recibidos por otras empresas régimen B";
                lCTL.Add(ctlDTO);
                MaTraspasoF22Dal.CargaF22(lCTL);
            }

            long creditoConResRegB = TraspasoF22Dal.ObtenerCtlCredConRestRegB();
            if (Math.Abs(creditoConResRegB) > 0)
            {
                List<F22Dto> lCTL = new List<F22Dto>();
                F22Dto ctlDTO = new F22Dto();
                ctlDTO.Codigo = 8030;
                ctlDTO.Monto = Math.Abs(creditoConResRegB);
                ctlDTO.Otros = "MGA Créditos con restitución recibidos por otras empresas régimen B";
                lCTL.Add(ctlDTO);
                MaTraspasoF22Dal.CargaF22(lCTL);
            }

            long creditoIDPC = TraspasoF22Dal.ObtenerCtlCreditoIDPC();
            if (Math.Abs(creditoIDPC) > 0)
            {
                List<F22Dto> lCTL = new List<F22Dto>();
                F22Dto ctlDTO = new F22Dto();
                ctlDTO.Codigo = 8031;
                ctlDTO.Monto = Math.Abs(creditoIDPC);
                ctlDTO.Otros = "MGA Créditos por IDPC Voluntario recibidos por otras empresas régimen A o B";
                lCTL.Add(ctlDTO);
                MaTraspasoF22Dal.CargaF22(lCTL);
            }
            #endregion MGA

            #region RLI NEGATIVA AÑO
            // lRliPerdidaRenfe gathers up to three rows, codes 1118, 1119 and 974 in that order.
            // It is loaded in one CargaF22 call at the end, even when it stays empty.
            List<F22Dto> lRliPerdidaRenfe = new List<F22Dto>();
            List<EstructuraDto> estructura = new List<EstructuraDto>();
            // The contributor structure for the regime's structure type supplies both the signed
            // total used for code 1118 and the carried-loss node used for code 1119.
            estructura = EstructuraBll.ObtenerEstructuraContribuyenteByTipoEstructura(Constantes.GetTipoEstructura(TipoRegimen));
            // rliNegativaProvisionalMesAnterior starts at 0 and stays there unless the PpuaResul
            // node exists and the filtered percepciones carry positive sums. Its value is
            // subtracted from code 1118.
            long rliNegativaProvisionalMesAnterior = 0;

            List<EstructuraDto> lstEstructuraAnexoSii = EstructuraBll.ObtenerEstructuraAnexoSii(Constantes.GetTipoEstructura(TipoRegimen));
            // The node whose Id is among Constantes.GetNodosPorNombre("PpuaResul") may match at
            // most once. More than one match throws, and no match skips the deduction.
            EstructuraDto remideRliIpc = lstEstructuraAnexoSii.Where(p => p.Id.In(Constantes.GetNodosPorNombre("PpuaResul"))).SingleOrDefault();
            if (remideRliIpc != null)
            {
                // Percepciones are read with a null first argument and VarGlobal.IdContribuyente,
                // not the IdContrib parameter. They are then narrowed to TipoRegimenEmpresa 1 or
                // 2.
                List<PercepcionDto> lstPercepcionRegParcialSemi = PercepcionesBll.ObtenerPercepcion(null, VarGlobal.IdContribuyente);
                lstPercepcionRegParcialSemi = lstPercepcionRegParcialSemi.Where(p => p.TipoRegimenEmpresa == 1 ||
                                                                                     p.TipoRegimenEmpresa == 2).ToList();

                if (lstPercepcionRegParcialSemi.Any())
                {
                    // Four fields per row are added, with null counting as 0. Rows of 100, 0, 50,
                    // 0 and 20, 30, 0, 0 give 200.
                    long sumPpuaAfectacionCredIpc = lstPercepcionRegParcialSemi.Sum(per => per.AfecCredAnioPpua.GetValueOrDefault() +
                                                                                           per.AfecCredAnioAntPpua.GetValueOrDefault() +
                                                                                           per.AfecIdpcVolPpua.GetValueOrDefault() +
                                                                                           per.AfecSinCredPpua.GetValueOrDefault());

                    // Eight Sac fields per row are added the same way into a second, separate
                    // total.
                    long sumSacTributarioIpc = lstPercepcionRegParcialSemi.Sum(per => per.SacNsrSinDevPpua.GetValueOrDefault() +
                                                                                      per.SacNsrConDevPpua.GetValueOrDefault() +
                                                                                      per.SacSrSinDevPpua.GetValueOrDefault() +
                                                                                      per.SacSrConDevPpua.GetValueOrDefault() +
                                                                                      per.SacCredIpePpua.GetValueOrDefault() +
                                                                                      per.SacAnioAntConDevPpua.GetValueOrDefault() +
                                                                                      per.SacAnioAntSinDevPpua.GetValueOrDefault() +
                                                                                      per.SacAnioAntCredIpePpua.GetValueOrDefault());

                    // Each total is added only when it is positive: totals of 400 and −50 leave
                    // the deduction at 400, not 350.
                    if (sumPpuaAfectacionCredIpc > 0)
                        rliNegativaProvisionalMesAnterior = rliNegativaProvisionalMesAnterior + sumPpuaAfectacionCredIpc;

                    if (sumSacTributarioIpc > 0)
                        rliNegativaProvisionalMesAnterior = rliNegativaProvisionalMesAnterior + sumSacTributarioIpc;
                }
            }

            // Rows flagged SignoPositivo add their MontoTotalAcum and the other rows subtract it,
            // with null as 0. Totals of 1000 positive and 1500 negative give −500.
            long rliImponibleAto = estructura.Where(p => p.SignoPositivo).Sum(p => p.MontoTotalAcum.GetValueOrDefault()) -
                estructura.Where(p => !p.SignoPositivo).Sum(p => p.MontoTotalAcum.GetValueOrDefault());

            // Only a negative result produces code 1118; a zero or positive result adds nothing to
            // the list.
            if (rliImponibleAto < 0)
            {
                F22Dto rliNegativaAno = new F22Dto();
                rliNegativaAno.Codigo = 1118;
                // Code 1118 is the size of the loss minus the provisional deduction: −500 with a
                // deduction of 120 gives 380. No Math.Abs is applied, so a deduction of 600 gives
                // −100, and the row is added even when the result is 0.
                rliNegativaAno.Monto = Math.Abs(rliImponibleAto) - rliNegativaProvisionalMesAnterior;
                rliNegativaAno.Otros = "Renta Líquida Imponible Negativa del Ejercicio";
                lRliPerdidaRenfe.Add(rliNegativaAno);
            }
            #endregion RLI NEGATIVA AÑO

            #region PERDIDA ACUMULADA

            long perdidaAcumuladaTributariaAajsutada = 0;
            // Nodes named PerdidaTribArrastre are picked from the same structure. Any guards the
            // empty case, and SingleOrDefault throws if more than one row matches.
            var perdidaAcumuladaTributariaAajsutadaList = estructura.Where(p => p.Id.In(Constantes.GetNodosPorNombre("PerdidaTribArrastre")));
            if (perdidaAcumuladaTributariaAajsutadaList.Any())
                perdidaAcumuladaTributariaAajsutada = perdidaAcumuladaTributariaAajsutadaList.SingleOrDefault().MontoTotalAcum.GetValueOrDefault();

            // The absolute value of MontoTotalAcum becomes code 1119, so −800 and 800 both load
            // 800.
            if (Math.Abs(perdidaAcumuladaTributariaAajsutada) > 0)
            {
                F22Dto perdidaAcumuladaTributaria = new F22Dto();
                perdidaAcumuladaTributaria.Codigo = 1119;
                perdidaAcumuladaTributaria.Monto = Math.Abs(perdidaAcumuladaTributariaAajsutada);
                perdidaAcumuladaTributaria.Otros = "Pérdida Tributaria de Ejercicios Anteriores Actualizada";
                lRliPerdidaRenfe.Add(perdidaAcumuladaTributaria);
            }
            #endregion PERDIDA ACUMULADA

            #region RENTA NETA FUENTE EXTRANJERA

            // RenfeBll.CalculoRenfe supplies RenfeTotal_SecTotal, which is added as code 974 in
            // absolute value when nonzero. The result object is read directly.
            FExCalculoRenfeDto rnfe = RenfeBll.CalculoRenfe();
            if (Math.Abs(rnfe.RenfeTotal_SecTotal) > 0)
            {
                F22Dto rentaNetaFueEx = new F22Dto();
                rentaNetaFueEx.Codigo = 974;
                rentaNetaFueEx.Monto = Math.Abs(rnfe.RenfeTotal_SecTotal);
                rentaNetaFueEx.Otros = "Renta Neta de Fuente Extranjera (árticulo 41 A letra E Nº 6)";
                lRliPerdidaRenfe.Add(rentaNetaFueEx);
            }

            // All gathered rows, or none, go in this single call, each carrying its Otros label.
            MaTraspasoF22Dal.CargaF22(lRliPerdidaRenfe);
            #endregion RENTA NETA FUENTE EXTRANJERA

        }
    }
}
