/*
 * Maps contributor structure rows, each ShrT_EstructuraContrib with its ShrT_Estructura, to
 * EstructuraDto, and writes new rows and amounts back. Reads through UnitOfWork load every
 * contributor structure row with IncludeAsParallel into a ConcurrentBag and filter it in memory.
 * When anioAnterior is set, a SQL query through SqlZ.ExcQryAnioAnt does the joins instead. In both
 * paths a structure with Est_IdMirror takes its amount and contributor structure id from the
 * mirror structure's contributor row. Every method sends failures through the "DAL" exception
 * policy before rethrowing them wrapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data
{
	/// <summary>
	/// Estructura
	/// </summary>
	public static class EstructuraDal
	{
		/// <summary>
		/// ObtenerEstructuraContribuyenteByTipoEstructura
		/// </summary>
		/// <param name="tipoEstructura"></param>
		/// <param name="anioAnterior"></param>
		/// <returns></returns>
		public static List<EstructuraDto> ObtenerEstructuraContribuyenteByTipoEstructura(int tipoEstructura, bool anioAnterior = false)
		{
			try
			{
				var listoEstructura = new List<EstructuraDto>();
				// anioAnterior picks the source: false reads entities through UnitOfWork, true
				// runs SQL through SqlZ.ExcQryAnioAnt. Both fill the same DTO fields, except
				// configVisible, which only this branch sets.
				if (!anioAnterior)
				{
					using (var db = new UnitOfWork())
					{
						// ForAll runs its action on several threads, so the results go into a
						// ConcurrentBag. The bag has no defined order, so the returned list
						// follows no particular order either.
						var objList = new System.Collections.Concurrent.ConcurrentBag<ShrT_EstructuraContrib>();
						db.ShrT_EstructuraContrib.IncludeAsParallel("ShrT_Estructura").ForAll(x => objList.Add(x));
						// The whole table is loaded before this in-memory filter, and the filter
						// is only on structure type, so one DTO is produced for every contributor
						// row whose structure has that type. The query is lazy and is evaluated
						// both by Any and by the loop.
						var s = objList.Where(p => p.ShrT_Estructura.Tie_Id == tipoEstructura);
						if (s.Any())
						{
							foreach (var estrucConMontDeclarado in s)
							{
								var est = new EstructuraDto();
								var estructura = estrucConMontDeclarado.ShrT_Estructura;
								est.Id = estructura.Est_Id;
								est.IdEstructuraContrib = estrucConMontDeclarado.Eco_Id;
								est.IdTipoEstructura = estructura.Tie_Id;
								est.IdPlantilla = estructura.Pla_Id;
								est.Parent = estructura.Est_Parent;
								est.Orden = (int)estructura.Est_Orden;
								est.Descripcion = estructura.Est_Descripcion;
								est.Imputable = estructura.Est_Imputable;
								est.OpcIncisoPrimero = estructura.Est_OpcIncisoPrimero;
								est.OpcSaldoInicial = estructura.Est_OpcSaldoInicial;
								est.Nivel = (int)estructura.Est_Nivel;
								est.MontoTotalAcum = estrucConMontDeclarado.Eco_MonTotAcum;
								est.IdEstructuraMirror = estructura.Est_IdMirror;
								// A null configVisible is read as false.
								est.configVisible = estructura.configVisible != null ? (bool)estructura.configVisible : false;
								// For a mirrored structure, the mirror's own contributor row
								// supplies the amount, replacing the one set above, and also
								// IdEstructuraContribMirror. SingleOrDefault there expects exactly
								// one such row: more than one throws, and none yields null, whose
								// member access then throws.
								if (estructura.Est_IdMirror != null)
								{
									est.MontoTotalAcum = estructura.ShrT_Estructura3.ShrT_EstructuraContrib.SingleOrDefault().Eco_MonTotAcum;
									est.IdEstructuraContribMirror = estructura.ShrT_Estructura3.ShrT_EstructuraContrib.SingleOrDefault().Eco_Id;
								}
								est.SignoPositivo = estructura.Est_SignoPositivo;
								listoEstructura.Add(est);
							}
						}
					}
				}
				else
				{
					// The LEFT JOINs bring in the mirror structure's contributor row under EC2_
					// aliases, so its columns do not clash with EC's; a structure without a mirror
					// gets nulls there. As in the entity branch, the only filter is the structure
					// type.
					var results = SqlZ.ExcQryAnioAnt($@"
          SELECT
	          E.*,
	          EC.Eco_Id, EC.Eco_MonTotAcum,
	          EC2.Eco_Id EC2_Eco_Id, EC2.Eco_MonTotAcum EC2_Eco_MonTotAcum
          FROM ShrT_Estructura E
	          JOIN ShrT_EstructuraContrib EC
		          ON E.Est_Id = EC.Est_Id
	          LEFT JOIN ShrT_Estructura E2
		          ON E.Est_IdMirror = E2.Est_Id
	          LEFT JOIN ShrT_EstructuraContrib EC2
		          ON E2.Est_Id = EC2.Est_Id
          WHERE E.Tie_Id = {tipoEstructura}", true);

					// Each row applies the same mirror rule as the entity branch: with
					// Est_IdMirror set, the EC2 amount is used, otherwise the row's own.
					// IdEstructuraContribMirror stays null without a mirror because of the LEFT
					// JOIN.
					foreach (var row in results)
						listoEstructura.Add(new EstructuraDto
						{
							Id = row.GetInt("Est_Id"),
							IdEstructuraContrib = row.GetInt("Eco_Id"),
							IdTipoEstructura = row.GetInt("Tie_Id"),
							IdPlantilla = row.GetIntN("Pla_Id"),
							Parent = row.GetIntN("Est_Parent"),
							Orden = row.GetInt("Est_Orden"),
							Descripcion = row.GetStr("Est_Descripcion"),
							Imputable = row.GetBln("Est_Imputable"),
							OpcIncisoPrimero = row.GetBln("Est_OpcIncisoPrimero"),
							OpcSaldoInicial = row.GetBln("Est_OpcSaldoInicial"),
							Nivel = row.GetInt("Est_Nivel"),
							MontoTotalAcum = row.GetIntN("Est_IdMirror") == null ? row.GetLngN("Eco_MonTotAcum") : row.GetLngN("EC2_Eco_MonTotAcum"),
							IdEstructuraMirror = row.GetIntN("Est_IdMirror"),
							SignoPositivo = row.GetBln("Est_SignoPositivo"),
							IdEstructuraContribMirror = row.GetIntN("EC2_Eco_Id")
						});
				}
				// An empty list is returned when nothing matches.
				return listoEstructura;
			}
			catch (Exception ex)
			{
				// The exception first goes through the "DAL" policy, and then it is always
				// rethrown wrapped in a SelnoRixException with the original as its inner
				// exception.
				ExceptionPolicy.HandleException(ex, "DAL");
				// ReSharper disable once PossibleIntendedRethrow
				throw new SelnoRixException(ex.Message, ex, "DAL");
			}
		}

		/// <summary>
		/// ObtenerEstructuraContribuyenteById
		/// </summary>
		/// <param name="idEstContrib"></param>
		/// <returns></returns>
		public static EstructuraDto ObtenerEstructuraContribuyenteById(int idEstContrib)
		{
			try
			{
				var est = new EstructuraDto();
				using (var db = new UnitOfWork())
				{
					var objList = new System.Collections.Concurrent.ConcurrentBag<ShrT_EstructuraContrib>();
					db.ShrT_EstructuraContrib.IncludeAsParallel("ShrT_Estructura").ForAll(x => objList.Add(x));
					// As in the list method, the whole table is loaded and then filtered in
					// memory, here by Eco_Id.
					var s = objList.Where(p => p.Eco_Id == idEstContrib);
					// When no row matches, the method returns a fresh EstructuraDto with default
					// values rather than null.
					if (s.Any())
					{
						// After Any has found a match, SingleOrDefault cannot return null here;
						// two rows with the same Eco_Id make it throw.
						var estrucConMontDeclarado = s.SingleOrDefault();
						est.Id = estrucConMontDeclarado.ShrT_Estructura.Est_Id;
						est.IdEstructuraContrib = estrucConMontDeclarado.Eco_Id;
						est.IdTipoEstructura = estrucConMontDeclarado.ShrT_Estructura.Tie_Id;
						est.IdPlantilla = estrucConMontDeclarado.ShrT_Estructura.Pla_Id;
						est.Parent = estrucConMontDeclarado.ShrT_Estructura.Est_Parent;
						est.Orden = (int)estrucConMontDeclarado.ShrT_Estructura.Est_Orden;
						est.Descripcion = estrucConMontDeclarado.ShrT_Estructura.Est_Descripcion;
						est.Imputable = estrucConMontDeclarado.ShrT_Estructura.Est_Imputable;
						est.OpcIncisoPrimero = estrucConMontDeclarado.ShrT_Estructura.Est_OpcIncisoPrimero;
						est.OpcSaldoInicial = estrucConMontDeclarado.ShrT_Estructura.Est_OpcSaldoInicial;
						est.Nivel = (int)estrucConMontDeclarado.ShrT_Estructura.Est_Nivel;
						est.MontoTotalAcum = estrucConMontDeclarado.Eco_MonTotAcum;
						est.IdEstructuraMirror = estrucConMontDeclarado.ShrT_Estructura.Est_IdMirror;
						// Mirror handling matches the list method: the mirror structure's single
						// contributor row replaces the amount and supplies
						// IdEstructuraContribMirror.
						if (estrucConMontDeclarado.ShrT_Estructura.Est_IdMirror != null)
						{
							est.MontoTotalAcum = estrucConMontDeclarado.ShrT_Estructura.ShrT_Estructura3.ShrT_EstructuraContrib.
								SingleOrDefault().Eco_MonTotAcum;
							est.IdEstructuraContribMirror = estrucConMontDeclarado.ShrT_Estructura.ShrT_Estructura3.ShrT_EstructuraContrib.
								SingleOrDefault().Eco_Id;
						}
						est.SignoPositivo = estrucConMontDeclarado.ShrT_Estructura.Est_SignoPositivo;
					}
				}
				// configVisible is not filled by this method, so it keeps its default.
				return est;
			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "DAL");
				// ReSharper disable once PossibleIntendedRethrow
				throw new SelnoRixException(ex.Message, ex, "DAL");
			}
		}

		/// <summary>
		/// ObtenerEstructuraContribuyenteMonto
		/// </summary>
		/// <param name="idContrib"></param>
		/// <param name="idEstructura"></param>
		/// <param name="anioAnterior"></param>
		/// <returns></returns>
		public static EstructuraDto ObtenerEstructuraContribuyenteMonto(int idContrib, int idEstructura, bool anioAnterior = false)
		{
			try
			{
				// Only the identity, type, amount, sign and mirror fields are filled; all other
				// fields keep their defaults.
				var res = new EstructuraDto();
				if (!anioAnterior)
				{
					using (var db = new UnitOfWork())
					{
						var objList = new System.Collections.Concurrent.ConcurrentBag<ShrT_EstructuraContrib>();
						db.ShrT_EstructuraContrib
							.IncludeAsParallel("ShrT_Estructura")
							.ForAll(x => objList.Add(x));
						// The match is on both contributor and structure ids, so at most one row
						// is expected; a second match makes SingleOrDefault throw.
						var s = objList.Where(p => p.Cnt_Id == idContrib && p.Est_Id == idEstructura);
						if (s.Any())
						{
							var estrucConMontDeclarado = s.SingleOrDefault();
							res.Id = estrucConMontDeclarado.ShrT_Estructura.Est_Id;
							res.IdEstructuraContrib = estrucConMontDeclarado.Eco_Id;
							res.IdTipoEstructura = estrucConMontDeclarado.ShrT_Estructura.Tie_Id;
							res.MontoTotalAcum = estrucConMontDeclarado.Eco_MonTotAcum;
							res.SignoPositivo = estrucConMontDeclarado.ShrT_Estructura.Est_SignoPositivo;
							res.IdEstructuraMirror = estrucConMontDeclarado.ShrT_Estructura.Est_IdMirror;
							if (estrucConMontDeclarado.ShrT_Estructura.Est_IdMirror != null)
							{
								res.MontoTotalAcum = estrucConMontDeclarado.ShrT_Estructura.ShrT_Estructura3.ShrT_EstructuraContrib.
									SingleOrDefault().Eco_MonTotAcum;
								res.IdEstructuraContribMirror = estrucConMontDeclarado.ShrT_Estructura.ShrT_Estructura3.ShrT_EstructuraContrib.
									SingleOrDefault().Eco_Id;
							}
						}
					}
				}
				else
				{
					// This is the list method's SQL, filtered by contributor and structure instead
					// of by type; only the first returned row is used.
					var row = SqlZ.ExcQryAnioAnt($@"
          SELECT
	          E.*,
	          EC.Eco_Id, EC.Eco_MonTotAcum,
	          EC2.Eco_Id EC2_Eco_Id, EC2.Eco_MonTotAcum EC2_Eco_MonTotAcum
          FROM ShrT_Estructura E
	          JOIN ShrT_EstructuraContrib EC
		          ON E.Est_Id = EC.Est_Id
	          LEFT JOIN ShrT_Estructura E2
		          ON E.Est_IdMirror = E2.Est_Id
	          LEFT JOIN ShrT_EstructuraContrib EC2
		          ON E2.Est_Id = EC2.Est_Id
          WHERE EC.Cnt_Id = {idContrib} AND EC.Est_Id = {idEstructura}", true)
						.GetRow(0);

					// With a null row, res is returned holding default values, as in the entity
					// branch when nothing matches.
					if (row != null)
					{
						res.Id = row.GetInt("Est_Id");
						res.IdEstructuraContrib = row.GetInt("Eco_Id");
						res.IdTipoEstructura = row.GetInt("Tie_Id");
						// A mirrored structure takes the EC2 amount, the same rule as in the other
						// methods.
						res.MontoTotalAcum = row.GetIntN("Est_IdMirror") == null
							? row.GetLngN("Eco_MonTotAcum")
							: row.GetLngN("EC2_Eco_MonTotAcum");
						res.SignoPositivo = row.GetBln("Est_SignoPositivo");
						res.IdEstructuraMirror = row.GetIntN("Est_IdMirror");
						res.IdEstructuraContribMirror = row.GetIntN("EC2_Eco_Id");
					}
				}

				return res;
			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "DAL");
				// ReSharper disable once PossibleIntendedRethrow
				throw new SelnoRixException(ex.Message, ex, "DAL");
			}
		}

		/// <summary>
		/// InsertarEstructuraContribuyente
		/// </summary>
		/// <param name="idContrib"></param>
		public static void InsertarEstructuraContribuyente(int idContrib)
		{
			try
			{
				using (var db = new UnitOfWork())
				{
					// All inserts run in one serializable transaction. Each Save writes inside it,
					// and Commit runs only after the loop, so an exception partway through skips
					// the commit.
					using (var tran = db.Database().BeginTransaction(System.Data.IsolationLevel.Serializable))
					{
						// The contributor read here is idContrib, the same one the new rows use.
						// If that contributor does not exist,
						// contrib is null and the next line throws.
						var contrib  = db.ShrT_Contribuyente.GetAll().
							Where(p => p.Cnt_Id == idContrib).SingleOrDefault();
						// The contributor's Cnt_Regimen decides which structure type's rows are
						// copied for it.
						var tipoEst = Constantes.GetTipoEstructura(contrib.Cnt_Regimen);
						var est = db.ShrT_Estructura.GetAll().Where(p => p.Tie_Id == tipoEst);
						// One ShrT_EstructuraContrib row is added per structure of that type. Rows
						// already present for the contributor are not checked, so a second call
						// adds another full set.
						foreach (var reg in est)
						{
							// Contributor types 7 and 10 skip every structure whose id is among
							// the nodes Constantes returns for "ImpuestoUnicoUtilAfeRec".
							if ((contrib.Cnt_TipoContrib == 7 || contrib.Cnt_TipoContrib == 10) && (reg.Est_Id
								.In(Constantes.
								GetNodosPorNombre("ImpuestoUnicoUtilAfeRec"))))
								continue;

							db.ShrT_EstructuraContrib.Add(new ShrT_EstructuraContrib
							{
								Cnt_Id = idContrib,
								Est_Id = reg.Est_Id
							});
							// Save runs once per added row, all inside the still-open transaction.
							db.Save();
						}
						tran.Commit();
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "DAL");
				// ReSharper disable once PossibleIntendedRethrow
				throw new SelnoRixException(ex.Message, ex, "DAL");
			}
		}

		/// <summary>
		/// GuardarMontoEstructuraContribuyente
		/// </summary>
		/// <param name="idEstContrib"></param>
		/// <param name="montoTotal"></param>
		public static void GuardarMontoEstructuraContribuyente(int idEstContrib, long? montoTotal)
		{
			try
			{
				using (var db = new UnitOfWork())
				{
					var estrucContrib = db.ShrT_EstructuraContrib.GetAll().
						Where(p => p.Eco_Id == idEstContrib);
					// If idEstContrib does not exist, the result is null and the assignment below
					// throws, which is then wrapped as a SelnoRixException.
					var estrucConMontDeclarado = estrucContrib.SingleOrDefault();
					// A null montoTotal stores null as the accumulated amount.
					estrucConMontDeclarado.Eco_MonTotAcum = montoTotal;
					db.Save();
				}
			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "DAL");
				// ReSharper disable once PossibleIntendedRethrow
				throw new SelnoRixException(ex.Message, ex, "DAL");
			}
		}

		/// <summary>
		/// ObtenerEstructuraAnexoSii
		/// </summary>
		/// <param name="tipoEstructura"></param>
		/// <returns></returns>
		public static List<EstructuraDto> ObtenerEstructuraAnexoSii(int tipoEstructura)
		{
			try
			{
				// The annex mapping is fetched before the context opens; the join below matches it
				// to structures by IdEstructura.
				var estructura = TransversalDal.ObtenerEstructuraAnexoSii();
				var listoEstructura = new List<EstructuraDto>();
				var listEstructuraContrib = new List<EstructuraDto>();
				using (var db = new UnitOfWork())
				{
					var objList = new System.Collections.Concurrent.ConcurrentBag<ShrT_EstructuraContrib>();
					db.ShrT_EstructuraContrib
						.IncludeAsParallel("ShrT_Estructura")
						.ForAll(x => objList.Add(x));
					// Only imputable structures of the requested type are kept. As elsewhere, this
					// covers every contributor row and runs after the whole table is loaded.
					var s = objList.Where(p => p.ShrT_Estructura.Tie_Id == tipoEstructura && p.ShrT_Estructura.Est_Imputable);
					if (s.Any())
					{
						foreach (var estrucConMontDeclarado in s)
						{
							var est = new EstructuraDto();
							est.Id = estrucConMontDeclarado.ShrT_Estructura.Est_Id;
							est.IdEstructuraContrib = estrucConMontDeclarado.Eco_Id;
							est.IdPlantilla = estrucConMontDeclarado.ShrT_Estructura.Pla_Id;
							est.MontoTotalAcum = estrucConMontDeclarado.Eco_MonTotAcum;
							est.Descripcion = estrucConMontDeclarado.ShrT_Estructura.Est_Descripcion;
							est.IdEstructuraMirror = estrucConMontDeclarado.ShrT_Estructura.Est_IdMirror;
							// The same mirror rule applies: the mirror's single contributor row
							// supplies the amount and IdEstructuraContribMirror.
							if (estrucConMontDeclarado.ShrT_Estructura.Est_IdMirror != null)
							{
								est.MontoTotalAcum = estrucConMontDeclarado.ShrT_Estructura.ShrT_Estructura3.ShrT_EstructuraContrib.
									SingleOrDefault().Eco_MonTotAcum;
								est.IdEstructuraContribMirror = estrucConMontDeclarado.ShrT_Estructura.ShrT_Estructura3.ShrT_EstructuraContrib.
									SingleOrDefault().Eco_Id;
							}
							est.Nivel = (int)estrucConMontDeclarado.ShrT_Estructura.Est_Nivel;
							est.Parent = estrucConMontDeclarado.ShrT_Estructura.Est_Parent;
							est.Orden = (int)estrucConMontDeclarado.ShrT_Estructura.Est_Orden;
							listEstructuraContrib.Add(est);
						}
					}


					// This is an inner join: a structure with no annex entry is dropped, and one
					// with several entries appears once per entry. Concepto, TipoAjuste and the
					// CodigoAnexoSii fields come from the mapping; IdTipoEstructura and
					// SignoPositivo are never filled on this path.
					listoEstructura = (from est in listEstructuraContrib
														 join esa in estructura on est.Id equals esa.IdEstructura
														 select new EstructuraDto
														 {
															 Id = est.Id,
															 IdEstructuraContrib = est.IdEstructuraContrib,
															 IdPlantilla = est.IdPlantilla,
															 Concepto = esa.Concepto,
															 TipoAjuste = esa.TipoAjuste,
															 CodigoAnexoSii = esa.CodigoAnexoSii,
															 CodigoAnexoSiiGlosa = esa.CodigoAnexoSiiGlosa,
															 MontoTotalAcum = est.MontoTotalAcum,
															 Descripcion = est.Descripcion,
															 IdEstructuraMirror = est.IdEstructuraMirror,
															 IdEstructuraContribMirror = est.IdEstructuraContribMirror,
															 Nivel = est.Nivel,
															 Parent = est.Parent,
															 Orden = est.Orden
														 }).ToList();



				}
				// The list is empty when no imputable structure matches or none has an annex
				// entry.
				return listoEstructura;
			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "DAL");
				// ReSharper disable once PossibleIntendedRethrow
				throw new SelnoRixException(ex.Message, ex, "DAL");
			}
		}
	}
}
