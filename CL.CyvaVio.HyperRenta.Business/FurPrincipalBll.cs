/*
 * Acts as the business layer for the FUR principal screen. Every method forwards its arguments to
 * the FurPrincipalDal method of the same purpose and returns that method's result without any
 * logic of its own. Most reads take a FiltroPrincFurDto. The calculation and save methods take a
 * total dto plus separate lists for no-renta, afecta and exenta amounts. Deletes take a whole
 * FurEnajenacionesDsoAccDto, and the IPC table is managed one year at a time.
 */
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business
{
    public static class FurPrincipalBll
    {
        

        /// <summary>
        /// This is the only read that returns a single long and not a list, so it yields a scalar
        /// figure for the filter given.
        /// </summary>
        public static long ObtenerRemanenteFurAnnioAntRea(FiltroPrincFurDto dtoAnnioAnt)
        {
            return FurPrincipalDal.ObtenerRemanenteFurAnnioAntRea(dtoAnnioAnt);
        }

        public static List<FurRemanenteFurAnioAntDto> ObtenerRemanenteFurAnnioAnt(FiltroPrincFurDto dto)
        {
            return FurPrincipalDal.ObtenerRemanenteFurAnnioAnt(dto);
        }

        /// <summary>
        /// This method and ObtenerEnajenacionesDsReajAccOS share one signature and dto type and
        /// differ only in the data-layer query they call.
        /// </summary>
        public static List<FurEnajenacionesDsReajAccDto> ObtenerEnajenacionesDsReajAccSA(FiltroPrincFurDto dto)
        {
            return FurPrincipalDal.ObtenerEnajenacionesDsReajAccSA(dto);
        }

        public static List<FurEnajenacionesDsReajAccDto> ObtenerEnajenacionesDsReajAccOS(FiltroPrincFurDto dto)
        {
            return FurPrincipalDal.ObtenerEnajenacionesDsReajAccOS(dto);
        }

        public static List<FurEnajenacionesDsReajAccDto> ObtenerReajAccDsEnajenados(FiltroPrincFurDto dto)
        {
            return FurPrincipalDal.ObtenerReajAccDsEnajenados(dto);
        }

        /// <summary>
        /// This method and ObtenerReposicionReajConsDevolucion both return
        /// FurDevolucCapRepReaConsDto lists built from the same filter.
        /// </summary>
        public static List<FurDevolucCapRepReaConsDto> ObtenerDevolucionCapital(FiltroPrincFurDto dto)
        {
            return FurPrincipalDal.ObtenerDevolucionCapital(dto);
        }

        public static List<FurDevolucCapRepReaConsDto> ObtenerReposicionReajConsDevolucion(FiltroPrincFurDto dto)
        {
            return FurPrincipalDal.ObtenerReposicionReajConsDevolucion(dto);
        }

        public static List<FurEnajenacionesDsoAccDto> ObtineTotalAñoSiguiente(FiltroPrincFurDto dto)
        {
            return FurPrincipalDal.ObtineTotalAñoSiguiente(dto);
        }

        /// <summary>
        /// The data-layer method it calls is spelled ObtenerEnagenacionesDScal, with a lowercase
        /// "cal".
        /// </summary>
        public static List<FurEnajenacionesDsoAccDto> ObtenerEnagenacionesDSCal(FiltroPrincFurDto dto)
        {
            return FurPrincipalDal.ObtenerEnagenacionesDScal(dto);
        }

        //Devolucion de Capital
        public static FurEnajenacionesDsoAccDto ObtenerDevolucionCAptital(FurEnajenacionesDsoAccDto Dto,
        List<FurEnajenacionesDsoAccDto> listaNoRenta,
        List<FurEnajenacionesDsoAccDto> listaAfecta,
        List<FurEnajenacionesDsoAccDto> listaExenta)
        {
            // The total dto and the three amount lists are passed together, and the dto the data
            // layer returns is the result; no arithmetic happens in this class.
            return FurPrincipalDal.ObtenerDevolucionCAptital(Dto, listaNoRenta, listaAfecta, listaExenta);
        }
       
        //Enajenacion acciones por remanente
        public static FurEnajenacionesDsoAccDto ObtenerAccionesEnajenadasCalculo(FurEnajenacionesDsoAccDto Dto,
        List<FurEnajenacionesDsoAccDto> listaNoRenta,
        List<FurEnajenacionesDsoAccDto> listaAfecta,
        List<FurEnajenacionesDsoAccDto> listaExenta)
        {
            // Has the same inputs and result type as ObtenerDevolucionCAptital but calls the
            // data-layer calculation for shares.
            return FurPrincipalDal.ObtenerAccionesEnajenadasCalculo(Dto, listaNoRenta, listaAfecta, listaExenta);
        }


        public static List<FurEnajenacionesDsoAccDto> ObtenerAccionesEnajenadas(FiltroPrincFurDto dto)
        {
            return FurPrincipalDal.ObtenerAccionesEnajenadas(dto);
        }

        /// <summary>
        /// Returns FurDevolucionCapitalDto, a different type from the FurDevolucCapRepReaConsDto
        /// lists that ObtenerDevolucionCapital returns.
        /// </summary>
        public static List<FurDevolucionCapitalDto> ObtenerFurDevolucionCapital(FiltroPrincFurDto dto)
        {
            return FurPrincipalDal.ObtenerFurDevolucionCapital(dto);
        }

        public static List<FurEnajenacionesDsoAccDto> ObteneListaDs(FiltroPrincFurDto dto)
        {
            return FurPrincipalDal.ObteneListaDs(dto);
        }

        public static List<FurEnajenacionesDsoAccDto> ObtenerEnagenacionesAccCal(FiltroPrincFurDto dto)
        {
            return FurPrincipalDal.ObtenerEnagenacionesAccCal(dto);
        }
        //IPC
        public static List<TablaIPCdto> ObtieneTablaIPC()
        {
            // Takes no filter, so it reads the IPC table as the data layer returns it.
            return FurPrincipalDal.ObtieneTablaIPC();
        }

//Acciones enajenadas
        public static FurEnajenacionesDsoAccDto GuardaAccionesEnajenadas(FurEnajenacionesDsoAccDto Tot, List<FurEnajenacionesDsoAccDto> listaReajuste,
                                                                         List<FurEnajenacionesDsoAccDto> listaNoRentaAux, List<FurEnajenacionesDsoAccDto> listaAfectaAux,
                                                                         List<FurEnajenacionesDsoAccDto> listaExentaAux)
        {
            // listaReajuste is passed as a list here, while GuardaDevolucionCapital takes a single
            // ReajusteIPC dto in the same position.
            return FurPrincipalDal.GuardaAccionesEnajenadas(Tot, listaReajuste, listaNoRentaAux, 
                                                            listaAfectaAux, listaExentaAux);
        }

        /// <summary>
        /// Takes the whole dto and not an id, so the data layer picks from it whatever fields
        /// identify the rows to remove.
        /// </summary>
        public static void EliminarAccionesEnajenadas(FurEnajenacionesDsoAccDto dto)
        {
            FurPrincipalDal.EliminarAccionesEnajenadas(dto);
        }

        /// <summary>
        /// Like the other deletes here, it takes the full dto rather than an id.
        /// </summary>
        public static void EliminarDevoluciondeCapital(FurEnajenacionesDsoAccDto dto)
        {
            FurPrincipalDal.EliminarDevoluciondeCapital(dto);
        }

        public static FurEnajenacionesDsoAccDto GuardaDSEnajenadas(FurEnajenacionesDsoAccDto Tot, List<FurEnajenacionesDsoAccDto> listaReajuste,
                                                                        List<FurEnajenacionesDsoAccDto> listaNoRentaAux, List<FurEnajenacionesDsoAccDto> listaAfectaAux,
                                                                        List<FurEnajenacionesDsoAccDto> listaExentaAux)
        {
            // Has the same argument shape as GuardaAccionesEnajenadas and likewise returns the dto
            // from the data layer.
            return FurPrincipalDal.GuardaDSEnajenadas(Tot, listaReajuste, listaNoRentaAux, listaAfectaAux, listaExentaAux);
        }

        public static FurEnajenacionesDsoAccDto GuardaDevolucionCapital(FurEnajenacionesDsoAccDto DevCapTot, 
                                                                        FurEnajenacionesDsoAccDto ReajusteIPC, 
                                                                        List<FurEnajenacionesDsoAccDto> listaNoRentaAux, 
                                                                        List<FurEnajenacionesDsoAccDto> listaAfectaAux,
                                                                        List<FurEnajenacionesDsoAccDto> listaExentaAux)
        {
            // The single IPC adjustment dto and the three amount lists reach the data layer in one
            // call.
            return FurPrincipalDal.GuardaDevolucionCapital(DevCapTot, ReajusteIPC, listaNoRentaAux,
                                                                        listaAfectaAux, listaExentaAux);
        }



        public static void EliminarDSEnajenadas(FurEnajenacionesDsoAccDto dto)
        {
            // Takes the same dto type as the other two deletes in this class.
            FurPrincipalDal.EliminarDSEnajenadas(dto);
        }

        public static void EliminaTablaIPCAnnio(int Annio)
        {
            // Removes IPC rows only by year, and InsertaTablaIPC adds one row per call; this class
            // puts no transaction around a delete followed by inserts.
            FurPrincipalDal.EliminaTablaIPCAnnio(Annio);
        }

        public static void InsertaTablaIPC(TablaIPCdto dto)
        {
            // Each call inserts a single TablaIPCdto, so filling a year's table takes one call for
            // each row.
            FurPrincipalDal.InsertaTablaIPC(dto);
        }
        


    }
}
