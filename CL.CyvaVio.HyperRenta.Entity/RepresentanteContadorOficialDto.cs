/*
 * Holds a Rut and name parts for two roles, Legal and Contador. Each role's name parts are joined
 * into one string for reading.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    [Serializable]
    public class RepresentanteContadorOficialDto
    {

        /// <summary>
        /// Four fields start as placeholder text, while the Paterno and Materno parts start null.
        /// </summary>
        public RepresentanteContadorOficialDto()
        {
            RutLegal = "- NO DEFINIDO -";
            RepLegalNombre = "- NO DEFINIDO -";
            RutContador = "- NO DEFINIDO -";
            RepContadorNombre = "- NO DEFINIDO -";
        }

        public string RutLegal { get; set; }
        public string RepLegalNombre { get; set; }
        public string RepLegalPaterno { get; set; }
        public string RepLegalMaterno { get; set; }

        /// <summary>
        /// Concatenation turns null parts into empty strings, so a fresh instance yields the
        /// placeholder followed by two spaces.
        /// </summary>
        public string NombreCompLegal { get { return RepLegalNombre + " " + RepLegalPaterno + " " + RepLegalMaterno; } }

        public string RutContador { get; set; }
        public string RepContadorNombre { get; set; }
        public string RepContadorPaterno { get; set; }
        public string RepContadorMaterno { get; set; }

        public string NombreCompContador { get { return RepContadorNombre + " " + RepContadorPaterno + " " + RepContadorMaterno; } }

    }



}
