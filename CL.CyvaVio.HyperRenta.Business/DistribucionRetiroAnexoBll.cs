/*
 * Reads distribution, withdrawal and dividend annex data from DistribucionRetiroAnexoDal and can
 * turn each returned record into a fixed set of labelled display rows. Each query comes as a pair.
 * One method returns the DAL's DTO list as it comes back, and its "ST" twin runs the same DAL
 * query and passes the list to one of two expanders. ObtieneSituacionTributariaRegA makes eight
 * rows per record, numbered 1 to 8. ObtieneSituacionTributariaRegB makes eleven rows per record,
 * numbered 3 to 13. No state is kept between calls, so the methods can be called in any order.
 */
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data;

namespace CL.CyvaVio.HyperRenta.Business
{
    /// <summary>
    /// Static with no fields. Every member reads through the data layer, maps a list, or does both,
    /// so calls never affect each other.
    /// </summary>
    public static class DistribucionRetiroAnexoBll
    {
        #region Distribuciones y Retiros

        /// <summary>
        /// Returns the DAL list unchanged. The row-expanded form of the same query is
        /// ObtenerDistribucionRetiroAnexoActualizadoST, which takes the same four arguments.
        /// </summary>
        public static List<DistribucionRetiroAnexoDto> ObtenerDistribucionRetiroAnexoActualizado(int IdSocio, int Rut, int IdContribuyente, int AnnioTributario)
        {
            return DistribucionRetiroAnexoDal.ObtenerDistribucionRetiroAnexoActualizado(IdSocio, Rut, IdContribuyente, AnnioTributario);
        }
        /// <summary>
        /// Runs the same DAL query itself instead of calling
        /// ObtenerDistribucionRetiroAnexoActualizado, so a change to the query's arguments has to
        /// be made in both methods.
        /// </summary>
        public static List<SituacionTributaria> ObtenerDistribucionRetiroAnexoActualizadoST(int IdSocio, int Rut, int IdContribuyente, int AnnioTributario)
        {
            List<DistribucionRetiroAnexoDto> listDto = DistribucionRetiroAnexoDal.ObtenerDistribucionRetiroAnexoActualizado(IdSocio, Rut, IdContribuyente, AnnioTributario);
            // RegA layout: n records in give 8 × n rows out. For example, 3 records become 24 rows
            // in record order.
            return ObtieneSituacionTributariaRegA(listDto);
        }

        /// <summary>
        /// Same as the updated query but also filtered by AnnioComercial, which goes to the DAL as
        /// it is.
        /// </summary>
        public static List<DistribucionRetiroAnexoDto> ObtenerDistribucionRetiroAnexoHistorico(int IdSocio, int Rut, int IdContribuyente, int AnnioTributario, int AnnioComercial)
        {
            return DistribucionRetiroAnexoDal.ObtenerDistribucionRetiroAnexoHistorico(IdSocio, Rut, IdContribuyente, AnnioTributario, AnnioComercial);
        }
        /// <summary>
        /// Historic counterpart of ObtenerDistribucionRetiroAnexoActualizadoST. It also uses RegA,
        /// so historic and updated results share the same eight row numbers and labels.
        /// </summary>
        public static List<SituacionTributaria> ObtenerDistribucionRetiroAnexoHistoricoST(int IdSocio, int Rut, int IdContribuyente, int AnnioTributario, int AnnioComercial)
        {
            List<DistribucionRetiroAnexoDto> listDto = DistribucionRetiroAnexoDal.ObtenerDistribucionRetiroAnexoHistorico(IdSocio, Rut, IdContribuyente, AnnioTributario, AnnioComercial);
            return ObtieneSituacionTributariaRegA(listDto);
        }

        /// <summary>
        /// Dividend query keyed only by IdSocio. Unlike the distribution queries, it takes no Rut,
        /// IdContribuyente or year arguments.
        /// </summary>
        public static List<DistribucionRetiroAnexoDto> ObtenerDividendoAccionistaAnexoActualizado(int IdSocio)
        {
            return DistribucionRetiroAnexoDal.ObtenerDividendoAccionistaAnexoActualizado(IdSocio);
        }
        /// <summary>
        /// Dividend records go through the same RegA expander as distributions, so they come out in
        /// the same eight-row shape.
        /// </summary>
        public static List<SituacionTributaria> ObtenerDividendoAccionistaAnexoActualizadoST(int IdSocio)
        {
            List<DistribucionRetiroAnexoDto> listDto = DistribucionRetiroAnexoDal.ObtenerDividendoAccionistaAnexoActualizado(IdSocio);
            return ObtieneSituacionTributariaRegA(listDto);
        }

        /// <summary>
        /// Historic dividend query, filtered by AnnioComercial as well as IdSocio.
        /// </summary>
        public static List<DistribucionRetiroAnexoDto> ObtenerDividendoAccionistaAnexoHistorico(int IdSocio, int AnnioComercial)
        {
            return DistribucionRetiroAnexoDal.ObtenerDividendoAccionistaAnexoHistorico(IdSocio, AnnioComercial);
        }
        public static List<SituacionTributaria> ObtenerDividendoAccionistaAnexoHistoricoST(int IdSocio, int AnnioComercial)
        {
            // Same DAL call as ObtenerDividendoAccionistaAnexoHistorico, expanded with RegA at
            // eight rows per record.
            List<DistribucionRetiroAnexoDto> listDto = DistribucionRetiroAnexoDal.ObtenerDividendoAccionistaAnexoHistorico(IdSocio, AnnioComercial);
            return ObtieneSituacionTributariaRegA(listDto);
        }

        /// <summary>
        /// RegB version of the distribution query. Unlike the RegA updated query, it also takes
        /// AnnioComercial.
        /// </summary>
        public static List<DistribucionRetiroAnexoDto> ObtenerDistribucionRetiroAnexoRegBAct(int IdSocio, int Rut, int IdContribuyente, int AnnioTributario, int AnnioComercial)
        {
            return DistribucionRetiroAnexoDal.ObtenerDistribucionRetiroAnexoRegBAct(IdSocio, Rut, IdContribuyente, AnnioTributario, AnnioComercial);
        }
        /// <summary>
        /// Same DAL call as ObtenerDistribucionRetiroAnexoRegBAct, expanded with the RegB layout.
        /// That gives eleven rows per record, numbered 3 to 13, so 2 records give 22 rows.
        /// </summary>
        public static List<SituacionTributaria> ObtenerDistribucionRetiroAnexoRegBActST(int IdSocio, int Rut, int IdContribuyente, int AnnioTributario, int AnnioComercial)
        {
            List<DistribucionRetiroAnexoDto> listDto = DistribucionRetiroAnexoDal.ObtenerDistribucionRetiroAnexoRegBAct(IdSocio, Rut, IdContribuyente, AnnioTributario, AnnioComercial);
            return ObtieneSituacionTributariaRegB(listDto);
        }


        /// <summary>
        /// Historic RegB distribution query, with the same five arguments as the current one.
        /// </summary>
        public static List<DistribucionRetiroAnexoDto> ObtenerDistribucionRetiroAnexoRegBHist(int IdSocio, int Rut, int IdContribuyente, int AnnioTributario, int AnnioComercial)
        {
            return DistribucionRetiroAnexoDal.ObtenerDistribucionRetiroAnexoRegBHist(IdSocio, Rut, IdContribuyente, AnnioTributario, AnnioComercial);
        }
        /// <summary>
        /// Expanded with RegB, so its rows match those of ObtenerDistribucionRetiroAnexoRegBActST
        /// row by row through IdFila.
        /// </summary>
        public static List<SituacionTributaria> ObtenerDistribucionRetiroAnexoRegBHistST(int IdSocio, int Rut, int IdContribuyente, int AnnioTributario, int AnnioComercial)
        {
            List<DistribucionRetiroAnexoDto> listDto = DistribucionRetiroAnexoDal.ObtenerDistribucionRetiroAnexoRegBHist(IdSocio, Rut, IdContribuyente, AnnioTributario, AnnioComercial);
            return ObtieneSituacionTributariaRegB(listDto);
        }


        /// <summary>
        /// RegB dividend query, keyed by IdSocio and AnnioComercial.
        /// </summary>
        public static List<DistribucionRetiroAnexoDto> ObtenerDividendoAccionistaAnexoRegBAct(int IdSocio, int AnnioComercial)
        {
            return DistribucionRetiroAnexoDal.ObtenerDividendoAccionistaAnexoRegBAct(IdSocio, AnnioComercial);
        }
        public static List<SituacionTributaria> ObtenerDividendoAccionistaAnexoRegBActST(int IdSocio, int AnnioComercial)
        {
            // Same DAL call as ObtenerDividendoAccionistaAnexoRegBAct, expanded into the
            // eleven-row RegB layout.
            List<DistribucionRetiroAnexoDto> listDto = DistribucionRetiroAnexoDal.ObtenerDividendoAccionistaAnexoRegBAct(IdSocio, AnnioComercial);
            return ObtieneSituacionTributariaRegB(listDto);
        }

        public static List<DistribucionRetiroAnexoDto> ObtenerDividendoAccionistaAnexoRegBHist(int IdSocio, int AnnioComercial)
        {
            // Historic RegB dividend query, with the same two arguments as the current one.
            return DistribucionRetiroAnexoDal.ObtenerDividendoAccionistaAnexoRegBHist(IdSocio, AnnioComercial);
        }
        public static List<SituacionTributaria> ObtenerDividendoAccionistaAnexoRegBHistST(int IdSocio, int AnnioComercial)
        {
            // Historic RegB dividends go through the RegB expander, eleven rows per record.
            List<DistribucionRetiroAnexoDto> listDto = DistribucionRetiroAnexoDal.ObtenerDividendoAccionistaAnexoRegBHist(IdSocio, AnnioComercial);
            return ObtieneSituacionTributariaRegB(listDto);
        }


        #endregion

        /// <summary>
        /// Turns each DTO into eight SituacionTributaria rows, added in a fixed order with IdFila 1
        /// to 8. Each record's rows stay together, and records keep their input order. Rows 1 and 2
        /// fill the full set of credit columns with Apertura 1. Rows 3 to 8 fill a single amount
        /// column each with Apertura 2, and leave every other column at the type's default. An
        /// empty list returns an empty list, and a null list throws NullReferenceException at the
        /// foreach.
        /// </summary>
        public static List<SituacionTributaria> ObtieneSituacionTributariaRegA(List<DistribucionRetiroAnexoDto> lista)
        {
            // Ends up holding exactly eight times as many rows as the input has records.
            List<SituacionTributaria> listaSistributaria = new List<SituacionTributaria>();
            foreach (DistribucionRetiroAnexoDto dr in lista)
            {
                //--fila 1
                #region
                SituacionTributaria sistribut1 = new SituacionTributaria();
                //parametros dr.
                sistribut1.Id = 1;
                // Id is set to 1 on every row, so Id never tells rows apart. The header fields
                // from DtrFecha to DtrConcepto are copied the same way onto all eight rows of a
                // record, so each row repeats its source record's date and identity.
                sistribut1.Fecha = dr.DtrFecha;
                sistribut1.Orden = dr.Orden;

                sistribut1.IdPersona = dr.IdPersona;
                sistribut1.Rut = dr.Rut;
                sistribut1.DvRut = dr.DvRut;
                sistribut1.Nombre = dr.Nombre;
                sistribut1.DtrConcepto = dr.DtrConcepto;
                // Apertura 1 marks the rows that fill the full credit column set, which are rows 1
                // and 2 here. Rows 3 to 8 use 2.
                sistribut1.Apertura = 1;
                // IdFila is the row's position within its record's block, and it is the only field
                // that tells the eight rows apart.
                sistribut1.IdFila = 1;
                sistribut1.GlosaFila = "Imputaciones a DDAN";
                // Row 1 takes the DTO fields ending in Ddan. Row 2 takes the matching fields
                // ending in NoImp, column for column.
                sistribut1.ColConCredito01 = dr.DtrConCredito01Ddan;
                sistribut1.ColConCredito31 = dr.DtrConCredito31Ddan;
                sistribut1.ColCreditoIDPC = dr.DtrConCreditoIDPCVoluntarioDdan;
                sistribut1.ColSinDerechoCredito = dr.DtrSinCreditoDdan;
                sistribut1.ColCredito01SinDev = dr.DtrAcum01SinDevDdan;
                sistribut1.ColCredito01ConDev = dr.DtrAcum01ConDevDdan;
                sistribut1.ColCredito31ConDev = dr.DtrAcum31ConDevDdan;
                sistribut1.ColCredito31SinDev = dr.DtrAcum31SinDevDdan;
                sistribut1.ColCreditoTotalDisp31 = dr.DtrAcum31CreditoIPEDdan;
                sistribut1.ColCreditoArt21 = dr.DtrCreditoImpTasaEx21LirDdan;
                // GlsTipoTabla is copied to every row, so all rows of one record carry the same
                // value.
                sistribut1.GlsTipoTabla = dr.GlsTipoTabla;
                listaSistributaria.Add(sistribut1);
                #endregion

                //--fila 2
                #region
                SituacionTributaria sistribut2 = new SituacionTributaria();
                //parametros dr.
                sistribut2.Id = 1;
                sistribut2.Fecha = dr.DtrFecha;
                sistribut2.Orden = dr.Orden;
                sistribut2.IdPersona = dr.IdPersona;
                sistribut2.Rut = dr.Rut;
                sistribut2.DvRut = dr.DvRut;
                sistribut2.Nombre = dr.Nombre;
                sistribut2.DtrConcepto = dr.DtrConcepto;
                sistribut2.Apertura = 1;
                sistribut2.IdFila = 2;
                // RegB uses the same label text but at IdFila 5, so a consumer matching on IdFila
                // must know which expander built the list.
                sistribut2.GlosaFila = "Cantidades no Imputadas";
                // Same source fields as the unprefixed NoImp columns of RegB row 5, but RegB fills
                // the 01 columns from other fields.
                sistribut2.ColConCredito01 = dr.DtrConCredito01NoImp;
                sistribut2.ColConCredito31 = dr.DtrConCredito31NoImp;
                sistribut2.ColCreditoIDPC = dr.DtrConCreditoIDPCVoluntarioNoImp;
                sistribut2.ColSinDerechoCredito = dr.DtrSinCreditoNoImp;
                sistribut2.ColCredito01SinDev = dr.DtrAcum01SinDevNoImp;
                sistribut2.ColCredito01ConDev = dr.DtrAcum01ConDevNoImp;
                sistribut2.ColCredito31ConDev = dr.DtrAcum31ConDevNoImp;
                sistribut2.ColCredito31SinDev = dr.DtrAcum31SinDevNoImp;
                sistribut2.ColCreditoTotalDisp31 = dr.DtrAcum31CreditoIPENoImp;
                sistribut2.ColCreditoArt21 = dr.DtrCreditoImpTasaEx21LirNoImp;
                sistribut2.GlsTipoTabla = dr.GlsTipoTabla;
                listaSistributaria.Add(sistribut2);
                #endregion

                //--fila 3
                #region
                SituacionTributaria sistribut3 = new SituacionTributaria();
                //parametros dr.
                sistribut3.Id = 1;
                sistribut3.Fecha = dr.DtrFecha;
                sistribut3.Orden = dr.Orden;
                sistribut3.IdPersona = dr.IdPersona;
                sistribut3.Rut = dr.Rut;
                sistribut3.DvRut = dr.DvRut;
                sistribut3.Nombre = dr.Nombre;
                sistribut3.DtrConcepto = dr.DtrConcepto;
                // From here on, each row uses Apertura 2 and fills one amount column only.
                sistribut3.Apertura = 2;
                sistribut3.IdFila = 3;
                sistribut3.GlosaFila = "Imputaciones a RAP";
                // Rows 3 and 7 both write ColRentasRap, from DtrImputacionesRap and DtrRentasRAP.
                // The column alone does not show which source it came from; IdFila does.
                sistribut3.ColRentasRap = dr.DtrImputacionesRap;
                sistribut3.GlsTipoTabla = dr.GlsTipoTabla;
                listaSistributaria.Add(sistribut3);
                #endregion

                //--fila 4
                #region
                SituacionTributaria sistribut4 = new SituacionTributaria();
                //parametros dr.
                sistribut4.Id = 1;
                sistribut4.Fecha = dr.DtrFecha;
                sistribut4.Orden = dr.Orden;
                sistribut4.IdPersona = dr.IdPersona;
                sistribut4.Rut = dr.Rut;
                sistribut4.DvRut = dr.DvRut;
                sistribut4.Nombre = dr.Nombre;
                sistribut4.DtrConcepto = dr.DtrConcepto;
                sistribut4.Apertura = 2;
                sistribut4.IdFila = 4;
                sistribut4.GlosaFila = "Imputaciones REX/Exento";
                // RegB row 12 fills the same ColRentaExente column, from Dtr_RentasExentasAnio.
                sistribut4.ColRentaExente = dr.DtrRentasExentas;
                sistribut4.GlsTipoTabla = dr.GlsTipoTabla;
                listaSistributaria.Add(sistribut4);
                #endregion

                //--fila 5
                #region
                SituacionTributaria sistribut5 = new SituacionTributaria();
                //parametros dr.
                sistribut5.Id = 1;
                sistribut5.Fecha = dr.DtrFecha;
                sistribut5.Orden = dr.Orden;
                sistribut5.IdPersona = dr.IdPersona;
                sistribut5.Rut = dr.Rut;
                sistribut5.DvRut = dr.DvRut;
                sistribut5.Nombre = dr.Nombre;
                sistribut5.DtrConcepto = dr.DtrConcepto;
                sistribut5.Apertura = 2;
                sistribut5.IdFila = 5;
                sistribut5.GlosaFila = "Imputaciones A REX/INR";
                sistribut5.GlsTipoTabla = dr.GlsTipoTabla;
                // INR sits at row 5 in this layout but at row 13 in RegB.
                sistribut5.ColINR = dr.DtrINR;
                listaSistributaria.Add(sistribut5);
                #endregion

                //--fila 6
                #region
                SituacionTributaria sistribut6 = new SituacionTributaria();
                //parametros dr.
                sistribut6.Id = 1;
                sistribut6.Fecha = dr.DtrFecha;
                sistribut6.Orden = dr.Orden;
                sistribut6.IdPersona = dr.IdPersona;
                sistribut6.Rut = dr.Rut;
                sistribut6.DvRut = dr.DvRut;
                sistribut6.Nombre = dr.Nombre;
                sistribut6.DtrConcepto = dr.DtrConcepto;
                sistribut6.Apertura = 2;
                sistribut6.IdFila = 6;
                sistribut6.GlosaFila = "Imputaciones a REX/TC/Otras Rentas";
                sistribut6.ColOtrasRentas = dr.DtrOtrasRentas;
                sistribut6.GlsTipoTabla = dr.GlsTipoTabla;
                listaSistributaria.Add(sistribut6);
                #endregion

                //--fila 7
                #region
                SituacionTributaria sistribut7 = new SituacionTributaria();
                //parametros dr.
                sistribut7.Id = 1;
                sistribut7.Fecha = dr.DtrFecha;
                sistribut7.Orden = dr.Orden;
                sistribut7.IdPersona = dr.IdPersona;
                sistribut7.Rut = dr.Rut;
                sistribut7.DvRut = dr.DvRut;
                sistribut7.Nombre = dr.Nombre;
                sistribut7.DtrConcepto = dr.DtrConcepto;
                sistribut7.Apertura = 2;
                sistribut7.IdFila = 7;
                sistribut7.GlosaFila = "Imputaciones a REX/TC/Proveniente RAP";
                // Second use of ColRentasRap in this block, see row 3. RegB fills this column from
                // Dtr_RentasRAPAnio in its row 6.
                sistribut7.ColRentasRap = dr.DtrRentasRAP;
                sistribut7.GlsTipoTabla = dr.GlsTipoTabla;
                listaSistributaria.Add(sistribut7);
                #endregion

                //--fila 8
                #region
                SituacionTributaria sistribut8 = new SituacionTributaria();
                //parametros dr.
                sistribut8.Id = 1;
                sistribut8.Fecha = dr.DtrFecha;
                sistribut8.Orden = dr.Orden;
                sistribut8.IdPersona = dr.IdPersona;
                sistribut8.Rut = dr.Rut;
                sistribut8.DvRut = dr.DvRut;
                sistribut8.Nombre = dr.Nombre;
                sistribut8.DtrConcepto = dr.DtrConcepto;
                sistribut8.Apertura = 2;
                sistribut8.IdFila = 8;
                sistribut8.GlosaFila = "Imputaciones a REX/TC/ISFUT o utilidades hasta 1983";
                // ColRentasIsFUt is the last amount of the block. RegB row 9 fills the same column
                // from Dtr_RentasIsFutAnio.
                sistribut8.ColRentasIsFUt = dr.DtrRentasIsFut;
                sistribut8.GlsTipoTabla = dr.GlsTipoTabla;
                listaSistributaria.Add(sistribut8);
                #endregion
            }
            // Rows come back grouped by record in input order, with IdFila 1 to 8 inside each
            // group.
            return listaSistributaria;
        }
        /// <summary>
        /// Expands each DTO into eleven rows with IdFila 3 to 13, with no rows 1 or 2. Rows 3 to 5
        /// fill the full credit set with Apertura 1, including the NoRest, 2020 and Rest split
        /// columns and ColCreditoTotalDisp01, which RegA never sets. Rows 6 to 13 fill one column
        /// each with Apertura 2. IdFila values overlap with RegA but label other rows (DDAN is 1
        /// there and 4 here). An empty list returns an empty list, and a null list throws at the
        /// foreach.
        /// </summary>
        public static List<SituacionTributaria> ObtieneSituacionTributariaRegB(List<DistribucionRetiroAnexoDto> lista)
        {
            // Ends up holding eleven times as many rows as the input has records, so 4 records
            // give 44 rows.
            List<SituacionTributaria> listaSistributaria = new List<SituacionTributaria>();
            foreach (DistribucionRetiroAnexoDto dr in lista)
            {
                //--fila 3
                #region
                SituacionTributaria sistribut3 = new SituacionTributaria();
                //parametros dr.
                sistribut3.Id = 1;
                sistribut3.Fecha = dr.DtrFecha;
                sistribut3.Orden = dr.Orden;
                sistribut3.IdPersona = dr.IdPersona;
                sistribut3.Rut = dr.Rut;
                sistribut3.DvRut = dr.DvRut;
                sistribut3.Nombre = dr.Nombre;
                sistribut3.DtrConcepto = dr.DtrConcepto;
                // In this layout Apertura 1 covers rows 3, 4 and 5.
                sistribut3.Apertura = 1;
                sistribut3.IdFila = 3;
                sistribut3.GlosaFila = "Imputaciones a RAI";
                // Rows 3 and 4 read the Anio-suffixed DTO fields, RaiAnio here and DdanAnio in row
                // 4.
                sistribut3.ColConCredito01 = dr.Dtr_ConCredito01RaiAnio;
                sistribut3.ColConCredito31 = dr.Dtr_ConCredito31RaiAnio;
                sistribut3.ColCreditoIDPC = dr.Dtr_ConCreditoIDPCVoluntarioRaiAnio;
                sistribut3.ColSinDerechoCredito = dr.Dtr_SinCreditoNoRaiAnio;
                sistribut3.ColCredito01NoRestSinDev = dr.Dtr_Acum01NoRestSinDevRaiAnio;
                sistribut3.ColCredito01NoRestConDev = dr.Dtr_Acum01NoRestConDevRaiAnio;
                // ColCredito01NoRestSinDev2020 and ColNoSujetoSDDev, set further down, both read
                // Dtr_AcumNoRes2020SinDevRaiAnio, and the ConDev pair also shares one source. So
                // each pair holds equal values, here and in rows 4 and 5.
                sistribut3.ColCredito01NoRestSinDev2020 = dr.Dtr_AcumNoRes2020SinDevRaiAnio;
                sistribut3.ColCredito01NoRestConDev2020 = dr.Dtr_AcumNoRes2020ConDevRaiAnio;
                sistribut3.ColCredito01RestSinDev = dr.Dtr_Acum01RestSinDevRaiAnio;
                sistribut3.ColCredito01ResrConDev = dr.Dtr_Acum01RestConDevRaiAnio;
                sistribut3.ColCreditoTotalDisp01 = dr.Dtr_Acum01CreditoIPERaiAnio;
                sistribut3.ColCredito31ConDev = dr.Dtr_Acum31ConDevRaiAnio;
                sistribut3.ColCredito31SinDev = dr.Dtr_Acum31SinDevRaiAnio;
                sistribut3.ColCreditoTotalDisp31 = dr.Dtr_Acum31CreditoIPERaiAnio;
                sistribut3.ColCreditoArt21 = dr.Dtr_CreditoImpTasaEx21LirRaiAnio;
                sistribut3.GlsTipoTabla = dr.GlsTipoTabla;
                sistribut3.ColNoSujetoSDDev = dr.Dtr_AcumNoRes2020SinDevRaiAnio;
                sistribut3.ColNoSujetoCDDev = dr.Dtr_AcumNoRes2020ConDevRaiAnio;
                listaSistributaria.Add(sistribut3);
                #endregion

                //--fila 4
                #region
                SituacionTributaria sistribut4 = new SituacionTributaria();
                //parametros dr.
                sistribut4.Id = 1;
                sistribut4.Fecha = dr.DtrFecha;
                sistribut4.Orden = dr.Orden;
                sistribut4.IdPersona = dr.IdPersona;
                sistribut4.Rut = dr.Rut;
                sistribut4.DvRut = dr.DvRut;
                sistribut4.Nombre = dr.Nombre;
                sistribut4.DtrConcepto = dr.DtrConcepto;
                sistribut4.Apertura = 1;
                sistribut4.IdFila = 4;
                // Same label as RegA row 1, but with IdFila 4 here.
                sistribut4.GlosaFila = "Imputaciones a DDAN";
                sistribut4.ColConCredito01 = dr.Dtr_ConCredito01DdanAnio;
                sistribut4.ColConCredito31 = dr.Dtr_ConCredito31DdanAnio;
                sistribut4.ColCreditoIDPC = dr.Dtr_ConCreditoIDPCVoluntarioDdanAnio;
                sistribut4.ColSinDerechoCredito = dr.Dtr_SinCreditoDdanAnio;
                sistribut4.ColCredito01NoRestSinDev = dr.Dtr_Acum01NoRestSinDevDdanAnio;
                sistribut4.ColCredito01NoRestConDev = dr.Dtr_Acum01NoRestConDevDdanAnio;
                sistribut4.ColCredito01NoRestSinDev2020 = dr.Dtr_AcumNoRes2020SinDevDdanAnio;
                sistribut4.ColCredito01NoRestConDev2020 = dr.Dtr_AcumNoRes2020ConDevDdanAnio;
                sistribut4.ColCredito01RestSinDev = dr.Dtr_Acum01RestSinDevDdanAnio;
                sistribut4.ColCredito01ResrConDev = dr.Dtr_Acum01RestConDevDdanAnio;
                sistribut4.ColCreditoTotalDisp01 = dr.Dtr_Acum01CreditoIPEDdanAnio;
                sistribut4.ColCredito31ConDev = dr.Dtr_Acum31ConDevDdanAnio;
                sistribut4.ColCredito31SinDev = dr.Dtr_Acum31SinDevDdanAnio;
                sistribut4.ColCreditoTotalDisp31 = dr.Dtr_Acum31CreditoIPEDdanAnio;
                sistribut4.ColCreditoArt21 = dr.Dtr_CreditoImpTasaEx21LirDdanAnio;
                sistribut4.GlsTipoTabla = dr.GlsTipoTabla;
                sistribut4.ColNoSujetoSDDev = dr.Dtr_AcumNoRes2020SinDevDdanAnio;
                sistribut4.ColNoSujetoCDDev = dr.Dtr_AcumNoRes2020ConDevDdanAnio;
                listaSistributaria.Add(sistribut4);
                #endregion

                //--fila 5
                #region
                SituacionTributaria sistribut5 = new SituacionTributaria();
                //parametros dr.
                sistribut5.Id = 1;
                sistribut5.Fecha = dr.DtrFecha;
                sistribut5.Orden = dr.Orden;
                sistribut5.IdPersona = dr.IdPersona;
                sistribut5.Rut = dr.Rut;
                sistribut5.DvRut = dr.DvRut;
                sistribut5.Nombre = dr.Nombre;
                sistribut5.DtrConcepto = dr.DtrConcepto;
                sistribut5.Apertura = 1;
                sistribut5.IdFila = 5;
                sistribut5.GlosaFila = "Cantidades no Imputadas";
                // Row 5 mixes sources. The ConCredito, SinCredito, Acum31 and Art21 columns read
                // the same unprefixed NoImp fields as RegA row 2, while the 01 split columns read
                // the Dtr_-prefixed NoImp fields.
                sistribut5.ColConCredito01 = dr.DtrConCredito01NoImp;
                sistribut5.ColConCredito31 = dr.DtrConCredito31NoImp;
                sistribut5.ColCreditoIDPC = dr.DtrConCreditoIDPCVoluntarioNoImp;
                sistribut5.ColSinDerechoCredito = dr.DtrSinCreditoNoImp;
                sistribut5.ColCredito01NoRestSinDev = dr.Dtr_Acum01NoRestSinDevNoImp;
                sistribut5.ColCredito01NoRestConDev = dr.Dtr_Acum01NoRestConDevNoImp;
                sistribut5.ColCredito01NoRestSinDev2020 = dr.Dtr_AcumNoRes2020SinDevNoImp;
                sistribut5.ColCredito01NoRestConDev2020 = dr.Dtr_AcumNoRes2020ConDevNoImp;
                sistribut5.ColCredito01RestSinDev = dr.Dtr_Acum01RestSinDevNoImp;
                sistribut5.ColCredito01ResrConDev = dr.Dtr_Acum01RestConDevNoImp;
                sistribut5.ColCreditoTotalDisp01 = dr.Dtr_Acum01CreditoIPENoImp;
                sistribut5.ColCredito31ConDev = dr.DtrAcum31ConDevNoImp;
                sistribut5.ColCredito31SinDev = dr.DtrAcum31SinDevNoImp;
                sistribut5.ColCreditoTotalDisp31 = dr.DtrAcum31CreditoIPENoImp;
                sistribut5.ColCreditoArt21 = dr.DtrCreditoImpTasaEx21LirNoImp;
                sistribut5.GlsTipoTabla = dr.GlsTipoTabla;
                sistribut5.ColNoSujetoSDDev = dr.Dtr_AcumNoRes2020SinDevNoImp;
                sistribut5.ColNoSujetoCDDev = dr.Dtr_AcumNoRes2020ConDevNoImp;
                listaSistributaria.Add(sistribut5);
                #endregion

                //--fila 6
                #region
                SituacionTributaria sistribut6 = new SituacionTributaria();
                //parametros dr.
                sistribut6.Id = 1;
                sistribut6.Fecha = dr.DtrFecha;
                sistribut6.Orden = dr.Orden;
                sistribut6.IdPersona = dr.IdPersona;
                sistribut6.Rut = dr.Rut;
                sistribut6.DvRut = dr.DvRut;
                sistribut6.Nombre = dr.Nombre;
                sistribut6.DtrConcepto = dr.DtrConcepto;
                // Rows 6 to 13 use Apertura 2 and fill one amount column each.
                sistribut6.Apertura = 2;
                sistribut6.IdFila = 6;
                sistribut6.GlosaFila = "Imputaciones a RCTC /Proveniente RAP o EX 14TER";
                // Reads Dtr_RentasRAPAnio, not the DtrRentasRAP field that RegA uses for the same
                // column.
                sistribut6.ColRentasRap = dr.Dtr_RentasRAPAnio;
                sistribut6.GlsTipoTabla = dr.GlsTipoTabla;
                listaSistributaria.Add(sistribut6);
                #endregion

                //--fila 7
                #region
                SituacionTributaria sistribut7 = new SituacionTributaria();
                //parametros dr.
                sistribut7.Id = 1;
                sistribut7.Fecha = dr.DtrFecha;
                sistribut7.Orden = dr.Orden;
                sistribut7.IdPersona = dr.IdPersona;
                sistribut7.Rut = dr.Rut;
                sistribut7.DvRut = dr.DvRut;
                sistribut7.Nombre = dr.Nombre;
                sistribut7.DtrConcepto = dr.DtrConcepto;
                sistribut7.Apertura = 2;
                sistribut7.IdFila = 7;
                sistribut7.GlosaFila = "Imputaciones a RCTC /Otras rentas percibidas";
                sistribut7.ColOtrasRentas = dr.Dtr_OtrasRentasAnio;
                sistribut7.GlsTipoTabla = dr.GlsTipoTabla;
                listaSistributaria.Add(sistribut7);
                #endregion

                //--fila 8
                #region
                SituacionTributaria sistribut8 = new SituacionTributaria();
                //parametros dr.
                sistribut8.Id = 1;
                sistribut8.Fecha = dr.DtrFecha;
                sistribut8.Orden = dr.Orden;
                sistribut8.IdPersona = dr.IdPersona;
                sistribut8.Rut = dr.Rut;
                sistribut8.DvRut = dr.DvRut;
                sistribut8.Nombre = dr.Nombre;
                sistribut8.DtrConcepto = dr.DtrConcepto;
                sistribut8.Apertura = 2;
                sistribut8.IdFila = 8;
                sistribut8.GlosaFila = "Imputaciones a RCTC /Exceso distribuciones 14A n°9";
                // ColExeDisDespro is filled only on this row, in either layout.
                sistribut8.ColExeDisDespro = dr.Dtr_ExeDisDesproAnio;
                sistribut8.GlsTipoTabla = dr.GlsTipoTabla;
                listaSistributaria.Add(sistribut8);
                #endregion

                //--fila 9
                #region
                SituacionTributaria sistribut9 = new SituacionTributaria();
                //parametros dr.
                sistribut9.Id = 1;
                sistribut9.Fecha = dr.DtrFecha;
                sistribut9.Orden = dr.Orden;
                sistribut9.IdPersona = dr.IdPersona;
                sistribut9.Rut = dr.Rut;
                sistribut9.DvRut = dr.DvRut;
                sistribut9.Nombre = dr.Nombre;
                sistribut9.DtrConcepto = dr.DtrConcepto;
                sistribut9.Apertura = 2;
                sistribut9.IdFila = 9;
                sistribut9.GlosaFila = "Imputaciones a RCTC /ISFUT leyes 20.780 y 20.899";
                sistribut9.ColRentasIsFUt = dr.Dtr_RentasIsFutAnio;
                sistribut9.GlsTipoTabla = dr.GlsTipoTabla;
                listaSistributaria.Add(sistribut9);
                #endregion

                //--fila 10
                #region
                SituacionTributaria sistribut10 = new SituacionTributaria();
                //parametros dr.
                sistribut10.Id = 1;
                sistribut10.Fecha = dr.DtrFecha;
                sistribut10.Orden = dr.Orden;
                sistribut10.IdPersona = dr.IdPersona;
                sistribut10.Rut = dr.Rut;
                sistribut10.DvRut = dr.DvRut;
                sistribut10.Nombre = dr.Nombre;
                sistribut10.DtrConcepto = dr.DtrConcepto;
                sistribut10.Apertura = 2;
                sistribut10.IdFila = 10;
                sistribut10.GlosaFila = "Imputaciones a RCTC /ISFUT ley 21.210 y rentas hasta 1983";
                // ColRen1983AfecISFUT is filled only by this row.
                sistribut10.ColRen1983AfecISFUT = dr.Dtr_Ren1983AfecISFUTAnio;
                sistribut10.GlsTipoTabla = dr.GlsTipoTabla;
                listaSistributaria.Add(sistribut10);
                #endregion

                //--fila 11

                #region
                SituacionTributaria sistribut11 = new SituacionTributaria();
                sistribut11.Id = 1;
                sistribut11.Fecha = dr.DtrFecha;
                sistribut11.Orden = dr.Orden;
                sistribut11.IdPersona = dr.IdPersona;
                sistribut11.Rut = dr.Rut;
                sistribut11.DvRut = dr.DvRut;
                sistribut11.Nombre = dr.Nombre;
                sistribut11.DtrConcepto = dr.DtrConcepto;
                sistribut11.Apertura = 2;
                sistribut11.IdFila = 11;
                sistribut11.GlosaFila = "Imputaciones a rentas exentas según art. 11 Ley 18.401";
                // ColRenExeIGC is filled only by this row.
                sistribut11.ColRenExeIGC = dr.Dtr_RenExeIGCAnio;
                sistribut11.GlsTipoTabla = dr.GlsTipoTabla;
                listaSistributaria.Add(sistribut11);
                #endregion
                //--fila 12
                #region
                SituacionTributaria sistribut12 = new SituacionTributaria();
                sistribut12.Id = 1;
                sistribut12.Fecha = dr.DtrFecha;
                sistribut12.Orden = dr.Orden;
                sistribut12.IdPersona = dr.IdPersona;
                sistribut12.Rut = dr.Rut;
                sistribut12.DvRut = dr.DvRut;
                sistribut12.Nombre = dr.Nombre;
                sistribut12.DtrConcepto = dr.DtrConcepto;
                sistribut12.Apertura = 2;
                sistribut12.IdFila = 12;
                sistribut12.GlosaFila = "Imputaciones a rentas exentas de IGC";
                sistribut12.ColRentaExente = dr.Dtr_RentasExentasAnio;
                sistribut12.GlsTipoTabla = dr.GlsTipoTabla;
                listaSistributaria.Add(sistribut12);
                #endregion
                //--fila 13 INR
                #region
                SituacionTributaria sistribut13 = new SituacionTributaria();
                sistribut13.Id = 1;
                sistribut13.Fecha = dr.DtrFecha;
                sistribut13.Orden = dr.Orden;
                sistribut13.IdPersona = dr.IdPersona;
                sistribut13.Rut = dr.Rut;
                sistribut13.DvRut = dr.DvRut;
                sistribut13.Nombre = dr.Nombre;
                sistribut13.DtrConcepto = dr.DtrConcepto;
                sistribut13.Apertura = 2;
                sistribut13.IdFila = 13;
                sistribut13.GlosaFila = "Imputaciones a INR";
                sistribut13.GlsTipoTabla = dr.GlsTipoTabla;
                // Last row of each block. INR is row 13 here but row 5 in RegA.
                sistribut13.ColINR = dr.Dtr_INRAnio;
                listaSistributaria.Add(sistribut13);
                #endregion
            }
            // Rows come back grouped by record in input order, with IdFila 3 to 13 inside each
            // group.
            return listaSistributaria;
        }
    }
}
