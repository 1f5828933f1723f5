using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Data.MicrosoftAccess;
using System.Collections.Generic;
using System;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;

namespace CL.CyvaVio.HyperRenta.Business.MicrosoftAccess
{
    /// <summary>
    /// Clase que realiza las operaciones referentes al traspaso de datos ubicados en el programa principal de PPUA a Microsoft access
    /// </summary>
    public static class MaTraspasosBll
    {       
     
        /// <summary>
        /// Método encargado de cargar las ddjj de la base de datos de PPUA a Ms-Access en el anexo 1947
        /// </summary>
        public static void CargarDeclaracionJurada1947()
        {
            // The annex 1947 rows come from the main database through Ddjj1947Bll and are handed
            // to the Access layer unchanged.
            Ddjj1947Bll ddjj1947Bll = new Ddjj1947Bll();
            MaTraspasosDal.CargarDeclaracionJurada1947(ddjj1947Bll.ObtenerListDdjj1947());
        }

        /// <summary>
        /// Método encargado de cargar las ddjj de la base de datos de PPUA a Ms-Access en el anexo 1909
        /// </summary>
        public static void CargarDeclaracionJurada1909(int IdContrib, string TipoContribuyente)
        {
            // The regular 1909 rows are loaded before the presumed withdrawals. The first query is
            // filtered by contributor type and the second by contributor id.
            MaTraspasosDal.CargarDeclaracionJurada1909(TraspasoDdjjDal.Traspaso1909(TipoContribuyente));
            MaTraspasosDal.CargarDeclaracionJurada1909_RetirosPresuntos(TraspasoDdjjDal.Traspaso1909_RetirosPresuntos(IdContrib));
        }

        /// <summary>
        /// Método encargado de cargar las ddjj de la base de datos de PPUA a Ms-Access en el anexo 1923
        /// </summary>
        public static void CargarDeclaracionJurada1923(int TipoContrSoc)
        {
            List<Ddjj1923Dto> lista = TraspasoDdjjDal.Traspaso1923(TipoContrSoc);
            MaTraspasosDal.CargarDeclaracionJurada1923(lista);
        }

        /// <summary>
        /// Método encargado de cargar las ddjj de la base de datos de PPUA a Ms-Access en el anexo 1926
        /// </summary>
        public static void CargarDeclaracionJurada1926(int TipoRegimen)
        {
            List<Ddjj1926Dto> lista = TraspasosBll.GenerarDdjjAnexo1926(TipoRegimen);
            MaTraspasosDal.CargarDeclaracionJurada1926(lista);
        }

        /// <summary>
        /// Método encargado de cargar las ddjj de la base de datos de PPUA a Ms-Access en el anexo 1803 - cap propio tributario
        /// </summary>
        public static void CargarDeclaracionJurada1803()
        {

            // Each partner returned by ActualizaCapPropTrib becomes one 1803 row. If the list is
            // empty, an empty list is still passed to the Access layer.
            List<CompSocietDto> lstTodosSocios = AutomatizacionBll.ActualizaCapPropTrib();
            List<Ddjj1803Dto> lstDdjj1803 = new List<Ddjj1803Dto>();

            foreach (CompSocietDto socio in lstTodosSocios)
            {
                Ddjj1803Dto ddjj1803 = new Ddjj1803Dto();

                ddjj1803.Rut = socio.Rut;
                ddjj1803.Dv = socio.RutDv;
                ddjj1803.nombre = socio.NombrePersona;
                // Null percentages and amounts are written as 0 through GetValueOrDefault, so a
                // partner with no tax equity shows zeros rather than being skipped.
                ddjj1803.PorcentajePart = socio.PorcentajeCapProp.GetValueOrDefault();
                ddjj1803.MontoCapitalSocio = socio.CapPropTribSocio.GetValueOrDefault();
                ddjj1803.MontoCapitalEmpresa = socio.MontoCapitalSocial.GetValueOrDefault();
                lstDdjj1803.Add(ddjj1803);
            }

            MaTraspasosDal.CargarDeclaracionJurada1803(lstDdjj1803);
        }

        ///<summary>
        ///<para>Método encargado de cargar las ddjj de la base de datos de PPUA a ms-Access anexo de año de retiro o dividendo</para>
        ///</summary>
        public static void CargarDeclaracionJurada1940(string TipoRegimen, bool TipoRetiroODividendo, int IdContribuyente, int Anniotributario, int AnnioComercial)
        {
            List<Ddjj1940Dto> lista = new List<Ddjj1940Dto>();

            // When true, the withdrawal or distribution rows are loaded. When false, the
            // shareholder dividend rows are loaded, and only the commercial year is passed.
            // TipoRegimen is not used by this method.
            if (TipoRetiroODividendo)
                lista = TraspasoDdjjDal.Traspaso1940DistribucionRetiroAnexoRegB(IdContribuyente, Anniotributario, AnnioComercial);
            else
                lista = TraspasoDdjjDal.Traspaso1940DividendoAccionistaAnexoRegB(AnnioComercial);

            MaTraspasosDal.CargarDeclaracionJurada1940(lista);
        }

        ///<summary>
        ///<para>Método encargado de cargar las ddjj de la base de datos de PPUA a ms-Access anexo 1948</para>
        ///</summary>
        public static void CargarDeclaracionJurada1948(string TipoRegimen, bool TipoRetiroODividendo, int IdContribuyente, int Anniotributario, int AnnioComercial)
        {
            List<Ddjj1948Dto> lista = new List<Ddjj1948Dto>();
            List<Ddjj1948Dto> listSnD = new List<Ddjj1948Dto>();

            // Both lists stay empty for any regime other than 14 A, 14 G or 14 D3 (compared in
            // upper case). The two 1948 load calls below still run with those empty lists.
            if ((TipoRegimen.ToUpper()).In("14 A", "14 G", "14 D3"))
            {

                if (TipoRetiroODividendo)
                    lista = TraspasoDdjjDal.Traspaso1948DistribucionRetiroAnexoRegB(IdContribuyente, Anniotributario, AnnioComercial, TipoRegimen);
                else
                    lista = TraspasoDdjjDal.Traspaso1948DividendoAccionistaAnexoRegB(AnnioComercial, IdContribuyente, TipoRegimen);

                
                // Partner rows are only fetched in dividend mode. With no dividend rows, every
                // partner is fetched. Otherwise the partners already covered by the dividend rows
                // are left out.
                if(!TipoRetiroODividendo)
                {
                    if (lista.Count() <= 0) 
                        listSnD = TraspasoDdjjDal.ObtenerSocioAccionista1948(IdContribuyente);
                    else                    
                        listSnD = TraspasoDdjjDal.ObtenerSocioAccionista1948SnDiv(IdContribuyente, lista);                     
                }
               
            }

            // The result is not used later in this method, but the call still runs against the
            // database.
            List<Anexo2BDto> datosAnexo2B = AnexoDal.ObtenerAnexo2B(TipoRegimen);

            // Context variable 5 supplies the PPM rate. If it is null, the rate becomes 0.
            decimal tasaPpm = VariableContextoBll.ObtenerVariableContexto(5, false).ValorDecimal.GetValueOrDefault();

            Decimal TPPM;            
            TPPM = default(Decimal);
            TPPM = tasaPpm;

            // Partners without dividends are loaded first, then the main rows. Both loads use the
            // same PPM rate.
            MaTraspasosDal.CargarDeclaracionJurada1948(listSnD, TPPM);
            MaTraspasosDal.CargarDeclaracionJurada1948(lista, TPPM);
            
        }

        /// <summary>
        /// Método encargado de cargar las ddjj de la base de datos de PPUA a Ms-Access en el anexo 1929
        /// </summary>
        public static void CargarDeclaracionJurada1929() {
            // A null filter together with true is passed so that all foreign operations are loaded
            // into annex 1929.
            MaTraspasosDal.CargarDeclaracionJurada1929(RenfeBll.ObtenerOperacionesExterior(null, true));
        }
    }
}
