/*
 * Copies a taxpayer's previous-year data into the current year's tables as starting balances:
 * persons, partner composition, tax-credit remainders, carried-forward tax losses, owed add-backs,
 * the benefit-reversal balance and the voluntary IDPC control. Each loader reads the old data
 * through CargaInicialBaseDal, reshapes or updates the amounts, and writes through the
 * current-year Bll or Dal classes. The loaders share state only through the database and
 * VarGlobal, which supplies the taxpayer id and the current and previous regime. Persons must be
 * loaded before the partner composition, because partners are matched to current-year persons by
 * Rut.
 */
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class CargaInicialBaseBll
    {
        #region Sección Personas
        /// <summary>
        /// Método que recibe las personas del año anterior y las guarda en el año actual. Este método debe 
        /// ser ejecutado primero antes de cualquier otro para la carga de datos en Carga Inicial Base.
        /// </summary>
        public static void CargarPersonas()
        {            
            List<PersonaDto> listaPersonaAnioAnterior = CargaInicialBaseDal.ObtienePersona();
            for (int i = 0; i < listaPersonaAnioAnterior.Count; i++)
            {
                // Each previous-year person is saved again with Id cleared to 0, so the saved copy
                // does not carry the previous-year identifier.
                PersonaDto numPer = listaPersonaAnioAnterior[i];
                numPer.Id = 0;
                PersonaBll.GuardarPersona(numPer);
            }
        }
        #endregion

        #region Sección Composición Societaria Base
        public static void CargarComposicionSocietariaBase()
        {
            // Reads the current-year persons already loaded by CargarPersonas; the partner loop
            // below matches against this list.
            List<PersonaDto> listaPerActual = PersonaDal.ObtenerPersona(new FiltroDto());
            //se obtiene la vigente del año anterior.
            CompSocietDto varControl = CargaInicialBaseDal.ObtieneCompVigente();
            // If the previous year has no current composition, nothing is created.
            if (varControl == null) return;
            //Todos los registros de socio accionista de la vig. anterior
            List<CompSocietDto> listSociosActualesPerBase = CargaInicialBaseDal.ObtieneSocioAccionistaByComp(varControl.Id);
            //Creación de cabecera
            CompSocietDto compSocietCabecera = new CompSocietDto();
            compSocietCabecera.IdContrib = VarGlobal.IdContribuyente;
            // The new header always gets a fixed first-of-January date and keeps the allocation
            // rule of the previous composition.
            compSocietCabecera.Fecha = new DateTime(2022, 1, 1);
            compSocietCabecera.ReglaAsignacion = varControl.ReglaAsignacion; 
            //Se recorre cada socio para cambiar el Id de persona 
            foreach (var item in listSociosActualesPerBase)
            {
                // The partner's previous-year person is looked up by its old id, and its Rut and
                // RutDv are used as a stable key across years.
                PersonaDto perBase = CargaInicialBaseDal.ObtienePersona(item.IdPersona).SingleOrDefault();
                // IdSocAcc is cleared so each partner row is saved as a new row under the new
                // header.
                item.IdSocAcc = 0;
                // The current-year person is matched on the same Rut, with RutDv compared
                // case-insensitively. Each previous-year partner needs exactly one matching
                // current-year person, so CargarPersonas must have run first.
                item.IdPersona = listaPerActual.Where(p => p.Rut == perBase.Rut && p.RutDv.ToUpper().Equals(perBase.RutDv.ToUpper()))
                                                    .SingleOrDefault().Id;
            }
            // The header and the remapped partners are saved together, with an empty list as the
            // third argument.
            compSocietCabecera = CompSocietBll.GuardarCompSociet(compSocietCabecera, listSociosActualesPerBase, new List<int>());

        }
        #endregion

        #region Sección Remanente Idpc - Crédito por Impuestos
        /// <summary>
        /// Método que inicializa los valores de la sección Remanentes Idpc - Créditos por Impuestos
        /// que ha realizado el cliente para el año comercial anterior y que serán obtenidos por defecto en el año siguiente que se desee reutilizar estos valores.
        /// </summary>
        public static void CargarCredRemanenteIdpc()
        {
            // Remainders for node 20 are not saved under their own node. Their sum is folded into
            // node 19, and every other node is saved with its own next-year remainder.
            List<CtlRemanenteImpCredDto> listCtlRemImpCredAnioAnt = CargaInicialBaseDal.ObtieneCredRemanenteIdpc();

            //si es empresa de transparencia se devuelve el saldo al 19
            decimal SaldoInicial = listCtlRemImpCredAnioAnt.Where(p => p.IdNodIdpcRemAnt == 20).Sum(p => p.RemanenteAnnioSig ?? 0);
            long SaldoInicial19 = 0;

            // Example: node 20 rows summing to 500 and a node 19 remainder of 1000 save 1500 under
            // node 19; a node 5 remainder of 300 saves 300 under node 5.
            IEnumerable<CtlRemanenteImpCredDto> listCtlRemImpCredAñoAnt = listCtlRemImpCredAnioAnt.Where(p => p.IdNodIdpcRemAnt != 20);
            foreach (CtlRemanenteImpCredDto item in listCtlRemImpCredAñoAnt)
            {
                // The variable is overwritten for each item, so the node 20 sum is added only on
                // the node 19 item.
                SaldoInicial19 = item.RemanenteAnnioSig.Value;

                if (item.IdNodIdpcRemAnt.Value == 19)
                {                    
                    // Convert.ToInt64 on a decimal rounds to the nearest integer, with ties going
                    // to the even value.
                    SaldoInicial19 = SaldoInicial19 + Convert.ToInt64(SaldoInicial);
                }
                CreditoImpuestoBll.GuardarMontoArbol(item.IdNodIdpcRemAnt.Value, SaldoInicial19);
            }
        }
        #endregion

        #region Sección Perdidas Tributarias Arrastre
        /// <summary>
        /// Método que completa la sección Pérdidas Tributarias de Arrastre de venir del año anterior.
        /// </summary>
        public static void CargarPerdidaTribArrastre()
        {
            long montoNominal = 0;
            long montoActualizado = 0;
            // For these previous-year regimes the loss is rebuilt from the previous-year structure
            // nodes. Other regimes read the grouped taxable-income node directly.
            if (VarGlobal.TipoRegimenContribuyenteAnioAnterior.In("14 A", "14 G", "14 D3"))
            {
                List<EstructuraDto> listaEstructuras = CargaInicialBaseDal.ObtieneEstructuraPerdidaArrastre();
                //se excluyen unos registros que siempre deben estar items desvinculados
                listaEstructuras = listaEstructuras.Where(p => !p.Parent.In(Constantes.GetNodo("RentasZonasExtremasRegPref"))
                                                          && !p.Id.In(Constantes.GetNodo("RentasExentasCatGlobal"), Constantes.GetNodo("PpuaResul"), Constantes.GetNodo("PpuaDeduc"))).ToList();
                // Signed net of the remaining nodes. Example: positive 800 and negative 1200 give
                // -400, which Math.Min keeps as -400. A net of +500 becomes 0.
                decimal montoPositivo = listaEstructuras.Where(p => p.SignoPositivo).Sum(p => p.MontoTotalAcum ?? 0);
                decimal montoNegativo = listaEstructuras.Where(p => !p.SignoPositivo).Sum(p => p.MontoTotalAcum ?? 0);
                decimal salidaRLI = montoPositivo - montoNegativo;
                // In this branch a zero result does not return early, so a record with zero
                // amounts is still saved.
                montoNominal = Convert.ToInt64(Math.Min(salidaRLI, 0));
            }
            else //Para el resto de los regímenes se obtiene el resultado del acumulado de la sección renta líquida imponible
            {
                // Only a negative grouped amount counts as a loss. Zero or positive ends the
                // method without saving anything.
                montoNominal = GetValorNodoRLIAgrupadoAnioAnterior("14 D8", "BaseImponible");
                if (montoNominal >= 0) return;
            }
            // The loss is stored as a positive amount. Example: -400 becomes 400.
            montoNominal = Math.Abs(Math.Min(montoNominal, 0));
            montoActualizado = montoNominal;                
            // The IPC update depends on the current-year regime, not the previous one. For other
            // regimes the updated amount equals the nominal amount.
            if (VarGlobal.TipoRegimenContribuyente.In("14 A", "14 G"))
            {
                // Expects exactly one IPC factor row for the given year and 0 arguments.
                decimal factor = FactorBll.ObtenerFactor((int)Constantes.TipoFactor.FactorIPC, 2022, 0).SingleOrDefault().Valor;
                // Example: a nominal 400 with factor 1.0375 gives 415; a product ending in .5
                // rounds up in magnitude.
                montoActualizado = (long)Math.Round((Convert.ToDecimal(montoNominal) * factor), 0, MidpointRounding.AwayFromZero);
            }
            PerdidaTribArrDal.GuardarPerdidaTribArr(new PerdidaArrastreDto { MontoNominal = montoNominal, MontoActualizado = montoActualizado});
        }
        /// <summary>
        /// Método que obtiene el valor del nodo de rentalLíquidaImponibleAcum del año anterior dependiendo del tipo de regimen tributario.
        /// </summary>
        /// <param name="tipoRegimen">Tipo regimen.</param>
        /// <param name="nombreNodo">Nombre del nodo.</param>
        public static long GetValorNodoRLIAgrupadoAnioAnterior(string tipoRegimen, string nombreNodo)
        {
            // A node id of 0 means no node is defined for this regime and name, so the result is 0
            // and no query runs.
            int idNodo = Constantes.GetNodo(tipoRegimen, nombreNodo);
            if (idNodo == 0) return 0;
            // The query runs against the previous-year database. GetRow(0) takes the first row,
            // and a null row means the node has no stored amount, giving 0.
            SqlRow dr = SqlZ.ExcQryAnioAnt("SELECT MontoAgrupado FROM ShrT_EstructuraContrib WHERE Est_Id = " + idNodo, true).GetRow(0);
            if (dr == null) return 0;
            return dr.GetLng("MontoAgrupado");
        }
        #endregion

        #region Sección Agregados Adeudados
        /// <summary>
        /// Método que completa la sección Agregados Adeudados de venir del año anterior.
        /// </summary>
        public static void CargarAgregadosAdeudados()
        {
            //Si es régimen 14 A Pro Pyme de Transparencia o 14 A Pro Pyme   
            if (!(VarGlobal.TipoRegimenContribuyenteAnioAnterior.In("14 A") && VarGlobal.TipoRegimenContribuyente.In("14 A")))
            {
                return;
            }           

            List<AgregadosAdeudadosDto> lista = new List<AgregadosAdeudadosDto>(); 

            //Se eliminan aquellos saldos inciales del año y que son saldos inciales inventados por la app.
            int? nodo = null;
            // Before rebuilding, the initial-balance rows created by earlier loads are deleted for
            // origins 2 and 1. Running the loader again therefore replaces those rows instead of
            // duplicating them.
            List<AgregadosAdeudadosDto> agregados2022 = AgregadosAdeudadoDal.ObtieneAgregadosByOrigen(nodo, 2).ToList();
            List<int> idAgregadosAdeudados2022 = agregados2022.Where(p => p.SaldoInicial).Select(x => x.Id).ToList();
            if (idAgregadosAdeudados2022.Any()) AgregadosAdeudadoDal.EliminarAgregadoAdeudado(idAgregadosAdeudados2022);

            nodo = null;
            List<AgregadosAdeudadosDto> agregados2021 = AgregadosAdeudadoDal.ObtieneAgregadosByOrigen(nodo, 1).ToList();
            List<int> idAgregadosAdeudados2021 = agregados2021.Where(p => p.SaldoInicial).Select(x => x.Id).ToList();
            if (idAgregadosAdeudados2021.Any()) AgregadosAdeudadoDal.EliminarAgregadoAdeudado(idAgregadosAdeudados2021);

            //Obtiene el fixed detail
            //Resto de Reg
            List<TraspasoNodo> listaTraspaso2 = new List<TraspasoNodo>();
            // Each pair maps a previous-year fixed-detail node (Pv) to the current-year structure
            // node (Pa) that will hold its rows.
            listaTraspaso2.Add(new TraspasoNodo("PvReaIntDifCambio", "PaReaIntDifCambio"));
            listaTraspaso2.Add(new TraspasoNodo("PvPerdidasSufridasNeg", "PaPerdidasSufridasNeg"));
            listaTraspaso2.Add(new TraspasoNodo("PvSueldosHijosSol", "PaSueldosHijosSol"));
            listaTraspaso2.Add(new TraspasoNodo("PvIndemAnnioServ", "PaIndemAnnioServ"));
            listaTraspaso2.Add(new TraspasoNodo("PvOtrasRemNoAcep", "PaOtrasRemNoAcep"));
            listaTraspaso2.Add(new TraspasoNodo("PvInteresesRechazadosGasto", "PaInteresesRechazadosGasto"));
            listaTraspaso2.Add(new TraspasoNodo("PvGratificacionesParticipacionesVol", "PaGratificacionesParticipacionesVol"));
            listaTraspaso2.Add(new TraspasoNodo("PvGastosAutomovil", "PaGastosAutomovil"));
            listaTraspaso2.Add(new TraspasoNodo("PvOtrosNoAutFlujFut", "PaOtrosNoAutFlujFut"));

            foreach (TraspasoNodo item in listaTraspaso2)
            {
                // Fixed-detail values arrive as one item per cell. Grouping by Fila rebuilds each
                // template row, and each row becomes one owed add-back.
                List<ItemPlantillaDto> itemsFd = CargaInicialBaseDal.ObtenerItemsValor(item.NodoOrigen);
                var nuevaLista = itemsFd.GroupBy(p => p.Fila)
                                            .Select(group => new
                                            {
                                                Fila = group.Key,
                                                Cantidad = group.Count(),
                                                Items = group.ToList()
                                            });

                foreach (var grupo in nuevaLista)
                {
                    AgregadosAdeudadosDto agregado = new AgregadosAdeudadosDto();
                    agregado.Id = 0;
                    agregado.CntId = VarGlobal.IdContribuyente;
                    agregado.GnaId = null;
                    // Rows from this first list are tied to a structure node through EstId, and
                    // GnaId is left null.
                    agregado.EstId = item.NodoDestino;
                    // Within a row, IdItem 1 holds the date, 2 the description and 7 the historic
                    // amount. Each row needs exactly one of each, and the date and amount must
                    // parse.
                    agregado.AgrFecha = Convert.ToDateTime(grupo.Items.Where(p => p.IdItem == 1).SingleOrDefault().Valor);
                    agregado.AgrDescripcion = grupo.Items.Where(p => p.IdItem == 2).SingleOrDefault().Valor;
                    agregado.AgrMontoHistorico = Convert.ToInt64(grupo.Items.Where(p => p.IdItem == 7).SingleOrDefault().Valor);
                    // A carried-in row starts with its balance equal to its historic amount, and
                    // it is flagged SaldoInicial so a later load deletes it.
                    agregado.AgrSaldoMonto = agregado.AgrMontoHistorico;
                    agregado.AgrFechaIngreso = DateTime.Now;
                    agregado.AnnioProvision = 2021;
                    agregado.SaldoInicial = true;
                    lista.Add(agregado);
                }
            }

            List<TraspasoNodo> listaTraspaso = new List<TraspasoNodo>();
            string nombreRegimenAnioAnterior = VarGlobal.TipoRegimenContribuyenteAnioAnterior;
            // The source node is resolved from the previous-year regime. The destination is a
            // plain number stored in GnaId, not a structure node.
            listaTraspaso.Add(new TraspasoNodo(Constantes.GetNodo(nombreRegimenAnioAnterior, "AgaImpPriCat"), 1));
            listaTraspaso.Add(new TraspasoNodo(Constantes.GetNodo(nombreRegimenAnioAnterior, "AgaImpTerritorial"), 2));
            listaTraspaso.Add(new TraspasoNodo(Constantes.GetNodo(nombreRegimenAnioAnterior, "AgaImpOtros"), 3));
            listaTraspaso.Add(new TraspasoNodo(Constantes.GetNodo(nombreRegimenAnioAnterior, "AgaImpUnico"), 4));
            listaTraspaso.Add(new TraspasoNodo(Constantes.GetNodo(nombreRegimenAnioAnterior, "AgaImpPatMineras"), 5));
            listaTraspaso.Add(new TraspasoNodo(Constantes.GetNodo(nombreRegimenAnioAnterior, "AgaImpProvCatVol"), 6));
            listaTraspaso.Add(new TraspasoNodo(Constantes.GetNodo(nombreRegimenAnioAnterior, "PvIntReaMult"), 7));
            foreach (TraspasoNodo item in listaTraspaso)
            {
                List<ItemPlantillaDto> itemsFd = CargaInicialBaseDal.ObtenerItemsValor(item.NodoOrigen);
                var nuevaLista = itemsFd.GroupBy(p => p.Fila)
                                            .Select(group => new
                                            {
                                                Fila = group.Key,
                                                Cantidad = group.Count(),
                                                Items = group.ToList()
                                            });

                foreach (var grupo in nuevaLista)
                {
                    AgregadosAdeudadosDto agregado = new AgregadosAdeudadosDto();
                    agregado.Id = 0;
                    agregado.CntId = VarGlobal.IdContribuyente;                        
                    agregado.GnaId = item.NodoDestino;
                    // Rows from this second list are the reverse of the first: GnaId is set and
                    // EstId is null.
                    agregado.EstId = null;
                    agregado.AgrFecha = Convert.ToDateTime(grupo.Items.Where(p => p.IdItem == 1).SingleOrDefault().Valor);
                    agregado.AgrDescripcion = grupo.Items.Where(p => p.IdItem == 2).SingleOrDefault().Valor;
                    agregado.AgrMontoHistorico = Convert.ToInt64(grupo.Items.Where(p => p.IdItem == 7).SingleOrDefault().Valor);
                    agregado.AgrSaldoMonto = agregado.AgrMontoHistorico;
                    agregado.AgrFechaIngreso = DateTime.Now;
                    agregado.AnnioProvision = 2021;
                    agregado.SaldoInicial = true;
                    lista.Add(agregado);
                }
            }

            //Para saldos de 2022 (que generaran un egreso)
            List<AgregadosAdeudadosDto> listaAgregados2022 = CargaInicialBaseDal.ObtenerAgregadoAdeudado();
            foreach (AgregadosAdeudadosDto item in listaAgregados2022)
            {
                AgregadosAdeudadosDto agregado = new AgregadosAdeudadosDto();
                agregado.Id = 0;
                agregado.CntId = VarGlobal.IdContribuyente;
                agregado.GnaId = item.GnaId;
                agregado.EstId = item.EstId;
                // A structure node id from the previous year is translated to the matching node
                // for the current regime. A null EstId stays null.
                if(item.EstId != null) agregado.EstId = Constantes.GetNodoCorrectoSegunTipoRegimen(item.EstId);
                // The date is rebuilt as the first of January of the provision year, because the
                // source row's own date is not carried over.
                agregado.AgrFecha = new DateTime(item.AnnioProvision, 1, 1);
                agregado.AgrDescripcion = item.AgrDescripcion;
                agregado.AgrMontoHistorico = item.AgrSaldoMonto;
                agregado.AgrSaldoMonto = item.AgrSaldoMonto;
                agregado.AgrFechaIngreso = DateTime.Now;
                agregado.AnnioProvision = item.AnnioProvision;
                agregado.SaldoInicial = true;
                lista.Add(agregado);

            }
            // All three groups are saved in one call, after the deletions above.
            AgregadoAdeudadoBll.GuardarAgregadosAdeudados(lista);
        }
        #endregion        

        #region Seccion Saldo Reverso Beneficios del año anterior
        /// <summary>
        /// Método que recalcula y guarda el saldo reverso de beneficios.
        /// </summary>
        public static void CargarSaldoReversoBeneficio()
        {
            // The previous balance is read from the context variable that is overwritten at the
            // end, so running this method twice applies the update twice.
            long saldoReversoBeneficio = CargaInicialBaseDal.ObtieneMontoVariableContexto((int)Constantes.TablaVariableContexto.FranSaldoRevAnterior);
            decimal factorAnualAnterior = CargaInicialBaseDal.ObtieneFactorAnualAnterior();
            // Only the update portion is kept. Example: a balance of 1000 and factor 1.03 give
            // 1030 − 1000 = 30. The cast to long truncates the product toward zero.
            long actualizacionSaldoReversoBeneficio = (long)(saldoReversoBeneficio * factorAnualAnterior) - saldoReversoBeneficio;

            long cobroPatenteComuna = CargaInicialBaseDal.ObtieneMontoEstructura(128);
            long otrosGastosNoRelevadosRenOrdVta = CargaInicialBaseDal.ObtieneMontoEstructura(129);

            // Example: 1000 + 30 + a charge of 200 − other expenses of 50 = 1180, stored back
            // under the same context variable id.
            long valorSaldoReversoBeneficioActual = (saldoReversoBeneficio + actualizacionSaldoReversoBeneficio + cobroPatenteComuna) - otrosGastosNoRelevadosRenOrdVta;

            VarContextoDto saldoReverso = new VarContextoDto();
            saldoReverso.Id = (int)Constantes.TablaVariableContexto.FranSaldoRevAnterior;
            saldoReverso.ValorMonto = valorSaldoReversoBeneficioActual;

            VariableContextoDal.GuardarVariableContexto(saldoReverso);

        }
        #endregion

        #region Seccion control IDPC Voluntario
        /// <summary>
        /// Método que recalcula y guarda el control para determinar el IDPC voluntario.
        /// </summary>
        public static void CargarSaldoControlIdpcVoluntario()
        {
            // With no previous-year control record the starting balance stays 0, and the update is
            // then 0 as well.
            long saldoInicial = 0;
            //Se obtiene el SaldoAcumuladoAnioSig de la seccion Control determinación IDPC (Voluntario)
            DetIdpcVolDto civolumen = CargaInicialBaseDal.ObtieneControlIdpcVoluntario();
            if (civolumen != null) saldoInicial = civolumen.SaldoAcumuladoAnioSig ?? 0;

            //Se obtiene la informacion desde la seccion determinacion (Voluntario)
            DetIdpcVolDto detIdpcVol = IdpcVoluntarioDal.ObtenerIdpcVol(false);
            ///1.- Se actualiza el SaldoAcumuladoAno Anterior con el SaldoAcumuladoAnioSig que viene del año anterior desde la Sección (Control determinación IDPC (Voluntario)).
            detIdpcVol.CivSaldoAcumAnioAnt = saldoInicial;
            // A zero balance skips the factor lookup entirely.
            if (detIdpcVol.CivSaldoAcumAnioAnt != 0)
            {
                decimal factor = FactorBll.ObtenerFactor((int)Constantes.TipoFactor.FactorIPC, 2022, 0).SingleOrDefault().Valor;            
                // Math.Round without a mode uses banker's rounding, unlike the away-from-zero
                // rounding in CargarPerdidaTribArrastre. Example: 1000 × 1.0345 = 1034.5 rounds to
                // 1034, giving an update of 34.
                decimal reajusteAnual = Math.Round(Convert.ToDecimal(detIdpcVol.CivSaldoAcumAnioAnt) * factor, 0) - Convert.ToDecimal(detIdpcVol.CivSaldoAcumAnioAnt);
                detIdpcVol.CivReajusteAnual = (long)reajusteAnual;
            }                
            else detIdpcVol.CivReajusteAnual = 0;
            //Se guarda los cambios.
            IdpcVoluntarioBll.GuardarIdpcVol(detIdpcVol);
        }
        #endregion

        #region Métodos Varios
        /// <summary>
        /// These last methods pass straight through to CargaInicialBaseDal with no extra logic.
        /// </summary>
        public static bool ExisteBaseDatosSql(string nameDb)
        {
            return CargaInicialBaseDal.ExisteBaseDatosSqlServer(nameDb);
        }
        public static string ObtieneIdContribuyente()
        {
            return CargaInicialBaseDal.ObtieneIdContribuyente();
        }
        public static string ObtieneTipoRegimenAnioAnterior()
        {
            return CargaInicialBaseDal.ObtieneTipoRegimenAnioAnterior();
        }
        #endregion
    }
}
