/*
 * Turns the contributor's tree of structure nodes into two outputs: a flat list of Ddjj1926Dto
 * adjustment rows for the SII annex, and a list of DetalleRLICompleto lines for a detailed
 * printout. Both generators walk the nodes in turn. Each node picks its data source by its
 * template id, by its membership in named id groups from DrareNor.Constantes, or by its parent id;
 * the sources are item-value grids, provisioned expenses, depreciation data, perceptions,
 * donations or the node total. The MapeoPlantilla* methods turn a template id into the item column
 * ids that hold amount, description and date, and the row-parsing loops of both generators depend
 * on them. The annex generator writes two values back through FuncionesDB.ActualizarNodoRLI and
 * takes account codes from a saved annex. The detail generator runs seven parts with
 * Parallel.Invoke, adding to a shared list under a lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using DrareNor = CL.CyvaVio.HyperRenta.Util.DrareNor;

namespace CL.CyvaVio.HyperRenta.Business
{
    /// <summary>
    /// Has no fields. Its methods share data only through their arguments, VarGlobal (contributor
    /// id, regime, donation flag) and the Bll/Dal calls they make.
    /// </summary>
    public static class TraspasosBll
    {

        /// <summary>
        /// Builds the Section B annex rows. The structure comes from
        /// EstructuraBll.ObtenerEstructuraAnexoSii(TipoRegimen), and only nodes with a nonzero
        /// MontoTotalAcum are visited. Each node is tested against every block below in turn; the
        /// blocks are separate ifs, not else-ifs, so one node can produce rows from several blocks.
        /// Every block drops rows whose MontoAjuste is 0, except the final Resultado Financiero
        /// row. After the loop come the PPUA rows and the balance row, then a left join against the
        /// saved annex to take account codes, then sorting by Nivel, Parent and Orden.
        /// </summary>
        public static List<Ddjj1926Dto> GenerarDdjjAnexo1926(int TipoRegimen)
        {
            // ListDto collects the computed rows in the order the blocks add them. AnexoAll
            // receives those rows after the join with the saved annex.
            var ListDto = new List<Ddjj1926Dto>();
            var AnexoAll = new List<Ddjj1926Dto>();
            // Loaded once before the loop. It is read only by the DonacionesPlus branch of the
            // donation block, to find the partner imputations of a donation by its id.
            var listGastoDon = DonacionBll.ObtenerDonacionesFull(true);
            // The node list drives everything else. It is reused after the loop to locate the
            // PpuaResul and ResBalance nodes.
            var listEstructuraBase = EstructuraBll.ObtenerEstructuraAnexoSii(TipoRegimen);

            // Registros base
            foreach (var nodo in listEstructuraBase.Where(p=>p.MontoTotalAcum.GetValueOrDefault()!=0).ToList())
            {
                #region NODOS GENERICOS

                // Nodes with a real Concepto and template 1–6 or 19 produce one row per grid row
                // of their item values. The row takes its amount and description from the columns
                // that MapeoPlantillaMonto and MapeoPlantillaDesc return for the node's template.
                if (nodo.Concepto != 0 && (nodo.IdPlantilla == 1 || nodo.IdPlantilla == 2 || nodo.IdPlantilla == 3 || nodo.IdPlantilla == 4 || nodo.IdPlantilla == 5 || nodo.IdPlantilla == 6 || nodo.IdPlantilla == 19))
                {
                    // Item values are cells: Fila is the grid row, Id is the column id, and Valor
                    // holds the content.
                    var items = ItemBll.ObtenerItemsValor(nodo.IdEstructuraContrib);
                    // This continue skips every remaining block for this node, the special blocks
                    // included, not only this one. A node with no item values therefore gets no
                    // rows from any later check either.
                    if (!items.Any()) continue;

                    // Detalle de ajustes: Acreencias
                    int idColMonto = MapeoPlantillaMonto(nodo.IdPlantilla ?? 0);
                    // A template id missing from the switch maps to column 0. Both mappings are
                    // computed once per node, outside the row loop.
                    int idColDesc = MapeoPlantillaDesc(nodo.IdPlantilla ?? 0);
                    // Grouping by Fila gathers the cells of one grid row, so each group gives one
                    // annex row.
                    var listDet = items.GroupBy(p => p.Fila).Select(group => new { NumFila = group.Key, Count = group.Count(), Items = group.ToList() });
                    foreach (var det in listDet)
                    {
                        // SingleOrDefault expects at most one cell per column in a row; a second
                        // cell with the same column id throws.
                        var monto = det.Items.Where(p => p.Id == idColMonto).SingleOrDefault();
                        var desc = det.Items.Where(p => p.Id == idColDesc).SingleOrDefault().Valor;
                        Ddjj1926Dto agregado = new Ddjj1926Dto();
                        agregado.NodoDesc = nodo.Descripcion;
                        // IdOrigen, TipoOrigen and Concepto together form the key that matches
                        // this row to a saved annex row at the join. Here IdOrigen is the amount
                        // cell's IdItemValor.
                        agregado.IdOrigen = monto.IdItemValor;
                        agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.Ajustabilidad;
                        agregado.Concepto = nodo.Concepto;
                        agregado.DescripcionAjuste = desc;
                        agregado.IdCuenta = nodo.CodigoAnexoSii;
                        // Convert.ToInt64 turns the stored cell value into a whole amount; a value
                        // it cannot convert throws.
                        agregado.MontoAjuste = System.Convert.ToInt64(monto.Valor);
                        agregado.TipoAjuste = nodo.TipoAjuste;
                        agregado.Orden = nodo.Orden;
                        agregado.Parent = nodo.Parent;
                        agregado.Nivel = nodo.Nivel;
                        // A row whose amount converts to 0 is not added. The same check ends every
                        // block below.
                        if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                    }
                }

                // Template 12 nodes with Concepto 0 read their rows from the mirror node, not from
                // their own structure id. Each row's concept then depends on the partner
                // imputations recorded for that same row.
                if (nodo.Concepto == 0 && nodo.IdPlantilla == 12) //Agregados Saldo por pagar
                {
                    // IdEstructuraContribMirror must be set; .Value on a null nullable throws
                    // InvalidOperationException. An empty item list skips the rest of this node's
                    // blocks, as at the first block.
                    var itemsMirror = ItemBll.ObtenerItemsValor(nodo.IdEstructuraContribMirror.Value);
                    if (!itemsMirror.Any()) continue;

                    // Detalle de ajustes: Acreencias
                    int idColMonto = MapeoPlantillaMonto(2);
                    int idColDesc = MapeoPlantillaDesc(2);
                    var listDet = itemsMirror.GroupBy(p => p.Fila).Select(group => new { NumFila = group.Key, Count = group.Count(), Items = group.ToList() });
                    foreach (var det in listDet)
                    {
                        var monto = det.Items.Where(p => p.Id == idColMonto).SingleOrDefault();
                        var desc = det.Items.Where(p => p.Id == idColDesc).SingleOrDefault().Valor;
                        int concepto = 0;
                        // The imputations for the whole mirror node are fetched again on each grid
                        // row, then narrowed to the row whose NumFila equals the current Fila.
                        var imputaciones = CompSocietBll.ObtenerImputacionSocioByNodo(nodo.IdEstructuraContribMirror.Value, (int)DrareNor.Constantes.OrigenImpSocio.ItemValor);
                        imputaciones = imputaciones.Where(p => p.NumFila == det.NumFila).ToList(); //Filtar fila especifica
                        // Rows with imputations are split by partner type. Rows without any go as
                        // a single row under concept 1682, using the item amount and TipoOrigen
                        // PPUAEmpresa.
                        if (imputaciones.Any()) // SI HAY IMPUTACION: PN Directos o Indirectos
                        {
                            // TipoPersona 1, 2 or 3 fall in the first group; every other value,
                            // including any unexpected one, falls in the second. The two filters
                            // are complementary, so each imputation is counted exactly once.
                            var sociosAfectos = imputaciones.Where(p => p.TipoPersona == 1 || p.TipoPersona == 2 || p.TipoPersona == 3);
                            var sociosNoAfectos = imputaciones.Where(p => p.TipoPersona != 1 && p.TipoPersona != 2 && p.TipoPersona != 3);
                            if (sociosAfectos.Any()) // Socios Afectos
                            {
                                // Example: imputations of 300 (type 1), 200 (type 2) and 500 (type
                                // 4) on one row give a 1683 row of 500 and a 1682 row of 500. The
                                // item amount itself is not used in this branch.
                                concepto = 1683;
                                Ddjj1926Dto agregado = new Ddjj1926Dto();
                                agregado.NodoDesc = nodo.Descripcion;
                                // Any() above guarantees that First() finds an element. The row
                                // points to the first imputation's id even though its amount is
                                // the sum of the group.
                                agregado.IdOrigen = sociosAfectos.First().IdImputacionSocio;
                                agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.PPUAAccionista;                                
                                agregado.Concepto = concepto;
                                agregado.DescripcionAjuste = desc;
                                agregado.IdCuenta = nodo.CodigoAnexoSii;
                                // Null MontoImputado values count as 0 in the sum.
                                agregado.MontoAjuste = sociosAfectos.Sum(p=>p.MontoImputado.GetValueOrDefault());
                                agregado.TipoAjuste = nodo.TipoAjuste;
                                agregado.Orden = nodo.Orden;
                                agregado.Parent = nodo.Parent;
                                agregado.Nivel = nodo.Nivel;
                                if (agregado.MontoAjuste != 0)  ListDto.Add(agregado);                                
                            }
                            // This is checked independently of the first group, so one grid row
                            // can yield both a 1683 and a 1682 row.
                            if (sociosNoAfectos.Any()) // Socios NO Afectos
                            {
                                concepto = 1682;
                                Ddjj1926Dto agregado = new Ddjj1926Dto();
                                agregado.NodoDesc = nodo.Descripcion;
                                agregado.IdOrigen = sociosNoAfectos.First().IdImputacionSocio;
                                agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.PPUAAccionista;
                                agregado.Concepto = concepto;
                                agregado.DescripcionAjuste = desc;
                                agregado.IdCuenta = nodo.CodigoAnexoSii;
                                agregado.MontoAjuste = sociosNoAfectos.Sum(p => p.MontoImputado.GetValueOrDefault());
                                agregado.TipoAjuste = nodo.TipoAjuste;
                                agregado.Orden = nodo.Orden;
                                agregado.Parent = nodo.Parent;
                                agregado.Nivel = nodo.Nivel;
                                if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                            }
                        }
                        else  // NO HAY IMPUTACION
                        {
                            // Without imputations the whole row amount is reported under 1682, and
                            // the item cell (not an imputation) is recorded as the origin.
                            concepto = 1682;
                            Ddjj1926Dto agregado = new Ddjj1926Dto();
                            agregado.NodoDesc = nodo.Descripcion;
                            agregado.IdOrigen = monto.IdItemValor;
                            agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.PPUAEmpresa;
                            agregado.Concepto = concepto;
                            agregado.DescripcionAjuste = desc;
                            agregado.IdCuenta = nodo.CodigoAnexoSii;
                            agregado.MontoAjuste = System.Convert.ToInt64(monto.Valor);
                            agregado.TipoAjuste = nodo.TipoAjuste;
                            agregado.Orden = nodo.Orden;
                            agregado.Parent = nodo.Parent;
                            agregado.Nivel = nodo.Nivel;
                            if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                        }
                    }
                }

                // Template 22 nodes report their own accumulated total as one row, and the node's
                // Id serves as the origin.
                if (nodo.IdPlantilla == 22) //ISFUT Pagado en F50:
                {
                    Ddjj1926Dto agregado = new Ddjj1926Dto();
                    agregado.NodoDesc = nodo.Descripcion;
                    agregado.IdOrigen = nodo.Id;
                    agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.IsfutPagado;
                    agregado.Concepto = nodo.Concepto;
                    agregado.DescripcionAjuste = "ISFUT Pagado en F50";
                    agregado.IdCuenta = nodo.CodigoAnexoSii;
                    agregado.MontoAjuste = nodo.MontoTotalAcum.GetValueOrDefault();
                    agregado.TipoAjuste = nodo.TipoAjuste;
                    agregado.Orden = nodo.Orden;
                    agregado.Parent = nodo.Parent;
                    agregado.Nivel = nodo.Nivel;
                    if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                }

                // A node belongs to a named group when its Id is among the ids that
                // GetNodosPorNombre returns for that name. The simple single-row groups below all
                // copy the node total under a fixed description.
                if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("PerdidaTribArrastre")))
                {
                    Ddjj1926Dto agregado = new Ddjj1926Dto();
                    agregado.NodoDesc = nodo.Descripcion;
                    agregado.IdOrigen = nodo.Id;
                    agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.GenericoNodo;
                    agregado.Concepto = nodo.Concepto;
                    agregado.DescripcionAjuste = "Pérdida tributaria de Arrastre";
                    agregado.IdCuenta = nodo.CodigoAnexoSii;
                    agregado.MontoAjuste = nodo.MontoTotalAcum.GetValueOrDefault();
                    agregado.TipoAjuste = nodo.TipoAjuste;
                    agregado.Orden = nodo.Orden;
                    agregado.Parent = nodo.Parent;
                    agregado.Nivel = nodo.Nivel;
                    if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                }

                if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("DepreciacionFinanciera")))
                {
                    Ddjj1926Dto agregado = new Ddjj1926Dto();
                    agregado.NodoDesc = nodo.Descripcion;
                    agregado.IdOrigen = nodo.Id;
                    agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.GenericoNodo;
                    agregado.Concepto = nodo.Concepto;
                    agregado.DescripcionAjuste = "Depreciación Financiera";
                    agregado.IdCuenta = nodo.CodigoAnexoSii;
                    agregado.MontoAjuste = nodo.MontoTotalAcum.GetValueOrDefault();
                    agregado.TipoAjuste = nodo.TipoAjuste;
                    agregado.Orden = nodo.Orden;
                    agregado.Parent = nodo.Parent;
                    agregado.Nivel = nodo.Nivel;
                    if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                }

                if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("DepreciacionNormal")))
                {
                    Ddjj1926Dto agregado = new Ddjj1926Dto();
                    agregado.NodoDesc = nodo.Descripcion;
                    agregado.IdOrigen = nodo.Id;
                    agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.GenericoNodo;
                    agregado.Concepto = nodo.Concepto;
                    agregado.DescripcionAjuste = "Depreciación Tributaria Normal";
                    agregado.IdCuenta = nodo.CodigoAnexoSii;
                    agregado.MontoAjuste = nodo.MontoTotalAcum.GetValueOrDefault();
                    agregado.TipoAjuste = nodo.TipoAjuste;
                    agregado.Orden = nodo.Orden;
                    agregado.Parent = nodo.Parent;
                    agregado.Nivel = nodo.Nivel;
                    if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                }

                if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("DepreciacionAcelerada")))
                {
                    // Depreciation rows come from the contributor's DDAN record, not from the node
                    // total. Without a record, the node adds nothing here.
                    var ddan = DdanBll.ObtenerDdan(null, VarGlobal.IdContribuyente);
                    if (ddan != null)
                    {
                        // Only strictly positive amounts produce rows, so a negative value is
                        // skipped before the general zero check.
                        if (ddan.BienesDepAce1Ter > 0) // dep acelerada 1/3
                        {
                            Ddjj1926Dto agregado = new Ddjj1926Dto();
                            agregado.NodoDesc = nodo.Descripcion;
                            agregado.IdOrigen = (int)Ddjj1926IdOrigenDep.DepAccTercio;
                            agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.Depreciaciones;
                            agregado.Concepto = nodo.Concepto;
                            agregado.DescripcionAjuste = "Depreciación Tributaria Acelerada";
                            agregado.IdCuenta = nodo.CodigoAnexoSii;
                            agregado.MontoAjuste = ddan.BienesDepAce1Ter;
                            agregado.TipoAjuste = nodo.TipoAjuste;
                            agregado.Orden = nodo.Orden;
                            agregado.Parent = nodo.Parent;
                            agregado.Nivel = nodo.Nivel;
                            if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                        }
                        // The one-tenth row uses a fixed IdCuenta instead of the node's code; the
                        // join can still replace it when a matching saved row exists.
                        if (ddan.BienesDepAce1Dec > 0) // Dep acelerada 1/10
                        {
                            Ddjj1926Dto agregado = new Ddjj1926Dto();
                            agregado.NodoDesc = nodo.Descripcion;
                            agregado.IdOrigen = (int)Ddjj1926IdOrigenDep.DepAccDecimo;
                            agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.Depreciaciones;
                            agregado.Concepto = nodo.Concepto;
                            agregado.DescripcionAjuste = "Depreciación Tributaria Acelerada a 1/10";
                            agregado.IdCuenta = "5.01.05.20";
                            agregado.MontoAjuste = ddan.BienesDepAce1Dec;
                            agregado.TipoAjuste = nodo.TipoAjuste;
                            agregado.Orden = nodo.Orden;
                            agregado.Parent = nodo.Parent;
                            agregado.Nivel = nodo.Nivel;
                            if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                        }
                    }
                }

                if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("DepreciacionIntantanea")))
                {
                    var ddan = DdanBll.ObtenerDdan(null, VarGlobal.IdContribuyente);
                    if (ddan != null)
                    {
                        // Each of the three instant-depreciation amounts gives its own row with
                        // its own fixed account code, all under the node's Concepto.
                        if (ddan.BienesDepInst50 > 0) // dep instantanea 50%
                        {
                            Ddjj1926Dto agregado = new Ddjj1926Dto();
                            agregado.NodoDesc = nodo.Descripcion;
                            agregado.IdOrigen = (int)Ddjj1926IdOrigenDep.DepInst50Art20TerLey21210;
                            agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.Depreciaciones;
                            agregado.Concepto = nodo.Concepto;
                            agregado.DescripcionAjuste = "Dep. instantánea por el 50% (Art. 21 Trans. Ley 21.210)";
                            agregado.IdCuenta = "5.01.05.21";
                            agregado.MontoAjuste = ddan.BienesDepInst50;
                            agregado.TipoAjuste = nodo.TipoAjuste;
                            agregado.Orden = nodo.Orden;
                            agregado.Parent = nodo.Parent;
                            agregado.Nivel = nodo.Nivel;
                            if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                        }
                        if (ddan.BienesDepInst100 > 0) // dep instantanea 100%
                        {
                            Ddjj1926Dto agregado = new Ddjj1926Dto();
                            agregado.NodoDesc = nodo.Descripcion;
                            agregado.IdOrigen = (int)Ddjj1926IdOrigenDep.DepInst100Art21Ley21210;
                            agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.Depreciaciones;
                            agregado.Concepto = nodo.Concepto;
                            agregado.DescripcionAjuste = "Dep. instantánea por el 100% (Art. 21 Trans. Ley 21.210)";
                            agregado.IdCuenta = "5.01.05.22";
                            agregado.MontoAjuste = ddan.BienesDepInst100;
                            agregado.TipoAjuste = nodo.TipoAjuste;
                            // Orden is fixed at 4 here and at 5 in the next block, instead of the
                            // node's Orden, which sets where these rows fall among rows sharing
                            // Nivel and Parent in the final sort.
                            agregado.Orden = 4;
                            agregado.Parent = nodo.Parent;
                            agregado.Nivel = nodo.Nivel;
                            if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                        }
                        if (ddan.DepInst100Bis > 0) // dep instantanea 100% Bis
                        {
                            Ddjj1926Dto agregado = new Ddjj1926Dto();
                            agregado.NodoDesc = nodo.Descripcion;
                            agregado.IdOrigen = (int)Ddjj1926IdOrigenDep.DepInst100Art21Ley21210;
                            agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.Depreciaciones;
                            agregado.Concepto = nodo.Concepto;
                            agregado.DescripcionAjuste = "Dep. instantánea por el 100% (Art. 21 bis Trans. Ley 21.210)";
                            agregado.IdCuenta = "5.01.05.23";
                            agregado.MontoAjuste = ddan.DepInst100Bis;
                            agregado.TipoAjuste = nodo.TipoAjuste;
                            agregado.Orden = 5;
                            agregado.Parent = nodo.Parent;
                            agregado.Nivel = nodo.Nivel;
                            if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                        }
                    }
                }

                if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("PartPerAfecContaCompleta")))
                {
                    // The perceptions for the RegistroSeguimiento regime are fetched each time a
                    // node of this group is visited, then filtered by the paying company's regime.
                    var nodos = PercepcionesBll.ObtenerPercepcion(null, VarGlobal.IdContribuyente, (int)HrRegimen.RegistroSeguimiento); //Percepciones
                    foreach (var percepcion in nodos)
                    {
                        // Only companies in the two RegimenGeneral types count for full-accounting
                        // participations.
                        if (percepcion.TipoRegimenEmpresa == (int)TipoRegimenUsuario.RegimenGeneralVenta || percepcion.TipoRegimenEmpresa == (int)TipoRegimenUsuario.RegimenGeneralRenta)
                        {
                            // Four affected fields are summed with nulls taken as 0. Example:
                            // 1,000 + 0 + 250 + null gives 1,250.
                            long monto = percepcion.AfecCredAnio.GetValueOrDefault() + percepcion.AfecCredAnioAnt.GetValueOrDefault() + percepcion.AfecIdpcVol.GetValueOrDefault() + percepcion.AfecSinCred.GetValueOrDefault();
                            Ddjj1926Dto agregado = new Ddjj1926Dto();
                            agregado.NodoDesc = nodo.Descripcion;
                            agregado.IdOrigen = percepcion.Id;
                            agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.Percepciones;
                            agregado.Concepto = nodo.Concepto;
                            // The description embeds the date in the current culture's short
                            // format, plus the formatted RUT.
                            agregado.DescripcionAjuste = "Retiro o dividendo, día " + percepcion.Fecha.ToShortDateString() + " Rut " + percepcion.RutEmpFormat;
                            agregado.IdCuenta = nodo.CodigoAnexoSii;
                            agregado.MontoAjuste = monto;
                            agregado.TipoAjuste = nodo.TipoAjuste;
                            agregado.Orden = nodo.Orden;
                            agregado.Parent = nodo.Parent;
                            agregado.Nivel = nodo.Nivel;
                            if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                        }
                    }
                }

                // Simplified-accounting participations take perceptions from the five regime types
                // listed below and sum a different set of eight fields.
                if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("PartContabSimplificada")))
                {
                    var nodos = PercepcionesBll.ObtenerPercepcion(null, VarGlobal.IdContribuyente, (int)HrRegimen.RegistroSeguimiento); //Percepciones
                    foreach (var percepcion in nodos)
                    {
                        if (percepcion.TipoRegimenEmpresa == (int)TipoRegimenUsuario.PropyPGA
                            || percepcion.TipoRegimenEmpresa == (int)TipoRegimenUsuario.Prop14a
                            || percepcion.TipoRegimenEmpresa == (int)TipoRegimenUsuario.Mixta
                            || percepcion.TipoRegimenEmpresa == (int)TipoRegimenUsuario.Fuente14
                            || percepcion.TipoRegimenEmpresa == (int)TipoRegimenUsuario.InmoAgricola)
                        {
                            // Eight income fields are summed with nulls taken as 0, so a
                            // perception with every field null gives 0 and is dropped.
                            long monto = percepcion.IngRtaAtribRap.GetValueOrDefault() + percepcion.IngRtaPerc.GetValueOrDefault() + percepcion.ExeDisDespro.GetValueOrDefault() + percepcion.IngRtaAtribIsfut.GetValueOrDefault() + percepcion.Ren1983AfecISFUT.GetValueOrDefault() + percepcion.RenExeIGC.GetValueOrDefault() + percepcion.RtaEx.GetValueOrDefault() + percepcion.IngNoRta.GetValueOrDefault();
                            Ddjj1926Dto agregado = new Ddjj1926Dto();
                            agregado.NodoDesc = nodo.Descripcion;
                            agregado.IdOrigen = percepcion.Id;
                            agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.Percepciones;
                            agregado.Concepto = nodo.Concepto;
                            agregado.DescripcionAjuste = "Retiro o dividendo, día " + percepcion.Fecha.ToShortDateString() + " Rut " + percepcion.RutEmpFormat;
                            agregado.IdCuenta = nodo.CodigoAnexoSii;
                            agregado.MontoAjuste = monto;
                            agregado.TipoAjuste = nodo.TipoAjuste;
                            agregado.Orden = nodo.Orden;
                            agregado.Parent = nodo.Parent;
                            agregado.Nivel = nodo.Nivel;
                            if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                        }
                        
                    }
                }

                // PpuaDeduc reports its node total as one generic row under the fixed description
                // PPUA.
                if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("PpuaDeduc")))
                {
                    Ddjj1926Dto agregado = new Ddjj1926Dto();
                    agregado.NodoDesc = nodo.Descripcion;
                    agregado.IdOrigen = nodo.Id;
                    agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.GenericoNodo;
                    agregado.Concepto = nodo.Concepto;
                    agregado.DescripcionAjuste = "PPUA";
                    agregado.IdCuenta = nodo.CodigoAnexoSii;
                    agregado.MontoAjuste = nodo.MontoTotalAcum.GetValueOrDefault();
                    agregado.TipoAjuste = nodo.TipoAjuste;
                    agregado.Orden = nodo.Orden;
                    agregado.Parent = nodo.Parent;
                    agregado.Nivel = nodo.Nivel;
                    if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                }

                #endregion                

                #region NODOS ESPECIALES

                // Template 13 nodes with Concepto 0 build rows from provisioned expenses, not item
                // grids, and apply the same partner split as template 12 but per expense. An empty
                // list runs continue, which skips the remaining blocks for the node.
                if (nodo.Concepto == 0 && nodo.IdPlantilla == 13) //Agregados Saldo por pagar
                {
                    var nodos = GastosProvisionadosBll.ObtenerGastoProvisionados(nodo.IdEstructuraContrib); //Agregados Saldo por pagar
                    if (!nodos.Any()) continue;
                    foreach (var reajuPpm in nodos)
                    {
                        int concepto = 0;
                        // ListaImputacionSocios must not be null for this call. An expense without
                        // imputations is reported whole under 1682 using MontoPagadoAct.
                        if (reajuPpm.ListaImputacionSocios.Any()) // SI HAY IMPUTACION: PN Directos o Indirectos
                        {
                            var sociosAfectos = reajuPpm.ListaImputacionSocios.Where(p => p.TipoPersona == 1 || p.TipoPersona == 2 || p.TipoPersona == 3);
                            var sociosNoAfectos = reajuPpm.ListaImputacionSocios.Where(p => p.TipoPersona != 1 && p.TipoPersona != 2 && p.TipoPersona != 3);
                            if (sociosAfectos.Any()) // Socios Afectos
                            {
                                concepto = 1683;
                                Ddjj1926Dto agregado = new Ddjj1926Dto();
                                agregado.NodoDesc = nodo.Descripcion;
                                agregado.IdOrigen = sociosAfectos.First().IdImputacionSocio;
                                agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.PPUAAccionista;
                                agregado.Concepto = concepto;
                                agregado.DescripcionAjuste = reajuPpm.Descripcion;
                                agregado.IdCuenta = nodo.CodigoAnexoSii;
                                // The amount is the sum of the group's imputed amounts, not the
                                // expense's paid amount.
                                agregado.MontoAjuste = sociosAfectos.Sum(p => p.MontoImputado.GetValueOrDefault());
                                agregado.TipoAjuste = nodo.TipoAjuste;
                                agregado.Orden = nodo.Orden;
                                agregado.Parent = nodo.Parent;
                                agregado.Nivel = nodo.Nivel;
                                if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                            }
                            if (sociosNoAfectos.Any()) // Socios NO Afectos
                            {
                                concepto = 1682;
                                Ddjj1926Dto agregado = new Ddjj1926Dto();
                                agregado.NodoDesc = nodo.Descripcion;
                                agregado.IdOrigen = sociosNoAfectos.First().IdImputacionSocio;
                                agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.PPUAAccionista;
                                agregado.Concepto = concepto;
                                agregado.DescripcionAjuste = reajuPpm.Descripcion;
                                agregado.IdCuenta = nodo.CodigoAnexoSii;
                                agregado.MontoAjuste = sociosNoAfectos.Sum(p => p.MontoImputado.GetValueOrDefault());
                                agregado.TipoAjuste = nodo.TipoAjuste;
                                agregado.Orden = nodo.Orden;
                                agregado.Parent = nodo.Parent;
                                agregado.Nivel = nodo.Nivel;
                                if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                            }
                        }
                        else  // NO HAY IMPUTACION
                        {
                            concepto = 1682;
                            Ddjj1926Dto agregado = new Ddjj1926Dto();
                            agregado.NodoDesc = nodo.Descripcion;
                            // Without imputations the expense itself is the origin, with
                            // TipoOrigen GastosProvisionados rather than PPUAAccionista.
                            agregado.IdOrigen = reajuPpm.Id;
                            agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.GastosProvisionados;
                            agregado.Concepto = concepto;
                            agregado.DescripcionAjuste = reajuPpm.Descripcion;
                            agregado.IdCuenta = nodo.CodigoAnexoSii;
                            agregado.MontoAjuste = reajuPpm.MontoPagadoAct.GetValueOrDefault();
                            agregado.TipoAjuste = nodo.TipoAjuste;
                            agregado.Orden = nodo.Orden;
                            agregado.Parent = nodo.Parent;
                            agregado.Nivel = nodo.Nivel;
                            if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                        }
                    }
                }
                
                // Reinvested-profit deduction nodes copy their total under a fixed description.
                if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("DedUtilidadesReinv")))
                {
                    Ddjj1926Dto agregado = new Ddjj1926Dto();
                    agregado.NodoDesc = nodo.Descripcion;
                    agregado.IdOrigen = nodo.Id;
                    agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.GenericoNodo;
                    agregado.Concepto = nodo.Concepto;
                    agregado.DescripcionAjuste = "Rebaja según Letra E, artículo 14 LIR";
                    agregado.IdCuenta = nodo.CodigoAnexoSii;
                    agregado.MontoAjuste = nodo.MontoTotalAcum.GetValueOrDefault();
                    agregado.TipoAjuste = nodo.TipoAjuste;
                    agregado.Orden = nodo.Orden;
                    agregado.Parent = nodo.Parent;
                    agregado.Nivel = nodo.Nivel;
                    if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                }

                // Four credit groups share one row template. The description is picked by the
                // later if-statements, so if a node sat in several groups the last matching one
                // would set the text.
                if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("CredIDPCRetirosDividendos")) ||
                    nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("CredIgcIaRetDiv")) ||
                    nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("CredIDPCPermanentesPasivas")) ||
                    nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("CredIDPCMarcasAsesorias")))
                {
                    Ddjj1926Dto agregado = new Ddjj1926Dto();
                    agregado.NodoDesc = nodo.Descripcion;
                    agregado.IdOrigen = nodo.Id;
                    agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.GenericoNodo;
                    agregado.Concepto = nodo.Concepto;
                    if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("CredIDPCRetirosDividendos"))) agregado.DescripcionAjuste = "Créd. contra IDPC por Retiros o Dividendos Ext.";
                    if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("CredIgcIaRetDiv"))) agregado.DescripcionAjuste = "Créd. contra IGC o IA por Retiros o Dividendos Ext.";
                    if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("CredIDPCPermanentesPasivas"))) agregado.DescripcionAjuste = "Créd. contra IDPC por E.P. y/o Rentas Pasivas";
                    if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("CredIDPCMarcasAsesorias"))) agregado.DescripcionAjuste = "Crédito contra IDPC por marcas, asesorías, etc.";
                    agregado.IdCuenta = nodo.CodigoAnexoSii;
                    agregado.MontoAjuste = nodo.MontoTotalAcum.GetValueOrDefault();
                    agregado.TipoAjuste = nodo.TipoAjuste;
                    agregado.Orden = nodo.Orden;
                    agregado.Parent = nodo.Parent;
                    agregado.Nivel = nodo.Nivel;
                    if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                }

                // Donation rows are selected by the node's parent, not its Id: every child of the
                // three donation parents gives one row per donation detail.
                if (nodo.Parent.In(DrareNor.Constantes.GetNodosPorNombreWithNulls("Donaciones")) ||
                    nodo.Parent.In(DrareNor.Constantes.GetNodosPorNombreWithNulls("DonacionesRebajaAceptGto")) ||
                    nodo.Parent.In(DrareNor.Constantes.GetNodosPorNombreWithNulls("DonacionesArt21")))
                {
                    var donacionesList = DonacionBll.ObtenerDonacionDetalleByEstructura(nodo.Id);
                    foreach (var don in donacionesList)
                    {
                        // The row is prepared before the type test and added only by the branch
                        // whose TipoGrupoDonacion matches with a nonzero amount of its own kind.
                        Ddjj1926Dto agregado = new Ddjj1926Dto();
                        agregado.NodoDesc = nodo.Descripcion;
                        agregado.IdOrigen = don.Id;
                        agregado.Concepto = nodo.Concepto;
                        agregado.DescripcionAjuste = don.PsDescripcion;
                        agregado.IdCuenta = nodo.CodigoAnexoSii;
                        agregado.TipoAjuste = nodo.TipoAjuste;
                        agregado.Orden = nodo.Orden;
                        agregado.Parent = nodo.Parent;
                        agregado.Nivel = nodo.Nivel;
                        // The else-if chain means each donation detail contributes at most one
                        // row, and its type fixes both the amount field and the TipoOrigen.
                        if (don.TipoGrupoDonacion == (int)DrareNor.Constantes.TipoGrupoDonacion.TotalDonacion && don.PsMontoActualizado.GetValueOrDefault() != 0)
                        {
                            agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.Donaciones;
                            agregado.MontoAjuste = don.PsMontoActualizado.GetValueOrDefault();
                            if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                        }
                        else if (don.TipoGrupoDonacion == (int)DrareNor.Constantes.TipoGrupoDonacion.GastoAceptado && don.MontoGastoAceptadoAct.GetValueOrDefault() != 0)
                        {
                            agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.GastoRebaja;
                            agregado.MontoAjuste = don.MontoGastoAceptadoAct.GetValueOrDefault();
                            if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                        }
                        else if (don.TipoGrupoDonacion == (int)DrareNor.Constantes.TipoGrupoDonacion.GastoAfecto && don.MontoGastoAfectoAct.GetValueOrDefault() != 0)
                        {
                            // Affected expenses carry a concept from partner imputations. With
                            // DonacionesPlus the imputations come from the full donation list
                            // loaded at the start; otherwise they come from the detail's own list.
                            if (VarGlobal.DonacionesPlus)
                            {
                                int concepto = 0;
                                // Exactly one donation in listGastoDon must have Id equal to the
                                // detail's IdDonacion; none yields null and two throw.
                                var imputaciones = listGastoDon.Where(p => p.Id == don.IdDonacion).SingleOrDefault().ListaImputacionSocios;
                                if (imputaciones.Any())
                                {
                                    var sociosAfectos = imputaciones.Where(p => p.TipoPersona == 1 || p.TipoPersona == 2 || p.TipoPersona == 3);
                                    var sociosNoAfectos = imputaciones.Where(p => p.TipoPersona != 1 && p.TipoPersona != 2 && p.TipoPersona != 3);
                                    // The second assignment runs after the first, so 1683 survives
                                    // only when every imputation is of type 1, 2 or 3. Example:
                                    // types 1 and 5 give 1682.
                                    if (sociosAfectos.Any()) concepto = 1683;
                                    if (sociosNoAfectos.Any()) concepto = 1682;
                                }
                                else
                                {
                                    concepto = 1682;
                                }

                                agregado.Concepto = concepto;
                                agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.GastosAfectos;
                                agregado.MontoAjuste = don.MontoGastoAfectoAct.GetValueOrDefault();
                                if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                            }
                            else
                            {
                                if (VarGlobal.DonacionesPlus == false)
                                {
                                    int concepto = 0;
                                    // Same concept rule as the DonacionesPlus branch, read from
                                    // the detail's own imputations. No imputations means 1682.
                                    if (don.ListaImputacionSocios.Any())
                                    {
                                        var sociosAfectos = don.ListaImputacionSocios.Where(p => p.TipoPersona == 1 || p.TipoPersona == 2 || p.TipoPersona == 3);
                                        var sociosNoAfectos = don.ListaImputacionSocios.Where(p => p.TipoPersona != 1 && p.TipoPersona != 2 && p.TipoPersona != 3);
                                        if (sociosAfectos.Any()) concepto = 1683;
                                        if (sociosNoAfectos.Any()) concepto = 1682;
                                    }
                                    else
                                    {
                                        concepto = 1682;
                                    }

                                    agregado.Concepto = concepto;
                                    agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.GastosAfectos;
                                    agregado.MontoAjuste = don.MontoGastoAfectoAct.GetValueOrDefault();
                                    if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                                }
                            }
                        }
                    }
                }

                // The deferred-income node uses its own description text as the row description.
                if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("Ingresodiferidocambioregimen")))
                {
                    Ddjj1926Dto agregado = new Ddjj1926Dto();
                    agregado.NodoDesc = nodo.Descripcion;
                    agregado.IdOrigen = nodo.Id;
                    agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.GenericoNodo;
                    agregado.Concepto = nodo.Concepto;
                    agregado.DescripcionAjuste = nodo.Descripcion;
                    agregado.IdCuenta = nodo.CodigoAnexoSii;
                    agregado.MontoAjuste = nodo.MontoTotalAcum.GetValueOrDefault();
                    agregado.TipoAjuste = nodo.TipoAjuste;
                    agregado.Orden = nodo.Orden;
                    agregado.Parent = nodo.Parent;
                    agregado.Nivel = nodo.Nivel;
                    if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                }



                // Monetary-correction nodes with Concepto 0 expand their item grid, like the first
                // block, but choose concept and adjustment type by group instead of copying them
                // from the node.
                if (nodo.Concepto == 0 && (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("CorrMonetariaCapitalPropio"))
                    || nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("CorrMonetariaActivosNoMonetarios"))
                    || nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("DedVarCorrMonCapitalPropioInicial"))
                    || nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("DedVarCorrMonAumentosCapPropio"))
                    || nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("DedVarCorrMonPasivosNoMonetarios"))))
                {
                    var items = ItemBll.ObtenerItemsValor(nodo.IdEstructuraContrib);
                    // As in the other grid blocks, an empty item list skips this node's remaining
                    // blocks.
                    if (!items.Any()) continue;
                    
                    // Detalle de ajustes
                    int idColMonto = MapeoPlantillaMonto(nodo.IdPlantilla ?? 0);
                    int idColDesc = MapeoPlantillaDesc(nodo.IdPlantilla ?? 0);
                    var listDet = items.GroupBy(p => p.Fila).Select(group => new { NumFila = group.Key, Count = group.Count(), Items = group.ToList() });
                    foreach (var det in listDet)
                    {
                        var monto = det.Items.Where(p => p.Id == idColMonto).SingleOrDefault();
                        var desc = det.Items.Where(p => p.Id == idColDesc).SingleOrDefault().Valor;
                        int concepto = 0;
                        int tipoAjuste = 0;

                        // The two correction groups get concept 1674 and TipoAjuste 1. The three
                        // deduction groups below get 1673 and TipoAjuste 2. The outer condition
                        // ensures one of them matches.
                        if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("CorrMonetariaCapitalPropio")) 
                            || nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("CorrMonetariaActivosNoMonetarios")))
                        {
                            concepto = 1674;
                            tipoAjuste = 1;
                        }
                        if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("DedVarCorrMonCapitalPropioInicial")) 
                            || nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("DedVarCorrMonAumentosCapPropio")) 
                            || nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("DedVarCorrMonPasivosNoMonetarios")))
                        {
                            concepto = 1673;
                            tipoAjuste = 2;
                        }

                        Ddjj1926Dto agregado = new Ddjj1926Dto();
                        agregado.NodoDesc = nodo.Descripcion;
                        agregado.IdOrigen = monto.IdItemValor;
                        agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.Ajustabilidad;
                        agregado.Concepto = concepto;
                        agregado.DescripcionAjuste = desc;
                        agregado.IdCuenta = nodo.CodigoAnexoSii;
                        agregado.MontoAjuste = System.Convert.ToInt64(monto.Valor);
                        // TipoAjuste comes from the group choice above, not from the node; every
                        // other block copies the node's value.
                        agregado.TipoAjuste = tipoAjuste;
                        agregado.Orden = nodo.Orden;
                        agregado.Parent = nodo.Parent;
                        agregado.Nivel = nodo.Nivel;
                        if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                    }
                }

                // The prior-year voluntary IDPC base is copied from the node total under a fixed
                // description.
                if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("BaseAfectaIdpcVolAnioAnt")))
                {
                    Ddjj1926Dto agregado = new Ddjj1926Dto();
                    agregado.NodoDesc = nodo.Descripcion;
                    agregado.IdOrigen = nodo.Id;
                    agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.GenericoNodo;
                    agregado.Concepto = nodo.Concepto;
                    agregado.DescripcionAjuste = "Base IDPC Voluntario Pagado Año Anterior";
                    agregado.IdCuenta = nodo.CodigoAnexoSii;
                    agregado.MontoAjuste = nodo.MontoTotalAcum.GetValueOrDefault();
                    agregado.TipoAjuste = nodo.TipoAjuste;
                    agregado.Orden = nodo.Orden;
                    agregado.Parent = nodo.Parent;
                    agregado.Nivel = nodo.Nivel;
                    if (agregado.MontoAjuste != 0) ListDto.Add(agregado);
                }

                #endregion
            }

            // Percepciones - Créditos Usados & Dividendos Absorbidos PPUA
            var nodoPpuaResul = listEstructuraBase.SingleOrDefault(p => p.Id.In(DrareNor.Constantes.GetNodosPorNombre("PpuaResul")));
            // SingleOrDefault expects at most one PpuaResul node in the structure; two would
            // throw. Absorbed PPUA rows need that node for their description, parent and order.
            if (nodoPpuaResul != null)
            {
                // Perceptions from all regimes are fetched (null filter) and kept only for the
                // PropyPGA and Prop14a types.
                var percepciones = PercepcionesBll.ObtenerPercepcion(null, VarGlobal.IdContribuyente, null).ToList();
                percepciones = percepciones.Where(p => p.TipoRegimenEmpresa == (int)TipoRegimenUsuario.PropyPGA || p.TipoRegimenEmpresa == (int)TipoRegimenUsuario.Prop14a).ToList();
                if (percepciones.Any())
                {
                    // Dividendos Absorbidos PPUA
                    long divPpua = percepciones.Sum(per => per.AfecCredAnioPpua.GetValueOrDefault() + per.AfecCredAnioAntPpua.GetValueOrDefault() + per.AfecIdpcVolPpua.GetValueOrDefault() + per.AfecSinCredPpua.GetValueOrDefault());
                    // Credit absorption sums eight PPUA credit fields across all kept perceptions,
                    // with nulls taken as 0.
                    long credPpua = percepciones.Sum(per => per.SacNsrSinDevPpua.GetValueOrDefault() + per.SacNsrConDevPpua.GetValueOrDefault() + per.SacSrSinDevPpua.GetValueOrDefault() + per.SacSrConDevPpua.GetValueOrDefault() + per.SacAnioAntConDevPpua.GetValueOrDefault() + per.SacAnioAntSinDevPpua.GetValueOrDefault() + per.NoSujetoSDDevPpua.GetValueOrDefault() + per.NoSujetoCDDevPpua.GetValueOrDefault());
                    // Only a positive total adds a row and updates the RLI node; a zero or
                    // negative sum leaves both untouched.
                    if (divPpua > 0)
                    {
                        Ddjj1926Dto agregado = new Ddjj1926Dto();
                        agregado.NodoDesc = nodoPpuaResul.Descripcion;
                        agregado.IdOrigen = (int)Ddjj1926IdOrigenPPuaAbs.DividendosAbs;
                        agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.PPUAPercepciones;
                        agregado.Concepto = 1155;
                        agregado.DescripcionAjuste = "Dividendos o retiros absorbidos con PT";
                        agregado.IdCuenta = nodoPpuaResul.CodigoAnexoSii;
                        agregado.MontoAjuste = divPpua;
                        agregado.TipoAjuste = nodoPpuaResul.TipoAjuste;
                        agregado.Orden = nodoPpuaResul.Orden;
                        agregado.Parent = nodoPpuaResul.Parent;
                        // Nivel 9999 sorts these rows after every structure node of lower level in
                        // the final ordering.
                        agregado.Nivel = 9999;
                        if (agregado.MontoAjuste != 0) ListDto.Add(agregado);

                        // Side effect: the absorbed dividend total is written to the named RLI
                        // node, so each run of this generator updates stored data.
                        FuncionesDB.ActualizarNodoRLI(divPpua, "DividendosORetirosAfectosAbsorbidosPorLaPT");
                    }
                    // Créditos Absorbidos
                    if (credPpua > 0)
                    {
                        Ddjj1926Dto agregado = new Ddjj1926Dto();
                        agregado.NodoDesc = nodoPpuaResul.Descripcion;
                        agregado.IdOrigen = (int)Ddjj1926IdOrigenPPuaAbs.IncrementoEmpAbs;
                        agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.PPUAPercepciones;
                        agregado.Concepto = 1156;
                        agregado.DescripcionAjuste = "Incremento por crédito absorbido con PT";
                        // This row uses a fixed account code instead of the PpuaResul node's code;
                        // its origin key still allows the join to replace it.
                        agregado.IdCuenta = "5.04.01.12";
                        agregado.MontoAjuste = credPpua;
                        agregado.TipoAjuste = nodoPpuaResul.TipoAjuste;
                        agregado.Orden = nodoPpuaResul.Orden;
                        agregado.Parent = nodoPpuaResul.Parent;
                        agregado.Nivel = 9999;
                        if (agregado.MontoAjuste != 0) ListDto.Add(agregado);

                        // The absorbed-credit total is written to its own named RLI node, in the
                        // same way as the dividends above.
                        FuncionesDB.ActualizarNodoRLI(credPpua, "IncrementoPorCreditoAbsorbidoPorPT");
                    }
                }
            }

            // Nodo Resultado Balance
            var nodoFinanciero = listEstructuraBase.SingleOrDefault(p => p.Id.In(DrareNor.Constantes.GetNodosPorNombre("ResBalance")));
            // The financial result row is the ResBalance total plus the PpuaResul total when that
            // node exists. Example: 1,000,000 and -200,000 give 800,000.
            if (nodoFinanciero != null)
            {
                long divPpua = 0;
                if (nodoPpuaResul != null) divPpua = nodoPpuaResul.MontoTotalAcum.GetValueOrDefault();
                long montoFinal = nodoFinanciero.MontoTotalAcum.GetValueOrDefault() + divPpua;

                Ddjj1926Dto agregado = new Ddjj1926Dto();
                agregado.NodoDesc = "Resultado Financiero";
                agregado.IdOrigen = nodoFinanciero.Id;
                agregado.TipoOrigen = (int)Ddjj1926TipoOrigen.GenericoNodo;
                agregado.Concepto = null;
                agregado.DescripcionAjuste = "Resultado Financiero";
                agregado.IdCuenta = null;
                agregado.MontoAjuste = montoFinal;
                agregado.TipoAjuste = nodoFinanciero.TipoAjuste;
                agregado.Orden = nodoFinanciero.Orden;
                agregado.Parent = nodoFinanciero.Parent;
                agregado.Nivel = nodoFinanciero.Nivel;
                // This row is added even when its amount is 0. Its Concepto and IdCuenta are null,
                // so the join key can match only a saved row with a null Concepto.
                ListDto.Add(agregado);
            }

            // Saved annex rows supply account codes. GroupJoin with SelectMany and DefaultIfEmpty
            // is a left outer join on (IdOrigen, TipoOrigen, Concepto); a matching saved row
            // overrides IdCuenta, and no match keeps the computed code. A computed row with
            // several matching saved rows appears once per match.
            var AnexoBase = TraspasoDdjjDal.ObtenerAnexoSiiSecB();
            AnexoAll = ListDto.GroupJoin(
                        AnexoBase, lra => new { lra.IdOrigen, lra.TipoOrigen, lra.Concepto }, agu => new { agu.IdOrigen, agu.TipoOrigen, agu.Concepto }, (lra, ps) => new { lra, ps })
                        .SelectMany(b => b.ps.DefaultIfEmpty(), (b, p) => new Ddjj1926Dto
                        {
                            NodoDesc = b.lra.NodoDesc,
                            IdOrigen = b.lra.IdOrigen,
                            TipoOrigen = b.lra.TipoOrigen,
                            Concepto = b.lra.Concepto,
                            DescripcionAjuste = b.lra.DescripcionAjuste,
                            IdCuenta = p == null ? b.lra.IdCuenta : p.IdCuenta,
                            MontoAjuste = b.lra.MontoAjuste,
                            TipoAjuste = b.lra.TipoAjuste,
                            Orden = b.lra.Orden,
                            Parent = b.lra.Parent,
                            Nivel = b.lra.Nivel
                        }).ToList();

            // Ordenar por nivel y orden
            var lista = AnexoAll
                .OrderBy(p => p.Nivel)
                .ThenBy(p => p.Parent)
                .ThenBy(p => p.Orden)
                .ToList();
            // Rows are ordered by Nivel, then Parent, then Orden. OrderBy is stable, so rows with
            // equal keys keep the order in which the blocks added them.
            return lista;
        }

        /// <summary>
        /// Delegates the 1923 transfer directly to the data layer for the given contributor-company
        /// type.
        /// </summary>
        public static List<Ddjj1923Dto> Traspaso1923(int TipoContrSoc)
        {
            var lista = TraspasoDdjjDal.Traspaso1923(TipoContrSoc);
            return lista;
        }

        /// <summary>
        /// Returns the column id holding the amount for a template; any template not listed gives
        /// 0. Templates 30 and 31 reuse the AumentoCapitalPagado column, 29. The three mapping
        /// methods list the same templates, so for example ActivoAjustable has amount 26,
        /// description 25 and date 24.
        /// </summary>
        public static int MapeoPlantillaMonto(int idPlantilla)
        {
            int id = 0;
            switch (idPlantilla)
            {
                case (int)HrPlantilla.ActivoAjustable: id = 26; break;
                case (int)HrPlantilla.PasivoExigible: id = 18; break;
                case (int)HrPlantilla.CapPropioInicial: id = 23; break;
                case (int)HrPlantilla.AumentoCapitalPagado: id = 29; break;
                case (int)HrPlantilla.ActivoFijo: id = 33; break;
                case (int)HrPlantilla.PasivoVario: id = 36; break;
                case (int)HrPlantilla.PasivoVarioAgregado: id = 51; break;
                case 30: case 31: id = 29; break;
            }
            return id;
        }

        /// <summary>
        /// Returns the description column for a template, 0 when it is not listed; 30 and 31 share
        /// column 28 with AumentoCapitalPagado.
        /// </summary>
        public static int MapeoPlantillaDesc(int idPlantilla)
        {
            int id = 0;
            switch (idPlantilla)
            {
                case (int)HrPlantilla.ActivoAjustable: id = 25; break;
                case (int)HrPlantilla.PasivoExigible: id = 8; break;
                case (int)HrPlantilla.CapPropioInicial: id = 21; break;
                case (int)HrPlantilla.AumentoCapitalPagado: id = 28; break;
                case (int)HrPlantilla.ActivoFijo: id = 32; break;
                case (int)HrPlantilla.PasivoVario: id = 35; break;
                case (int)HrPlantilla.PasivoVarioAgregado: id = 50; break;
                case 30: case 31: id = 28; break;
            }
            return id;
        }

        /// <summary>
        /// Returns the date column; PasivoVarioAgregado maps explicitly to 0, the same value
        /// unlisted templates get. When no cell has the returned id, GenerarImpRliDetalle falls
        /// back to the closing date.
        /// </summary>
        public static int MapeoPlantillaFecha(int idPlantilla)
        {
            int id = 0;
            switch (idPlantilla)
            {
                case (int)HrPlantilla.ActivoAjustable: id = 24; break;
                case (int)HrPlantilla.PasivoExigible: id = 7; break;
                case (int)HrPlantilla.CapPropioInicial: id = 20; break;
                case (int)HrPlantilla.AumentoCapitalPagado: id = 27; break;
                case (int)HrPlantilla.ActivoFijo: id = 30; break;
                case (int)HrPlantilla.PasivoVario: id = 34; break;
                case (int)HrPlantilla.PasivoVarioAgregado: id = 0; break;
                case 30: case 31: id = 27; break;
            }
            return id;
        }

        /// <summary>
        /// Passes the edited annex rows straight to the data layer for saving. These saved rows are
        /// what the join in GenerarDdjjAnexo1926 reads back.
        /// </summary>
        public static void GuardarAnexoSiiSecB(List<Ddjj1926Dto> list)
        {
            TraspasoDdjjDal.GuardarAnexoSiiSecB(list);
        }

        /// <summary>
        /// Delegates deletion of the saved Section B annex to the data layer.
        /// </summary>
        public static void BorrarAnexoSiiSecB()
        {
            TraspasoDdjjDal.BorrarAnexoSiiSecB();
        }

        /// <summary>
        /// Funciones GenerarImpRliDetalle y auxiliares son solo para IMP
        /// </summary>
        #region GenerarImpRliDetalle
        public static DetalleRLICompleto GenerarDetalleRli(EstructuraDto nodo, DateTime? fecha, string descripcionDetalle, long? monto, bool esDetalle)
        {
            // Copies identity and ordering fields from the node so each detail line sorts next to
            // its node. NodoDesc is indented 5 spaces per depth level above 1: depth 2 gets 5,
            // depth 3 gets 10, depth 4 gets 15, and any other depth is left unindented.
            DetalleRLICompleto nodoRli = new DetalleRLICompleto();
            nodoRli.IdNodo = nodo.Id;
            nodoRli.Nivel = nodo.Nivel;
            nodoRli.Parent = nodo.Parent;
            nodoRli.Orden = nodo.Orden;
            nodoRli.Imputable = nodo.Imputable;
            nodoRli.NodoDesc = nodo.Descripcion;
            nodoRli.Descripcion = descripcionDetalle;

            // PadLeft(5) on an empty string yields five spaces, the unit of indentation.
            string espacioBlanco = "".PadLeft(5);
            if (nodo.NivelProfundidad == 2) nodoRli.NodoDesc = espacioBlanco + nodo.Descripcion;
            if (nodo.NivelProfundidad == 3) nodoRli.NodoDesc = espacioBlanco + espacioBlanco + nodo.Descripcion;
            if (nodo.NivelProfundidad == 4) nodoRli.NodoDesc = espacioBlanco + espacioBlanco + espacioBlanco + nodo.Descripcion;

            nodoRli.Monto = monto;
            nodoRli.EsDetalle = esDetalle;
            nodoRli.Fecha = fecha;
            return nodoRli;
        }

        /// <summary>
        /// Builds the printable RLI detail: one header line per node, then detail lines per node
        /// kind. For 14 A and 14 G regimes some parts run in parallel. Detail lines with zero
        /// amount are removed before the final sort.
        /// </summary>
        public static List<DetalleRLICompleto> GenerarImpRliDetalle(List<EstructuraDto> listEstNodo)
        {
            DateTime fechaCierre;
            // The contributor record supplies the regime, the closing month and FechaFinActividad,
            // and it must exist because its members are read directly.
            var contrib = ContribuyenteBll.ObtenerContribuyente(VarGlobal.IdContribuyente, false);
            // fechaCierre is the last day of the closing month in 2022: mesFinat is the month
            // after it, and the day before that month's first day is taken. Example: month 6 gives
            // new DateTime(2022, 7, 1).AddDays(-1) = 2022-06-30. Month 12 gives 13, handled by the
            // explicit 31 December; month 0 gives 2021-12-31.
            var mesFinat = contrib.MesTerminoActividad + 1;
            if (mesFinat > 12) fechaCierre = new DateTime(2022, 12, 31);
            else fechaCierre = new DateTime(2022, mesFinat, 1).AddDays(-1);

            var listResult = new List<DetalleRLICompleto>();

            //Orden
            listEstNodo = listEstNodo.OrderBy(p => p.Nivel).ThenBy(p => p.Parent).ThenBy(p => p.Orden).ToList();

            // Fraccionar nodos 14a para cálculo en paralelo
            var nodo1 = new EstructuraDto();
            // The four nodes default to empty placeholders and are replaced only for 14 A or 14 G,
            // the same condition that gates their parallel use.
            var nodo2 = new EstructuraDto();
            var nodo3 = new EstructuraDto();
            var nodo4 = new EstructuraDto();
            // Each split node is looked up by regime and name; SingleOrDefault returns null when
            // it is absent, which NodoTask handles by returning early, and throws on two matches.
            if (contrib.TipoRegimen.In("14 A", "14 G"))
            {
                nodo1 = listEstNodo.Where(p => p.Id.In(DrareNor.Constantes.GetNodo(VarGlobal.TipoRegimenContribuyente, "PartPerAfecContaCompleta"))).SingleOrDefault();
                nodo2 = listEstNodo.Where(p => p.Id.In(DrareNor.Constantes.GetNodo(VarGlobal.TipoRegimenContribuyente, "PartContabSimplificada"))).SingleOrDefault();
                nodo3 = listEstNodo.Where(p => p.Id.In(DrareNor.Constantes.GetNodo(VarGlobal.TipoRegimenContribuyente, "PpuaDeduc"))).SingleOrDefault();
                nodo4 = listEstNodo.Where(p => p.Id.In(DrareNor.Constantes.GetNodo(VarGlobal.TipoRegimenContribuyente, "PpuaResul"))).SingleOrDefault();
            }

            // NODOS GENERICOS: AGREGAR DIRECTAMENTE
            foreach (var nodo in listEstNodo)
            {
                // Every node gets a header line with EsDetalle false and its accumulated total.
                // These lines survive the zero filter at the end, which removes only detail lines.
                listResult.Add(GenerarDetalleRli(nodo, null, null, nodo.MontoTotalAcum, false));
            }

            // FRACCIONAR NODOS EN PARALELO
            if (contrib.TipoRegimen.In("14 A", "14 G"))
            {
                // Parallel.Invoke runs the seven actions concurrently and returns only when all
                // are done. Each action adds under lock(listResult), and the unlocked adds in the
                // loop below never overlap with them. Lines added here can arrive in a different
                // order on each run.
                Parallel.Invoke(() => NodoTask(nodo1, ref listResult, fechaCierre),
                                () => NodoTask(nodo2, ref listResult, fechaCierre),
                                () => NodoTask(nodo3, ref listResult, fechaCierre),
                                () => NodoTask(nodo4, ref listResult, fechaCierre),
                                () => NodoTaskDonaciones_Donaciones(listEstNodo, ref listResult, contrib.TipoRegimen),
                                () => NodoTaskDonaciones_DonacionesRebajaAceptGto(listEstNodo, ref listResult, contrib.TipoRegimen),
                                () => NodoTaskDonaciones_DonacionesArt21(listEstNodo, ref listResult, contrib.TipoRegimen)
                                );
            }


            // NODOS ESPECIALES
            foreach (var nodo in listEstNodo)
            {

                #region RESULTADO BALANCE RESUMEN

                // The balance node gets sixteen fixed detail lines from ResBalanceBll, all dated
                // at closing; zero lines among them are removed later.
                if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("ResBalance")))
                {
                    var nodos = ResBalanceBll.ObtenerResBalance();
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Ingresos  del Giro Percibidos o Devengados", nodos.IngGiroPerDev, true));
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Rentas de Fuente Extranjera" , nodos.RentasFuenteExtranjera, true));
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Intereses Percibidos o Devengados", nodos.InteresesPerDev, true));
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Otros Ingresos Percibidos o Devengados", nodos.OtrosIngPerDev, true));
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Costo Directo de los Bienes y Servicios", nodos.CostoDirectoBienesServ, true));
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Remuneraciones", nodos.Remuneraciones, true));
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Depreciación Financiera del Ejercicio", nodos.DepreFinancieraEjercicio, true));
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Intereses Pagados o Adeudados", nodos.InteresesPagAdeu, true));
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Gastos por Donaciones", nodos.GastosDonaciones, true));
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Otros Gastos Financieros", nodos.OtrosGastosFinancieros, true));
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Gastos por Inversión en Investigación y Desarrollo Certificados por Corfo", nodos.GastosInvDesCertif, true));
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Gastos por Inversión en Investigación y Desarrollo No Certificados por Corfo", nodos.GastosInvDesNoCertif, true));
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Costos y Gastos necesarios para producir las rentas de Fuente Extranjera", nodos.CostosGasRtasFuenteExt, true));
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Gastos por Impuesto Renta e Impuesto Diferido", nodos.GastosImpRtaImpDiferido, true));
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Gasto por Adquisición en supermercado y negocios similares", nodos.GastoAdqSuperNegocios, true));
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Otros Gastos Deducidos de los ingresos Brutos", nodos.OtrosGasDeducIngBrutos, true));
                }

                #endregion

                #region DETALLE AJUSTABILIDAD ACTIVOS (ACTIVO AJUSTABLE)
                // Grid templates expand one dated line per grid row. Templates 30 and 31 are
                // included here, though the annex generator's grid block does not include them.
                if (nodo.IdPlantilla == 1 || nodo.IdPlantilla == 2 || nodo.IdPlantilla == 3 || nodo.IdPlantilla == 4 || nodo.IdPlantilla == 5 || nodo.IdPlantilla == 6 || nodo.IdPlantilla == 19 || nodo.IdPlantilla.In(30, 31))
                {
                    var items = ItemBll.ObtenerItemsValor(nodo.IdEstructuraContrib);
                    // An empty grid skips every later check for this node in this loop, as in the
                    // annex generator.
                    if (!items.Any()) continue;

                    // Detalle de ajustes
                    int idColMonto = MapeoPlantillaMonto(nodo.IdPlantilla ?? 0);
                    int idColDesc = MapeoPlantillaDesc(nodo.IdPlantilla ?? 0);
                    int idFecha = MapeoPlantillaFecha(nodo.IdPlantilla ?? 0);
                    var listDet = items.GroupBy(p => p.Fila).Select(group => new { NumFila = group.Key, Count = group.Count(), Items = group.ToList() });
                    foreach (var det in listDet)
                    {
                        var monto = det.Items.Where(p => p.Id == idColMonto).SingleOrDefault();
                        var desc = det.Items.Where(p => p.Id == idColDesc).SingleOrDefault().Valor;

                        //NOTA: CONTROL DE FECHNAS
                        var fec = det.Items.Where(p => p.Id == idFecha).SingleOrDefault();
                        // A row without a date cell uses the closing date; otherwise the cell
                        // value is converted with Convert.ToDateTime, so its parsing depends on
                        // the current culture.
                        var fecha = (fec != null) ? System.Convert.ToDateTime(fec.Valor) : fechaCierre;

                        //resumen
                        listResult.Add(GenerarDetalleRli(nodo, fecha, desc, System.Convert.ToInt64(monto.Valor), true));
                    }
                }

                #endregion

                #region ASOCIACIÓN GASTOS: FECHAS DE PAGO Y DETALLES PPM OBLIGATORIOS
                // Template 12 reads the mirror node's grid with template 2's columns. Unlike the
                // annex, it does not require Concepto to be 0 and does not split by partners.
                if (nodo.IdPlantilla == 12)
                {
                    var items = ItemBll.ObtenerItemsValor(nodo.IdEstructuraContribMirror.Value);
                    if (!items.Any()) continue;

                    int idColMonto = MapeoPlantillaMonto(2);
                    int idColDesc = MapeoPlantillaDesc(2);
                    int idFecha = MapeoPlantillaFecha(2);
                    var listDet = items.GroupBy(p => p.Fila).Select(group => new { NumFila = group.Key, Count = group.Count(), Items = group.ToList() });
                    foreach (var det in listDet)
                    {
                        var monto = det.Items.Where(p => p.Id == idColMonto).SingleOrDefault();
                        var desc = det.Items.Where(p => p.Id == idColDesc).SingleOrDefault().Valor;
                        var fec = det.Items.Where(p => p.Id == idFecha).SingleOrDefault();
                        var fecha = (fec != null) ? System.Convert.ToDateTime(fec.Valor) : fechaCierre;
                        
                        listResult.Add(GenerarDetalleRli(nodo, fecha, desc, System.Convert.ToInt64(monto.Valor), true));
                    }
                }
                #endregion

                #region
                // Named single-value nodes each add one line with their total at the closing date.
                if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("PerdidaTribArrastre")))
                {
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Pérdida tributaria de Arrastre", nodo.MontoTotalAcum.GetValueOrDefault(), true));
                }
                if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("DepreciacionFinanciera")))
                {
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Depreciación Financiera", nodo.MontoTotalAcum.GetValueOrDefault(), true));
                }
                if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("DepreciacionNormal")))
                {
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Bienes Sujetos a Dep. Normal", nodo.MontoTotalAcum.GetValueOrDefault(), true));
                }
                // Depreciation lines come from the DDAN record; only positive amounts are added,
                // and no record means no lines.
                if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("DepreciacionAcelerada")))
                {
                    var ddan = DdanBll.ObtenerDdan(null, VarGlobal.IdContribuyente);
                    if (ddan != null)
                    {
                        if (ddan.BienesDepAce1Ter > 0)
                            listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Depreciación Tributaria Acelerada a 1/3", ddan.BienesDepAce1Ter, true));
                        if (ddan.BienesDepAce1Dec > 0)
                            listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Depreciación Tributaria Acelerada a 1/10", ddan.BienesDepAce1Dec, true));
                    }
                }
                if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("DepreciacionIntantanea")))
                {
                    var ddan = DdanBll.ObtenerDdan(null, VarGlobal.IdContribuyente);
                    if (ddan != null)
                    {
                        if (ddan.BienesDepInst50 > 0) listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Dep. instantánea por el 50% (Art. 21 Trans. Ley 21.210)", ddan.BienesDepInst50, true));
                        if (ddan.BienesDepInst100 > 0) listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Dep. instantánea por el 100% (Art. 22 Trans. Ley 21.210)", ddan.BienesDepInst100, true));
                        if (ddan.DepInst100Bis > 0) listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Dep. instantánea por el 100% (Art. 22 Bis. Trans. Ley 21.210)", ddan.DepInst100Bis, true));
                    }
                }
                // Provisioned expenses are dated by their own FechaPago. A null MontoPagadoAct
                // passes through and is then removed by the zero filter.
                if (nodo.IdPlantilla == 13) //Detalle despliegue fechas de pago
                {
                    var listDet = GastosProvisionadosBll.ObtenerGastoProvisionados(nodo.IdEstructuraContrib);
                    if (!listDet.Any()) continue;

                    foreach (var reajuPpm in listDet)
                    {
                        listResult.Add(GenerarDetalleRli(nodo, reajuPpm.FechaPago, reajuPpm.Descripcion, reajuPpm.MontoPagadoAct, true));
                    }
                }
                // The reinvested-profit and prior-year IDPC base nodes add their totals with fixed
                // descriptions.
                if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("DedUtilidadesReinv")))
                {
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Rebaja según Letra E, artículo 14 LIR", nodo.MontoTotalAcum.GetValueOrDefault(), true));
                }
                if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("BaseAfectaIdpcVolAnioAnt")))
                {
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Base afecta a IDPC Voluntario pagado en años anteriores", nodo.MontoTotalAcum.GetValueOrDefault(), true));
                }
                // Foreign-credit nodes get a description from whichever sub-group contains them,
                // and a later match overrides an earlier one. A node in none of the sub-groups
                // keeps an empty description. Only positive totals add a line.
                if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("CredImpPagExtranjero")))
                {
                    string descAmpliada = string.Empty;
                    if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("CredIDPCRetirosDividendos"))) descAmpliada = "Créd. contra IDPC por Retiros o Dividendos Ext.";
                    if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("CredIgcIaRetDiv"))) descAmpliada = "Créd. contra IGC o IA por Retiros o Dividendos Ext.";
                    if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("CredIDPCPermanentesPasivas"))) descAmpliada = "Créd. contra IDPC por E.P. y/o Rentas Pasivas";
                    if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("CredIDPCMarcasAsesorias"))) descAmpliada = "Crédito contra IDPC por marcas, asesorías, etc.";
                    if (nodo.MontoTotalAcum.GetValueOrDefault() > 0)
                    {
                        listResult.Add(GenerarDetalleRli(nodo, fechaCierre, descAmpliada, nodo.MontoTotalAcum.GetValueOrDefault(), true));
                    }
                }
                // The PPM readjustment is rebuilt from the raw payment tables: each payment's
                // updated value minus its historical value, summed separately for mandatory and
                // voluntary payments.
                if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("ReajustePPM")))
                {
                    long? sumaPagos = 0;
                    long? sumaPagosAct = 0;
                    long? impPerAfec = 0;
                    long? sumaPagosVol = 0;
                    long? sumaPagosVolAct = 0;
                    long? impPerAfecVol = 0;

                    // Mandatory payments are read in payment-date order; the order does not affect
                    // the sums.
                    var listDetObl = SqlZ.ExcQry("SELECT * FROM ShrT_ReajustesPPM_obl ORDER BY fechaPago", true);
                    foreach (var det in listDetObl)
                    {
                        var montoHistorico = det.GetLng("monto");
                        var fechaPago = Convert.ToDateTime(det.GetStr("fechaPago"));
                        long montoActualizado;
                        // A mandatory payment in January 2023 keeps its historical amount. Any
                        // other payment is multiplied by the variation factor from its payment
                        // date to FechaFinActividad, and the cast to long truncates. Example:
                        // 100,001 × 1.033 = 103,301.033, which becomes 103,301.
                        if (fechaPago.Month == 1 && fechaPago.Year == 2023) montoActualizado = montoHistorico;
                        else montoActualizado = (long)((decimal)montoHistorico * VariacionBll.ObtenerVariacion(fechaPago, contrib.FechaFinActividad, false).SingleOrDefault().Valor);
                        
                        sumaPagos = sumaPagos + montoHistorico;
                        sumaPagosAct = sumaPagosAct + montoActualizado;
                    }
                    var listDetVol = SqlZ.ExcQry("SELECT * FROM ShrT_ReajustesPPM_vol ORDER BY fechaPago", true);
                    foreach (var det in listDetVol)
                    {
                        var montoHistoricoVol = det.GetLng("monto");
                        var fechaPago = Convert.ToDateTime(det.GetStr("fechaPago"));
                        long montoActualizado;
                        // Voluntary payments have no January 2023 exception; every one is updated
                        // by its variation factor.
                        montoActualizado = (long)((decimal)montoHistoricoVol * VariacionBll.ObtenerVariacion(fechaPago, contrib.FechaFinActividad, false).SingleOrDefault().Valor);
                        
                        sumaPagosVol = sumaPagosVol + montoHistoricoVol;
                        sumaPagosVolAct = sumaPagosVolAct + montoActualizado;
                    }

                    // A net readjustment below zero is floored at 0. Example: historical 200,000
                    // and updated 206,000 give 6,000.
                    impPerAfec = Math.Max(0, sumaPagosAct.Value - sumaPagos.Value);    //Monto descontado
                    impPerAfecVol = Math.Max(0, sumaPagosVolAct.Value - sumaPagosVol.Value);    //Monto descontado

                    // Both readjustment lines are added even at 0; the filter below removes them
                    // in that case.
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Reajuste PPM Obligatorio", impPerAfec.GetValueOrDefault(), true));
                    listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "Reajuste PPM Voluntario", impPerAfecVol.GetValueOrDefault(), true));
                }
                #endregion
            }
            // Removes detail lines whose amount is 0 or null, while header lines stay even when
            // their total is zero.
            listResult.RemoveAll(p => p.Monto.GetValueOrDefault() == 0 && p.EsDetalle == true);

            // Ordenar lista
            var finaList = listResult.OrderBy(p => p.Nivel).ThenBy(p => p.Parent).ThenBy(p => p.Orden).ToList();

            // Sorted by Nivel, Parent and Orden like the annex. Each node's header and detail
            // lines share these keys and keep their insertion order.
            return finaList;
        }

        /// <summary>
        /// Handles one of the four split nodes; more than one branch can run if the node's Id is in
        /// several groups. It writes only under lock(listResult) because it runs concurrently with
        /// the other parallel actions.
        /// </summary>
        public static void NodoTask(EstructuraDto nodo, ref List<DetalleRLICompleto> listResult, DateTime fechaCierre)
        {
            if (nodo == null) return;

            // PPUA NODOS
            if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("PpuaDeduc")) || nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("PpuaResul")))
            {
                // PPUA lines sum the with-refund and without-refund amounts over all PPUA rows,
                // nulls as 0. Both lines are added even when zero and filtered later.
                var nodosWorking = AutomatizacionBll.ObtenerPpua();
                if (nodosWorking.Any())
                {
                    long montoConDev = nodosWorking.Sum(p => p.MontoPpuaConDev.GetValueOrDefault());
                    long montoSinDev = nodosWorking.Sum(p => p.MontoPpuaSinDev.GetValueOrDefault());
                    lock (listResult) listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "PPUA sin derecho a Devolución", montoSinDev, true));
                    lock (listResult) listResult.Add(GenerarDetalleRli(nodo, fechaCierre, "PPUA con derecho a Devolución", montoConDev, true));
                }
            }

            // ABA / PC GENERICA
            if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("PartPerAfecContaCompleta")))
            {
                var nodes = PercepcionesBll.ObtenerPercepcion(null, VarGlobal.IdContribuyente, (int)HrRegimen.RegistroSeguimiento);
                foreach (var percepcion in nodes)
                {
                    // Full-accounting participations use the two RegimenGeneral types, dated by
                    // the perception's date.
                    if (percepcion.TipoRegimenEmpresa == (int)TipoRegimenUsuario.RegimenGeneralVenta || percepcion.TipoRegimenEmpresa == (int)TipoRegimenUsuario.RegimenGeneralRenta)
                    {
                        // The accrual case sums eight fields; for cash accounting (Efectivo) the
                        // amount is recomputed from the four affected fields only. Example:
                        // affected 1,000 plus exempt 500 gives 1,500 on accrual and 1,000 on cash.
                        long monto = percepcion.AfecCredAnio.GetValueOrDefault() + percepcion.AfecCredAnioAnt.GetValueOrDefault() + percepcion.AfecIdpcVol.GetValueOrDefault() + percepcion.AfecSinCred.GetValueOrDefault() + percepcion.RtaEx.GetValueOrDefault() + percepcion.IngRtaPerc.GetValueOrDefault() + percepcion.IngRtaAtribRap.GetValueOrDefault() + percepcion.IngRtaAtribIsfut.GetValueOrDefault();
                        if (percepcion.TipoContabilizacion == (int)TipoContabilizacion.Efectivo)
                        {
                            monto = percepcion.AfecCredAnio.GetValueOrDefault() + percepcion.AfecCredAnioAnt.GetValueOrDefault() + percepcion.AfecIdpcVol.GetValueOrDefault() + percepcion.AfecSinCred.GetValueOrDefault();
                        }
                        lock (listResult) listResult.Add(GenerarDetalleRli(nodo, percepcion.Fecha, "Rut " + percepcion.RutEmpFormat, monto, true));
                    }
                }
            }

            // ABA / PC SIMPLIFICADA
            if (nodo.Id.In(DrareNor.Constantes.GetNodosPorNombre("PartContabSimplificada")))
            {
                var percepciones = PercepcionesBll.ObtenerPercepcion(null, VarGlobal.IdContribuyente, (int)HrRegimen.RegistroSeguimiento);
                foreach (var percepcion in percepciones)
                {
                    // Simplified participations come from these four regime types; Prop14a is not
                    // in this list, unlike the annex generator.
                    if (percepcion.TipoRegimenEmpresa == (int)TipoRegimenUsuario.Mixta
                            || percepcion.TipoRegimenEmpresa == (int)TipoRegimenUsuario.Fuente14
                            || percepcion.TipoRegimenEmpresa == (int)TipoRegimenUsuario.InmoAgricola
                            || percepcion.TipoRegimenEmpresa == (int)TipoRegimenUsuario.PropyPGA)
                    {
                        // By default only IngNoRta is reported; cash accounting replaces it with
                        // the eight-field income sum.
                        long monto = percepcion.IngNoRta.GetValueOrDefault();
                        if (percepcion.TipoContabilizacion == (int)TipoContabilizacion.Efectivo)
                        {
                            monto = percepcion.IngRtaAtribRap.GetValueOrDefault() + percepcion.IngRtaPerc.GetValueOrDefault() + percepcion.ExeDisDespro.GetValueOrDefault() + percepcion.IngRtaAtribIsfut.GetValueOrDefault()
                                    + percepcion.Ren1983AfecISFUT.GetValueOrDefault() + percepcion.RenExeIGC.GetValueOrDefault() + percepcion.RtaEx.GetValueOrDefault() + percepcion.IngNoRta.GetValueOrDefault();
                        }
                        lock (listResult) listResult.Add(GenerarDetalleRli(nodo, percepcion.Fecha, " Rut " + percepcion.RutEmpFormat, monto, true));
                    }
                }
            }
        }

        /// <summary>
        /// Adds one dated line per donation detail for each node whose Parent is the regime's
        /// Donaciones node. TipoGrupoDonacion picks which updated amount is used, and a zero amount
        /// adds nothing. It runs in parallel, so every add is locked.
        /// </summary>
        public static void NodoTaskDonaciones_Donaciones(List<EstructuraDto> listEstNodo, ref List<DetalleRLICompleto> listResult, string regimen)
        {
            var donacionPadre = listEstNodo.Where(p => p.Parent == DrareNor.Constantes.GetNodo(regimen, "Donaciones")).ToList();
            foreach (var padreDon in donacionPadre)
            {
                var donacionesList = DonacionBll.ObtenerDonacionDetalleByEstructura(padreDon.Id);
                foreach (var det in donacionesList)
                {
                    // The else-if chain gives each detail at most one line, and its type decides
                    // the amount field, as in the annex donation block.
                    if (det.TipoGrupoDonacion == (int)DrareNor.Constantes.TipoGrupoDonacion.TotalDonacion && det.PsMontoActualizado.GetValueOrDefault() != 0)
                    {
                        lock (listResult) listResult.Add(GenerarDetalleRli(padreDon, det.Fecha, det.PsDescripcion, det.PsMontoActualizado.GetValueOrDefault(), true));
                    }
                    else if (det.TipoGrupoDonacion == (int)DrareNor.Constantes.TipoGrupoDonacion.GastoAceptado && det.MontoGastoAceptadoAct.GetValueOrDefault() != 0)
                    {
                        lock (listResult) listResult.Add(GenerarDetalleRli(padreDon, det.Fecha, det.PsDescripcion, det.MontoGastoAceptadoAct.GetValueOrDefault(), true));
                    }
                    else if (det.TipoGrupoDonacion == (int)DrareNor.Constantes.TipoGrupoDonacion.GastoAfecto && det.MontoGastoAfectoAct.GetValueOrDefault() != 0)
                    {
                        lock (listResult) listResult.Add(GenerarDetalleRli(padreDon, det.Fecha, det.PsDescripcion, det.MontoGastoAfectoAct.GetValueOrDefault(), true));
                    }
                }
            }
        }

        /// <summary>
        /// Same per-detail rule for the children of DonacionesRebajaAceptGto, run as a separate
        /// parallel action.
        /// </summary>
        public static void NodoTaskDonaciones_DonacionesRebajaAceptGto(List<EstructuraDto> listEstNodo, ref List<DetalleRLICompleto> listResult, string regimen)
        {
            var donacionPadre = listEstNodo.Where(p => p.Parent == DrareNor.Constantes.GetNodo(regimen, "DonacionesRebajaAceptGto")).ToList();
            foreach (var padreDon in donacionPadre)
            {
                var donacionesList = DonacionBll.ObtenerDonacionDetalleByEstructura(padreDon.Id);
                foreach (var det in donacionesList)
                {
                    if (det.TipoGrupoDonacion == (int)DrareNor.Constantes.TipoGrupoDonacion.TotalDonacion && det.PsMontoActualizado.GetValueOrDefault() != 0)
                    {
                        lock (listResult) listResult.Add(GenerarDetalleRli(padreDon, det.Fecha, det.PsDescripcion, det.PsMontoActualizado.GetValueOrDefault(), true));
                    }
                    else if (det.TipoGrupoDonacion == (int)DrareNor.Constantes.TipoGrupoDonacion.GastoAceptado && det.MontoGastoAceptadoAct.GetValueOrDefault() != 0)
                    {
                        lock (listResult) listResult.Add(GenerarDetalleRli(padreDon, det.Fecha, det.PsDescripcion, det.MontoGastoAceptadoAct.GetValueOrDefault(), true));
                    }
                    else if (det.TipoGrupoDonacion == (int)DrareNor.Constantes.TipoGrupoDonacion.GastoAfecto && det.MontoGastoAfectoAct.GetValueOrDefault() != 0)
                    {
                        lock (listResult) listResult.Add(GenerarDetalleRli(padreDon, det.Fecha, det.PsDescripcion, det.MontoGastoAfectoAct.GetValueOrDefault(), true));
                    }
                }
            }
        }

        /// <summary>
        /// Same per-detail rule for the children of DonacionesArt21. Its lines carry the child
        /// node's ordering fields, so they sort under that node.
        /// </summary>
        public static void NodoTaskDonaciones_DonacionesArt21(List<EstructuraDto> listEstNodo, ref List<DetalleRLICompleto> listResult, string regimen)
        {
            var donacionPadre = listEstNodo.Where(p => p.Parent == DrareNor.Constantes.GetNodo(regimen, "DonacionesArt21")).ToList();
            foreach (var padreDon in donacionPadre)
            {
                var donacionesList = DonacionBll.ObtenerDonacionDetalleByEstructura(padreDon.Id);
                foreach (var det in donacionesList)
                {
                    if (det.TipoGrupoDonacion == (int)DrareNor.Constantes.TipoGrupoDonacion.TotalDonacion && det.PsMontoActualizado.GetValueOrDefault() != 0)
                    {
                        lock (listResult) listResult.Add(GenerarDetalleRli(padreDon, det.Fecha, det.PsDescripcion, det.PsMontoActualizado.GetValueOrDefault(), true));
                    }
                    else if (det.TipoGrupoDonacion == (int)DrareNor.Constantes.TipoGrupoDonacion.GastoAceptado && det.MontoGastoAceptadoAct.GetValueOrDefault() != 0)
                    {
                        lock (listResult) listResult.Add(GenerarDetalleRli(padreDon, det.Fecha, det.PsDescripcion, det.MontoGastoAceptadoAct.GetValueOrDefault(), true));
                    }
                    else if (det.TipoGrupoDonacion == (int)DrareNor.Constantes.TipoGrupoDonacion.GastoAfecto && det.MontoGastoAfectoAct.GetValueOrDefault() != 0)
                    {
                        lock (listResult) listResult.Add(GenerarDetalleRli(padreDon, det.Fecha, det.PsDescripcion, det.MontoGastoAfectoAct.GetValueOrDefault(), true));
                    }
                }
            }
        }
        #endregion
    }
}
