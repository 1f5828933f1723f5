/*
 * Recalculates the automatically derived amounts for the current taxpayer and pushes the affected
 * node values into the RLI. The single method runs fixed blocks in order: reinvested-profit
 * deduction, PPUA, RENFE, perceptions for regime "14 D8", and deferred income for "14 D3" and "14
 * D8". The first two blocks call AutomatizacionBll and then refresh nodes only while
 * Program.FormMenu.FormRli is open. The later blocks write through
 * Program.ActualizarNodoRLI_Programa whether or not the form is open. The blocks share
 * VarGlobal.TipoRegimenContribuyente, Program.Contribuyente and the structure list loaded at the
 * start.
 */
using System.Windows.Forms;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Data;
using DrareNor = CL.CyvaVio.HyperRenta.Util.DrareNor;

namespace CL.CyvaVio.HyperRenta.Win.Funciones
{
	internal static class Automatizacion
	{
		public static void ActualizacionGeneral()
		{
			var idEstructuras = new List<EstructuraDto>();
			var tipoEstructura = DrareNor.Constantes.GetTipoEstructura(VarGlobal.TipoRegimenContribuyente);
			// Structures for the current regime type; the reinvested-profit and PPUA result and
			// deduction nodes are found in this list by matching their Id.
			idEstructuras = EstructuraBll.ObtenerEstructuraContribuyenteByTipoEstructura(tipoEstructura);

			// =========================================================================== //
			// Modulo: Deducciones de Utilidades Reinvertidas Conforme a la Ley N°20.780 //
			// Fecha:  16/01/2018																					                   //
			// Objetivo: Utilidades Reinvertidas									                       //
			// =========================================================================== //
			var franqDedUtilRein = AutomatizacionBll.ActualizaDedUtilidadesReinv(Program.Contribuyente.Id, 2022);
			// The deduction is recalculated in every regime, but its node is refreshed only when
			// the RLI form exists and the regime is "14 A" or "14 G".
			if (Program.FormMenu.FormRli != null && Extensiones.In(VarGlobal.TipoRegimenContribuyente, "14 A", "14 G"))
			{
				EstructuraDto nodo = null;

				// The Any check keeps nodo from being null before it is dereferenced;
				// SingleOrDefault still throws if two structures share the node id.
				if (idEstructuras.Where(p => p.Id == DrareNor.Constantes.GetNodo("DedUtilidadesReinv")).Any())
				{
					nodo = idEstructuras.Where(p => p.Id == DrareNor.Constantes.GetNodo("DedUtilidadesReinv")).SingleOrDefault();
					Program.FormMenu.FormRli.RefreshMontoNodoAutomatizacion(nodo.IdEstructuraContrib);
				}
			}

			// =========================================================================== //
			// Modulo: PPUA 14 A																												   //
			// Fecha:  23/01/2018																					                   //
			// Objetivo: PPUA 14 A	 										                                //
			// =========================================================================== //
			PagoProvisionalUtilAbsDto pago14A = AutomatizacionBll.ActualizaPpua(Program.Contribuyente.Id);

			// PPUA has already been recalculated above; this block only refreshes the visible RLI
			// nodes, so nothing is refreshed when the form is closed.
			if (Program.FormMenu.FormRli != null)
			{
				EstructuraDto idEstrucPpuaResul = null;
				EstructuraDto idEstrucPpuaDeduc = null;
				EstructuraDto idEstrucPpuaDivRetiros = null;
				EstructuraDto idEstrucPpuaIncrementos = null;

				// For "14 A" and "14 G", result and deduction nodes come from the loaded list,
				// while the dividend/withdrawal and increment nodes are fetched per taxpayer with
				// ObtenerEstructuraContribuyenteMonto; "14 D3" sets only the latter two, using
				// differently named nodes.
				if (Extensiones.In(VarGlobal.TipoRegimenContribuyente, "14 A", "14 G"))
				{
					idEstrucPpuaResul = idEstructuras.Where(p => p.Id.In(DrareNor.Constantes.GetNodo(VarGlobal.TipoRegimenContribuyente, "PpuaResul"))).SingleOrDefault();
					idEstrucPpuaDeduc = idEstructuras.Where(p => p.Id.In(DrareNor.Constantes.GetNodo(VarGlobal.TipoRegimenContribuyente, "PpuaDeduc"))).SingleOrDefault();
					idEstrucPpuaDivRetiros = EstructuraBll.ObtenerEstructuraContribuyenteMonto(Program.Contribuyente.Id, DrareNor.Constantes.GetNodo(VarGlobal.TipoRegimenContribuyente, "DividendosORetirosAfectosAbsorbidosPorLaPT"), false);
					idEstrucPpuaIncrementos = EstructuraBll.ObtenerEstructuraContribuyenteMonto(Program.Contribuyente.Id, DrareNor.Constantes.GetNodo(VarGlobal.TipoRegimenContribuyente, "IncrementoPorCreditoAbsorbidoPorPT"), false);
				}
				else if (Extensiones.In(VarGlobal.TipoRegimenContribuyente, "14 D3"))
				{
					idEstrucPpuaDivRetiros = EstructuraBll.ObtenerEstructuraContribuyenteMonto(Program.Contribuyente.Id, DrareNor.Constantes.GetNodo(VarGlobal.TipoRegimenContribuyente, "DividendosretirospercibidosafectosIGCabsorbenPT"), false);
					idEstrucPpuaIncrementos = EstructuraBll.ObtenerEstructuraContribuyenteMonto(Program.Contribuyente.Id, DrareNor.Constantes.GetNodo(VarGlobal.TipoRegimenContribuyente, "IncrementoIDPCmontospercibidosafectosIGCabsorbenPT"), false);
				}

				// These null checks skip regimes that found no node; for "14 D3" both result and
				// deduction stay null, so only the two later nodes refresh.
				if (idEstrucPpuaResul != null)
					Program.FormMenu.FormRli.RefreshMontoNodoAutomatizacion(idEstrucPpuaResul.IdEstructuraContrib);

				if (idEstrucPpuaDeduc != null)
					Program.FormMenu.FormRli.RefreshMontoNodoAutomatizacion(idEstrucPpuaDeduc.IdEstructuraContrib);

				// The dividend and increment nodes can be non-null only for these three regimes,
				// so this check matches the branches above.
				if (Extensiones.In(VarGlobal.TipoRegimenContribuyente, "14 A", "14 G", "14 D3"))
				{
					if (idEstrucPpuaDivRetiros != null)
						Program.FormMenu.FormRli.RefreshMontoNodoAutomatizacion(idEstrucPpuaDivRetiros.IdEstructuraContrib);

					if (idEstrucPpuaIncrementos != null)
						Program.FormMenu.FormRli.RefreshMontoNodoAutomatizacion(idEstrucPpuaIncrementos.IdEstructuraContrib);
				}
			}

			// =========================================================================== //
			// Modulo: RENTAS MIXTAS 14 D N°8 y 14 A N°6													           //
			// Fecha:  16/02/2018																						                       //
			// Objetivo: Determinar y/o actualizar los valores de RENFE						           //
			// =========================================================================== //
			AutomatizacionBll.ActualizaRENFE();


			// =========================================================================== //
			// Modulo: PERCEPCIONES 14 D N°8																					     //
			// Fecha:  16/02/2018																						                       //
			// Objetivo: Percepciones 14 D N°8 Clasificacion Afecto 12 A						           //
			// =========================================================================== //
			if (VarGlobal.TipoRegimenContribuyente == "14 D8")
			{
				// Perceptions are read for VarGlobal.IdContribuyente; FuncionesDB turns them into
				// an RLI node update, which Program then applies.
				var percepciones = PercepcionesBll.ObtenerPercepcion(contribuyenteId: VarGlobal.IdContribuyente);
				Program.ActualizarNodoRLI_Programa(FuncionesDB.ActualizarPercepcionesRLI(percepciones));
			}


			//*** INGRESOS DIFERIDOS RENTAS TRANSITORIAS 14 D N°3 *** //
			if (VarGlobal.TipoRegimenContribuyente.In("14 D3", "14 D8"))
			{
				// Reads the gross profit stored in the transitory balance row whose id is 3.
				const string sumaUTBSQL = @"SELECT TTra_UtilidadBruta FROM Shrt_Saldo14Transitorio WHERE TTra_id14Tra = 3";
				//*** INGRESOS DIFERIDOS RENTAS TRANSITORIAS 14 D N°3 *** //
				SqlRow row = SqlZ.ExcQry(sumaUTBSQL, true).GetRow(0);
				// When GetRow(0) yields null, the deferred-income node keeps its previous amount.
				if (row != null)
				{
					// GetLng reads the gross profit as a long, and FuncionesDB stores it in the
					// node keyed "IngresoDiferidoIncrementadoImputadoEnElAno_Ley21210".
					Program.ActualizarNodoRLI_Programa(FuncionesDB.ActualizarNodoRLI(row.GetLng("TTra_UtilidadBruta"), "IngresoDiferidoIncrementadoImputadoEnElAno_Ley21210"));
				}

				//*** INGRESOS DIFERIDOS TRANSITORIOS 14 TER *** //
				const string sumaUTBSQL1415 = @"SELECT Regtra_UtilidadBruta FROM Shrt_SaldoRegimenTrans WHERE Regtra_idRegTra = 3";
				// The row variable is reused, so the following null check applies to this second
				// query alone.
				row = SqlZ.ExcQry(sumaUTBSQL1415, true).GetRow(0);
				if (row != null)
				{
					Program.ActualizarNodoRLI_Programa(FuncionesDB.ActualizarNodoRLI(row.GetLng("Regtra_UtilidadBruta"), "IngresoDiferidoIncrementadoImputadoEnElAno_TransTri"));
				}
			}
		}
	}
}
