/*
 * Lets the user pick other contributors from a searchable grid, then stores data for the open
 * contributor from each one: perceptions and a TerminoGiro tax credit built from the picked
 * contributor's withdrawals, dividends and TerminoGiro records, plus withdrawn-income control
 * rows. RefreshGrilla fills the grid on load and on each change of the search text. The Cargar
 * button runs ObtenerSeleccion, then CargarPercepcion for every selected contributor, then
 * CargarTerminoGiro for every selected contributor. CargarPercepcion briefly points the shared
 * VarGlobal connection and contributor id at the picked contributor's database and restores them
 * afterward. Two flags record whether anything was stored, and only then are the parent
 * perceptions form refreshed, an audit entry written and the menu reloaded.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Business;
using CL.CyvaVio.HyperRenta.Business.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
using CL.CyvaVio.HyperRenta.Win.GlobalResources;
using CL.CyvaVio.HyperRenta.Win.Funciones;
using CL.CyvaVio.HyperRenta.Win.Extension;
using CL.CyvaVio.HyperRenta.Data;
using System.ComponentModel;

namespace CL.CyvaVio.HyperRenta.Win.Formulario.RLI
{
    public class FrmPercContribuyente : FormBase
    {

        #region Propieddas

        /// <summary>
        /// Checked rows that passed ObtenerSeleccion's checks. It is rebuilt as a new list on each
        /// call, and it is left empty when a check fails or nothing is ticked.
        /// </summary>
        public List<ContribuyenteDto> ContribSelected { get; set; } // bkup014 - 20200113

        /// <summary>
        /// Set true by CargarPercepcion when any perception or TerminoGiro credit was stored for a
        /// selected contributor. It is reset before each batch in btnSelect_Click.
        /// </summary>
        private bool FlagCargaPercp { get; set; }

        /// <summary>
        /// Set true by CargarTerminoGiro once any detail row qualifies. It also decides whether
        /// that method saves the rows it collected.
        /// </summary>
        private bool FlagCargaTGiro { get; set; }



        /// <summary>
        /// Binding list behind dgContribuyente. ObtenerSeleccion reads item i for grid row i, so
        /// the grid must show rows in the source's order.
        /// </summary>
        private BindingSource dsContribuyente;
        private Button btnCerrar;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtBuscar;
        private System.Windows.Forms.Label lblBusqueda;
        private System.Windows.Forms.DataGridView dgContribuyente;
        private System.Windows.Forms.Button btnSelect;
        private DataGridViewTextBoxColumn idDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn nombreCortoDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn TipoContribGlosa_Aux;
        private DataGridViewTextBoxColumn rutFormatDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn TipoRegimen;
        /// <summary>
        /// Unbound check column with no DataPropertyName, so ticks live only in the grid rows. They
        /// are lost when RefreshGrilla assigns a new data source, for example after typing in
        /// txtBuscar.
        /// </summary>
        private DataGridViewCheckBoxColumn chkSelect;

        private IContainer components = null;

        #endregion
        #region Constructor

        public FrmPercContribuyente()
        {
            InitializeComponent();
        }


        #endregion

        #region Private Functions


        /// <summary>
        /// Rebuilds ContribSelected from the ticked rows. At the first ticked contributor with
        /// IdTipoContrib 0 or an empty TipoRegimen, it warns, clears the whole list and stops, so
        /// the caller sees no selection rather than a partial one. Unexpected exceptions are logged
        /// through the WIN policy and rethrown as SelnoRixException.
        /// </summary>
        private void ObtenerSeleccion()
        {
            try
            {
                ContribSelected = new List<ContribuyenteDto>();
                int cSelect = dgContribuyente.Columns[chkSelect.Name].Index;

                for (int i = 0; i < dgContribuyente.Rows.Count; i++)
                {
                    // For a two-state check cell the formatted value is a bool, false for an
                    // unticked or never-touched cell, so this cast holds on every row.
                    bool selectCheck = (bool)dgContribuyente.Rows[i].Cells[cSelect].FormattedValue;

                    if (selectCheck)
                    {
                        var contrSelect = (ContribuyenteDto)dsContribuyente[i];
                        ContribSelected.Add(contrSelect);

                        // The row is added before it is checked, so the Clear must drop it too.
                        // For example, ticking a valid A and a B with IdTipoContrib 0 ends with an
                        // empty list.
                        if (contrSelect.TipoContrib.IdTipoContrib == 0)
                        {
                            ContribSelected.Clear();
                            MessageBox.Show(ResourceSelnoRix.AdvNoTipoContrib, Program.NameForm, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        if (string.IsNullOrEmpty(contrSelect.TipoRegimen))
                        {
                            ContribSelected.Clear();
                            MessageBox.Show(ResourceSelnoRix.AdvNoTipoRegimen, Program.NameForm, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

                // Nothing was ticked; the list stays empty for the caller.
                if (!ContribSelected.Any())
                {
                    MessageBox.Show(this, ResourceSelnoRix.MsgGrillaNoSelect, "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        #endregion

        /// <summary>
        /// Order matters here. ObtenerSeleccion must fill ContribSelected first, and perceptions
        /// for all selected contributors load before any TerminoGiro rows. The parent form refresh,
        /// audit, automation and menu reload run only when at least one flag was set.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            ObtenerSeleccion();

            if (ContribSelected.Count == 0)
            {
                MessageBox.Show(ResourceSelnoRix.MsgNoContrib, "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Flags are reset on each click so that results from an earlier batch do not count.
            FlagCargaPercp = false;

            foreach (var contribSelected in ContribSelected)
            {
                CargarPercepcion(contribSelected);
            }

            FlagCargaTGiro = false;

            foreach (var contribSelected in ContribSelected)
            {
                CargarTerminoGiro(contribSelected);
            }

            // Neither loader stored anything, for example because no selected contributor has a
            // database or a row naming the open contributor. Nothing further runs.
            if (!FlagCargaPercp && !FlagCargaTGiro)
            {
                MessageBox.Show(ResourceSelnoRix.MsgNoExistRegCarga, "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The perceptions form shows the open contributor's data, so it is cleared and re-read
            // after the saves.
            Program.FormMenu.FormPercepciones.LimpiarFormulario();
            Program.FormMenu.FormPercepciones.RefreshGrilla();
            Program.FormMenu.FormPercepciones.RefreshMontoCredTerm();

            var auditoria = new AuditoriaDto
            {
                TipoModulo = 1,
                TipoFuncionalidad = 24,
                TipoAccion = 2,
                IdUsuario = Program.UsrConectado.UsrIdUsuario,
                Usuario = Program.UsrConectado.UsrLogin,
                NodoDescripcion = null
            };
            // The audit entry is attributed to the connected user and is written only after a load
            // stored data.
            AuditoriaBll.GuardarAuditoria(auditoria);

            Automatizacion.ActualizacionGeneral();

            Program.FormMenu.ReloadRli(this);
            MessageBox.Show(this, ResourceSelnoRix.MsgGuardarExito, "Guardar", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Resets the selection and fills the grid when the form loads.
        /// </summary>
        private void FrmPercContribuyente_Load(object sender, EventArgs e)
        {
            FlagCargaPercp = false;
            ContribSelected = new List<ContribuyenteDto>();
            RefreshGrilla();
        }

        /// <summary>
        /// Each text change re-queries the business layer, using the trimmed text as the filter.
        /// </summary>
        private void txtBuscar_TextChanged(object sender, EventArgs e)
        {
            RefreshGrilla();
        }

        /// <summary>
        /// Loads the contributors that match the search text for the connected user, then drops the
        /// open contributor itself and any with regimen "14 G", so neither can be picked. A
        /// SelnoRixException from the query shows a warning and ends the whole process with exit
        /// code 1. Other failures are logged and rethrown as SelnoRixException.
        /// </summary>
        private void RefreshGrilla()
        {
            try
            {
                var nombreAux = txtBuscar.Text.Trim();

                var contribuyente = new List<ContribuyenteDto>();
                try
                {
                    contribuyente = MaContribuyenteBll.ObtenerContribuyente(Program.UsrConectado.UsrIdUsuario, Program.IdProdExt, 2023, nombreAux);
                    //BkUp-015-20200114
                    contribuyente = contribuyente.Where(p => p.Rut != Program.Contribuyente.Rut).ToList();
                    //BkUp014-20200113
                    contribuyente = contribuyente.Where(p => p.TipoRegimen != "14 G").ToList(); //BkUp-028-20200128
                }
                catch (SelnoRixException)
                {
                    MessageBox.Show(ResourceSelnoRix.MsgAdvContribuyente, "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Environment.Exit(1);
                }

                // Assigning DataSource rebuilds the grid rows from the filtered list.
                dsContribuyente.DataSource = contribuyente;
                dgContribuyente.Refresh();
            }
            catch (SelnoRixException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "WIN");
                throw new SelnoRixException(ex.Message, ex, "WIN", ResourceSelnoRix.ErrorGenerico);
            }
        }

        private void dgContribuyente_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Builds perceptions, and possibly one TerminoGiro credit, for the open contributor from
        /// one selected contributor's data. It returns silently when that contributor has no
        /// database. Outside the enterprise version the database is the file Hr14Bd.sdf under the
        /// working root, the padded RUT and the year folder. In the enterprise version it is a SQL
        /// database looked up by name.
        /// </summary>
        private void CargarPercepcion(ContribuyenteDto contribSelected)
        {
            #region Validacion Existe Base de datos

            var archivoDb = String.Empty;

            if (VarGlobal.VersionEnterprise == false)
            {
                var dirTrabajoContrib = VarGlobal.PathDirTrabajoContribRaiz;
                var carpetaAnio = VarGlobal.CarpetaHrAnioAct;

                // RUT padded to 8 digits, e.g. 1234567 becomes "01234567".
                var rutContribStr = contribSelected.Rut.ToString().PadLeft(8, '0');
                var dirHherramienta = dirTrabajoContrib + @"\" + rutContribStr;

                archivoDb = dirHherramienta + @"\" + carpetaAnio + @"\" + "Hr14Bd.sdf";

                if (File.Exists(archivoDb) == false)
                {
                    return;
                }
            }
            else
            {
                var anioAnt = 2022;
                var rutContribStr = contribSelected.Rut.ToString().PadLeft(8, '0');
                // Last two digits of the year: 2022 gives "22", so RUT 1234567 yields the database
                // name "HrRabBd_01234567_22".
                var anioBase = anioAnt.ToString().Substring(2, 2);


                archivoDb = "HrRabBd_" + rutContribStr + "_" + anioBase;
                var existeBD = CheckActualizacionesBdBll.ExisteBaseDatosSql(archivoDb);

                if (existeBD == false)
                {
                    return;
                }
            }
            #endregion

            var terGirB = new TermGiroBDto();
            RentasAtribuidasTerGiroDto terGir = null;
            var dtrbDiv = new List<DistribucionRetiroAnexoDto>();
            var sitTribDiv = new List<SituacionTributaria>();

            //Tasa Efectiva Credito Imp.
            var tasaEfecCredImpInicial = 0M;
            var tasaEfecCredImpFinal = 0M;

            #region Vaiables Globales - kontab-hr14

            // Saved so the finally block can restore them. Every business call inside the try
            // reads these globals, so it queries the selected contributor's database.
            var cnx = VarGlobal.Hr14BdEntitiesConection;
            var idCont = VarGlobal.IdContribuyente;

            try
            {
                // The compact version formats the file path into a connection template. The
                // enterprise version puts the database name in place of "Master" in the master
                // connection string.
                VarGlobal.IdContribuyente = contribSelected.Id;
                if (VarGlobal.VersionEnterprise == false)
                    VarGlobal.Hr14BdEntitiesConection = String.Format(Constantes.DS_BdHrRabCompactAnioAct, archivoDb);
                else
                    VarGlobal.Hr14BdEntitiesConection = VarGlobal.Hr14BdEntitiesMaster.Replace("Master", archivoDb);

                //distribucion de retiro
                var dtrb = DistribucionRetiroAnexoBll.ObtenerDistribucionRetiroAnexoRegBHist(-1, 0, contribSelected.Id, 2023, 2022); //BkUp-020-20200116
                dtrb = dtrb.Where(p => p.DtrConcepto != 3).ToList();

                // Withdrawals are used only when some remain. A non-empty dividends list below
                // replaces them rather than adding to them, so when both exist only dividends
                // reach ObtieneSituacionTributariaRegB.
                if (dtrb.Any())
                    dtrbDiv = dtrb;

                //dividentos accionistas
                var accDiv = DistribucionRetiroAnexoBll.ObtenerDividendoAccionistaAnexoRegBHist(-1, 2022); //BkUp-020-20200116
                accDiv = accDiv.Where(p => !p.DivEjecBienes).ToList();

                if (accDiv.Any())
                    dtrbDiv = accDiv;

                sitTribDiv = DistribucionRetiroAnexoBll.ObtieneSituacionTributariaRegB(dtrbDiv);

                terGirB = TerminoGiroBll.ObtenerTerGirB();

                // Only when the selected contributor reports a TerminoGiro are the contributor
                // updates run and its attributed income read, while the globals still point at its
                // database. SingleOrDefault returns the row for the open contributor's RUT or
                // null, and throws if several match.
                if (terGirB.RealizaTerGiro)
                {
                    CheckActualizacionesBdDal.ExecuteActualizacionesContribuyente();
                    var lTerGir = TerminoGiroBll.ObtenerRtaAtribB(terGirB);
                    terGir = lTerGir.Where(p => p.Rut == Program.Contribuyente.Rut).SingleOrDefault(); //bkUp014-20200113
                }

                // Rates come from the selected contributor's context variables; a null value
                // becomes 0.
                tasaEfecCredImpInicial = VariableContextoBll.ObtenerVariableContexto((int)Constantes.TablaVariableContexto.TasaTefInicial, false).ValorDecimal.GetValueOrDefault();
                tasaEfecCredImpFinal = VariableContextoBll.ObtenerVariableContexto((int)Constantes.TablaVariableContexto.TasaTefFinal, false).ValorDecimal.GetValueOrDefault();
            }
            finally
            {
                // Restored even when an exception is thrown, so the calls below run against the
                // open contributor again.
                VarGlobal.Hr14BdEntitiesConection = cnx;
                VarGlobal.IdContribuyente = idCont;
            }


            #endregion

            // Keeps only tax situations addressed to the open contributor; if any remain,
            // perceptions count as loaded.
            sitTribDiv = sitTribDiv.Where(p => p.Rut == Program.Contribuyente.Rut).ToList(); //BkUp014-20200113

            if (sitTribDiv.Any()) FlagCargaPercp = true;

            // Existing perceptions of the open contributor, used to reuse ids for company and date
            // pairs already stored.
            var percepcion = PercepcionesBll.ObtenerPercepcion(null, VarGlobal.IdContribuyente);

            // One perception per distinct date. For example, three situations, two on one day and
            // one on another, produce two records, each summing only its own day's rows.
            var fechasRetirDividndAcc = sitTribDiv.Select(p => p.Fecha.Value.Date).Distinct();
            var percepcionList = new List<PercepcionDto>();

            foreach (var fecha in fechasRetirDividndAcc)//se guardan uno a uno para identificar las detracciones en la grilla
            {
                var perc = new PercepcionDto();
                var retirProp = sitTribDiv.Where(p => p.Fecha.Value.Date.Equals(fecha.Date)).ToList();

                // SingleOrDefault throws if this company and date already appear more than once.
                // One match passes its Id to the new record; no match leaves the default Id.
                var percCotrol = percepcion.Where(p => p.RutEmpresa == contribSelected.Rut && DateTime.Equals(p.Fecha.Date, fecha.Date)).SingleOrDefault();
                if (percCotrol != null)
                    perc.Id = percCotrol.Id;

                perc.IdContrib = VarGlobal.IdContribuyente;
                perc.Fecha = fecha;
                perc.NumCertificado = 1;

                // Regimens other than these three leave TipoRegimenEmpresa at its default.
                switch (contribSelected.TipoRegimen)
                {
                    case "14 A": perc.TipoRegimenEmpresa = 1; break;
                    case "14 D3": perc.TipoRegimenEmpresa = 2; break;
                    case "14 D8": perc.TipoRegimenEmpresa = 3; break;
                }

                perc.RutEmpresa = contribSelected.Rut;
                perc.DvEmpresa = contribSelected.RutDv;
                perc = MapeoRetiroPercepcion(contribSelected, perc, retirProp, tasaEfecCredImpInicial, tasaEfecCredImpFinal);

                percepcionList.Add(perc);
            }

            // All dates for this company are saved in one call under the open contributor's id;
            // the list is empty when no situations remained.
            percepcionList = PercepcionesBll.GuardarPercepcion(percepcionList, Program.Contribuyente.Id);


            // terGir is non-null only when the selected contributor reported a TerminoGiro with a
            // row for the open contributor's RUT. The credit is matched to an existing one by
            // company RUT and TerminoGiro date so that its Id carries over.
            if (terGir != null)
            {
                //Credito de Impuestos
                var credImp = new CredTermGiroDto();
                var credImpList = CredImpTerminoGiroBll.ObtenerCredImpTerminoGiro(Program.Contribuyente.Id);
                var credImpCentrol = credImpList.Where(p => p.Rut == contribSelected.Rut && DateTime.Equals(p.Fecha.Value.Date, terGirB.Fecha.Date)).SingleOrDefault();

                if (credImpCentrol != null)
                    credImp.Id = credImpCentrol.Id;
                credImp.Fecha = terGirB.Fecha;
                credImp.Rut = contribSelected.Rut;
                credImp.DvRut = contribSelected.RutDv;
                credImp.Nombre = contribSelected.NombreCorto;

                var credImpTermGiro = new List<CredTermGiroDto>();
                credImpTermGiro.Add(credImp);
                CredImpTerminoGiroBll.GuardarCredImpTerminoGiro(Program.Contribuyente.Id, credImpTermGiro, new List<int>());

                FlagCargaPercp = true;
            }
        }

        /// <summary>
        /// Reads the selected contributor's ShrT_TerminoGiroBDetalle table and keeps rows of type
        /// 14A or 14D3 whose Rut equals the open contributor's RUT. Each column is copied into a
        /// ControlRentasRetiradasDto tagged with the selected company's formatted RUT and short
        /// name. Any exception during the query or the reading is caught and dropped, and rows
        /// already collected are kept.
        /// </summary>
        private void CargarTerminoGiro(ContribuyenteDto contribSelected)
        {
            var ctrolRentRetirb = new List<ControlRentasRetiradasDto>();

            #region Query SQL

            try
            {
                var tablaCltB = SqlZ.ExcQryOtroContrib(@"SELECT * FROM ShrT_TerminoGiroBDetalle", contribSelected.Rut.ToString(), true);

                foreach (var fila in tablaCltB)
                {
                    // TipoPer maps the numeric Tipo to a regimen code; any other code skips the
                    // row.
                    if (TerminoGiroBll.TipoPer(fila.GetInt("Tipo")).In("14A", "14D3") == false)
                        continue;
                    if (fila.GetStr("Rut") != VarGlobal.RutContribuyente)
                        continue;

                    ctrolRentRetirb.Add(new ControlRentasRetiradasDto
                    {
                        RutEmp = contribSelected.RutFormat,
                        NomEmp = contribSelected.NombreCorto,
                        RenAfe = fila.GetLng("RtaAtribuibles"),
                        RenRap = fila.GetLng("RexRtaRap"),
                        RenPer = fila.GetLng("RexOtraRtaPer"),
                        ExcDis = fila.GetLng("RexRentasExcesoDistrD"),
                        UtiAfe = fila.GetLng("RexRtaIsfut"),
                        RenGen = fila.GetLng("RexBRentasG31121983"),
                        RenExe = fila.GetLng("RexRenCapPopu"),
                        OtrRen = fila.GetLng("RexRtaExcIcgRia"),
                        IngRen = fila.GetLng("RexIngNoRta"),
                        Nr19sd = fila.GetLng("SacNsrSinDrDev"),
                        Nr19cd = fila.GetLng("SacNsrConDrDev"),
                        Nr20sd = fila.GetLng("SacRegBNoRes2020SinDev"),
                        Nr20cd = fila.GetLng("SacRegBNoRes2020ConDev"),
                        SuReSd = fila.GetLng("SacSrSinDrDev"),
                        SuReCd = fila.GetLng("SacSrConDrDev"),
                        CrIp17 = fila.GetLng("SacCredTotalAnnioAct"),
                        Ac16sd = fila.GetLng("SacSinDrDev"),
                        Ac16cd = fila.GetLng("SacConDrDev"),
                        CrIp16 = fila.GetLng("SacCredTotalAnnioAnt"),
                        CreImp = fila.GetLng("CreditoImpTasaEx21"),
                        SalTot = fila.GetLng("STUT"),
                        Adjudi = false
                    });

                    FlagCargaTGiro = true;
                }
            }
            catch (Exception)
            {
            }

            #endregion

            // The flag is shared across the batch. Once an earlier contributor has set it, this
            // save also runs for later ones, even when their list is empty.
            if (FlagCargaTGiro)
                ControlRentasRetiradasDal.Guardar(ctrolRentRetirb, contribSelected.RutFormat);

        }

        /// <summary>
        /// Fills the amount fields of perc in place and returns the same instance. Each field is
        /// the sum of one nullable column over the day's tax situations, with null counted as 0.
        /// The credit rate is stored as a percentage, so a final rate of 0.25 becomes 25.
        /// TipoContabilizacion is set to 2 and TasaEfecCredTex to 0.
        /// </summary>
        private PercepcionDto MapeoRetiroPercepcion(ContribuyenteDto contribSelected, PercepcionDto perc, List<SituacionTributaria> retDiv, decimal tasaTefInicial, decimal tasaTefFinal)
        {
            perc.TasaEfecCredTef = tasaTefFinal * 100;
            perc.TipoContabilizacion = 2;

            #region Suma SitTr

            perc.AfecCredAnio = retDiv.Sum(p => p.ColConCredito01.GetValueOrDefault());
            perc.AfecCredAnioAnt = retDiv.Sum(p => p.ColConCredito31.GetValueOrDefault());
            perc.AfecIdpcVol = retDiv.Sum(p => p.ColCreditoIDPC.GetValueOrDefault());
            perc.AfecSinCred = retDiv.Sum(p => p.ColSinDerechoCredito.GetValueOrDefault());
            perc.RtaEx = retDiv.Sum(p => p.ColRentaExente.GetValueOrDefault());
            perc.IngNoRta = retDiv.Sum(p => p.ColINR.GetValueOrDefault());
            perc.IngRtaPerc = retDiv.Sum(p => p.ColOtrasRentas.GetValueOrDefault());
            perc.IngRtaAtribRap = retDiv.Sum(p => p.ColRentasRap.GetValueOrDefault());
            perc.IngRtaAtribIsfut = retDiv.Sum(p => p.ColRentasIsFUt.GetValueOrDefault());
            perc.SacNsrSinDev = retDiv.Sum(p => p.ColCredito01NoRestSinDev.GetValueOrDefault()); //renta no constitutiva No Rest c/DR
            perc.SacNsrConDev = retDiv.Sum(p => p.ColCredito01NoRestConDev.GetValueOrDefault());
            perc.SacSrSinDev = retDiv.Sum(p => p.ColCredito01RestSinDev.GetValueOrDefault());
            perc.SacSrConDev = retDiv.Sum(p => p.ColCredito01ResrConDev.GetValueOrDefault());
            perc.SacCredIpe = retDiv.Sum(p => p.ColCreditoTotalDisp01.GetValueOrDefault());
            perc.SacAnioAntConDev = retDiv.Sum(p => p.ColCredito31ConDev.GetValueOrDefault());
            perc.SacAnioAntSinDev = retDiv.Sum(p => p.ColCredito31SinDev.GetValueOrDefault());
            perc.SacAnioAntCredIpe = retDiv.Sum(p => p.ColCreditoTotalDisp31.GetValueOrDefault());
            perc.SacCredImpTasaAdic = retDiv.Sum(p => p.ColCreditoArt21.GetValueOrDefault());
            perc.ExeDisDespro = retDiv.Sum(p => p.ColExeDisDespro.GetValueOrDefault());
            perc.Ren1983AfecISFUT = retDiv.Sum(p => p.ColRen1983AfecISFUT.GetValueOrDefault());
            perc.RenExeIGC = retDiv.Sum(p => p.ColRenExeIGC.GetValueOrDefault());

            //Anexo Retiro reglon G no tiene tipo de devengo
            perc.NoSujetoSDDev = retDiv.Sum(p => p.ColNoSujetoSDDev.GetValueOrDefault());
            perc.NoSujetoCDDev = retDiv.Sum(p => p.ColNoSujetoCDDev.GetValueOrDefault());
            perc.CredRX2017SujetoSDDev = retDiv.Sum(p => p.ColCredRX2017SujetoSDDev.GetValueOrDefault());
            perc.CredRX2017SujetoCDDev = retDiv.Sum(p => p.ColCredRX2017SujetoCDDev.GetValueOrDefault());
            perc.CredRX2016SDDev = retDiv.Sum(p => p.ColCredRX2016SDDev.GetValueOrDefault());
            perc.CredRX2016CDDev = retDiv.Sum(p => p.ColCredRX2016CDDev.GetValueOrDefault());

            perc.TasaEfecCredTex = 0M;
            perc.DevCapital = retDiv.Sum(p => p.ColDevCapital.GetValueOrDefault());

            #endregion


            return perc;
        }

        /// <summary>
        /// Releases the designer components, including the BindingSource, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid uses hand-defined columns bound by property name to
        /// ContribuyenteDto, with automatic column generation and adding rows turned off. Cerrar
        /// also carries DialogResult Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmPercContribuyente));
            this.dsContribuyente = new BindingSource(this.components);
            this.btnCerrar = new Button();
            this.groupBox2 = new GroupBox();
            this.txtBuscar = new TextBox();
            this.lblBusqueda = new Label();
            this.dgContribuyente = new DataGridView();
            this.idDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.nombreCortoDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.TipoContribGlosa_Aux = new DataGridViewTextBoxColumn();
            this.rutFormatDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.TipoRegimen = new DataGridViewTextBoxColumn();
            this.chkSelect = new DataGridViewCheckBoxColumn();
            this.btnSelect = new Button();
            ((ISupportInitialize)(this.dsContribuyente)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.dgContribuyente)).BeginInit();
            this.SuspendLayout();
            // 
            // dsContribuyente
            // 
            this.dsContribuyente.DataSource = typeof(ContribuyenteDto);
            // 
            // btnCerrar
            // 
            this.btnCerrar.DialogResult = DialogResult.Cancel;
            this.btnCerrar.Location = new Point(633, 362);
            this.btnCerrar.Margin = new Padding(4, 4, 4, 4);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new Size(100, 28);
            this.btnCerrar.TabIndex = 8;
            this.btnCerrar.Text = "Cerrar";
            this.btnCerrar.UseVisualStyleBackColor = true;
            this.btnCerrar.Click += new EventHandler(this.btnCerrar_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtBuscar);
            this.groupBox2.Controls.Add(this.lblBusqueda);
            this.groupBox2.Controls.Add(this.dgContribuyente);
            this.groupBox2.Controls.Add(this.btnSelect);
            this.groupBox2.Location = new Point(5, 0);
            this.groupBox2.Margin = new Padding(4, 4, 4, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new Padding(4, 4, 4, 4);
            this.groupBox2.Size = new Size(728, 352);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            // 
            // txtBuscar
            // 
            this.txtBuscar.Location = new Point(361, 16);
            this.txtBuscar.Margin = new Padding(4, 4, 4, 4);
            this.txtBuscar.Name = "txtBuscar";
            this.txtBuscar.Size = new Size(188, 22);
            this.txtBuscar.TabIndex = 7;
            this.txtBuscar.TextChanged += new EventHandler(this.txtBuscar_TextChanged);
            // 
            // lblBusqueda
            // 
            this.lblBusqueda.AutoSize = true;
            this.lblBusqueda.Location = new Point(20, 20);
            this.lblBusqueda.Margin = new Padding(4, 0, 4, 0);
            this.lblBusqueda.Name = "lblBusqueda";
            this.lblBusqueda.Size = new Size(333, 17);
            this.lblBusqueda.TabIndex = 1;
            this.lblBusqueda.Text = "Búsqueda Rápida por R.U.T. o Nombre Abreviado :";
            // 
            // dgContribuyente
            // 
            this.dgContribuyente.AllowUserToAddRows = false;
            this.dgContribuyente.AllowUserToDeleteRows = false;
            this.dgContribuyente.AllowUserToResizeColumns = false;
            this.dgContribuyente.AllowUserToResizeRows = false;
            this.dgContribuyente.AutoGenerateColumns = false;
            this.dgContribuyente.ColumnHeadersHeight = 29;
            this.dgContribuyente.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgContribuyente.Columns.AddRange(new DataGridViewColumn[] {
                this.idDataGridViewTextBoxColumn,
                this.nombreCortoDataGridViewTextBoxColumn,
                this.TipoContribGlosa_Aux,
                this.rutFormatDataGridViewTextBoxColumn,
                this.TipoRegimen,
                this.chkSelect});
            this.dgContribuyente.DataSource = this.dsContribuyente;
            this.dgContribuyente.EnableHeadersVisualStyles = false;
            this.dgContribuyente.Location = new Point(15, 50);
            this.dgContribuyente.Margin = new Padding(0);
            this.dgContribuyente.MultiSelect = false;
            this.dgContribuyente.Name = "dgContribuyente";
            this.dgContribuyente.RowHeadersVisible = false;
            this.dgContribuyente.RowHeadersWidth = 51;
            this.dgContribuyente.RowTemplate.Height = 18;
            this.dgContribuyente.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgContribuyente.Size = new Size(699, 256);
            this.dgContribuyente.TabIndex = 6;
            this.dgContribuyente.CellDoubleClick += new DataGridViewCellEventHandler(this.dgContribuyente_CellDoubleClick);
            // 
            // idDataGridViewTextBoxColumn
            // 
            this.idDataGridViewTextBoxColumn.DataPropertyName = "Id";
            this.idDataGridViewTextBoxColumn.HeaderText = "Id";
            this.idDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
            this.idDataGridViewTextBoxColumn.Visible = false;
            this.idDataGridViewTextBoxColumn.Width = 125;
            // 
            // nombreCortoDataGridViewTextBoxColumn
            // 
            this.nombreCortoDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.nombreCortoDataGridViewTextBoxColumn.DataPropertyName = "NombreCorto";
            this.nombreCortoDataGridViewTextBoxColumn.HeaderText = "Nombre Abreviado";
            this.nombreCortoDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.nombreCortoDataGridViewTextBoxColumn.Name = "nombreCortoDataGridViewTextBoxColumn";
            this.nombreCortoDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // TipoContribGlosa_Aux
            // 
            this.TipoContribGlosa_Aux.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.TipoContribGlosa_Aux.DataPropertyName = "TipoContribGlosa_Aux";
            this.TipoContribGlosa_Aux.HeaderText = "Tipo";
            this.TipoContribGlosa_Aux.MinimumWidth = 6;
            this.TipoContribGlosa_Aux.Name = "TipoContribGlosa_Aux";
            this.TipoContribGlosa_Aux.ReadOnly = true;
            this.TipoContribGlosa_Aux.Visible = false;
            // 
            // rutFormatDataGridViewTextBoxColumn
            // 
            this.rutFormatDataGridViewTextBoxColumn.DataPropertyName = "RutFormat";
            this.rutFormatDataGridViewTextBoxColumn.HeaderText = "R.U.T";
            this.rutFormatDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.rutFormatDataGridViewTextBoxColumn.Name = "rutFormatDataGridViewTextBoxColumn";
            this.rutFormatDataGridViewTextBoxColumn.ReadOnly = true;
            this.rutFormatDataGridViewTextBoxColumn.Width = 78;
            // 
            // TipoRegimen
            // 
            this.TipoRegimen.DataPropertyName = "TipoRegimen";
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.TipoRegimen.DefaultCellStyle = dataGridViewCellStyle1;
            this.TipoRegimen.HeaderText = "Tipo Régimen";
            this.TipoRegimen.MinimumWidth = 6;
            this.TipoRegimen.Name = "TipoRegimen";
            this.TipoRegimen.ReadOnly = true;
            this.TipoRegimen.Width = 80;
            // 
            // chkSelect
            // 
            this.chkSelect.HeaderText = "Seleccionar";
            this.chkSelect.MinimumWidth = 80;
            this.chkSelect.Name = "chkSelect";
            this.chkSelect.Resizable = DataGridViewTriState.True;
            this.chkSelect.SortMode = DataGridViewColumnSortMode.Automatic;
            this.chkSelect.Width = 80;
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new Point(15, 315);
            this.btnSelect.Margin = new Padding(4, 4, 4, 4);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new Size(100, 28);
            this.btnSelect.TabIndex = 5;
            this.btnSelect.Text = "Cargar";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            // 
            // FrmPercContribuyente
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(740, 398);
            this.Controls.Add(this.btnCerrar);
            this.Controls.Add(this.groupBox2);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(5, 5, 5, 5);
            this.MaximizeBox = false;
            this.Name = "FrmPercContribuyente";
            this.Tag = "HR - Régimen A y D";
            this.Text = "Percepciones - Contribuyente";
            this.Load += new EventHandler(this.FrmPercContribuyente_Load);
            ((ISupportInitialize)(this.dsContribuyente)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize)(this.dgContribuyente)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
