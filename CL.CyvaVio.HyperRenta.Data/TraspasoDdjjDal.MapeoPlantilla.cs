/*
 * Two parallel lookups turn an integer template id into an idPartida value, one for the amount and
 * one for the description. Both methods are static and cover the same seven enuPlantilla members.
 * Each returns 0 when the id matches none of them, so a caller can pair the two results for one
 * template.
 */
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;

namespace CL.CyvaVio.HyperRenta.Data
{
    public partial class TraspasoDdjjDal
    {
        /// <summary>
        /// Compares the integer id against each enuPlantilla member cast to int; for example,
        /// BHStoIPA yields 18.
        /// </summary>
        public static int MapeoPlantillaMonto(int idPlantilla)
        {
            // The switch has no default, so any unlisted id returns this 0.
            int idPartida = 0;
            switch (idPlantilla)
            {
                case (int)Enumerador.enuPlantilla.IPStoAD:
                    idPartida = 26;
                    break;
                case (int)Enumerador.enuPlantilla.BHStoIPA:
                    idPartida = 18;
                    break;
                case (int)Enumerador.enuPlantilla.DBIPStoD67:
                    idPartida = 23;
                    break;
                case (int)Enumerador.enuPlantilla.DBIPSA67toG:
                    idPartida = 29;
                    break;
                case (int)Enumerador.enuPlantilla.BHStoD70:
                    idPartida = 33;
                    break;
                case (int)Enumerador.enuPlantilla.GINGCtoBCIN:
                    idPartida = 36;
                    break;
                case (int)Enumerador.enuPlantilla.ReinvPerdidaTerr:
                    idPartida = 51;
                    break;
            }
            return idPartida;
        }

        /// <summary>
        /// Uses the same seven cases as MapeoPlantillaMonto but gives different values, such as
        /// BHStoIPA yielding 8 here versus 18 there; a template added to one method needs a
        /// matching case in the other.
        /// </summary>
        public static int MapeoPlantillaDesc(int idPlantilla)
        {
            // Unmatched ids, including negative ones, return this 0.
            int idPartida = 0;
            switch (idPlantilla)
            {
                case (int)Enumerador.enuPlantilla.IPStoAD:
                    idPartida = 25;
                    break;
                case (int)Enumerador.enuPlantilla.BHStoIPA:
                    idPartida = 8;
                    break;
                case (int)Enumerador.enuPlantilla.DBIPStoD67:
                    idPartida = 21;
                    break;
                case (int)Enumerador.enuPlantilla.DBIPSA67toG:
                    idPartida = 28;
                    break;
                case (int)Enumerador.enuPlantilla.BHStoD70:
                    idPartida = 32;
                    break;
                case (int)Enumerador.enuPlantilla.GINGCtoBCIN:
                    idPartida = 35;
                    break;
                case (int)Enumerador.enuPlantilla.ReinvPerdidaTerr:
                    idPartida = 50;
                    break;
            }
            return idPartida;
        }

    }
}
