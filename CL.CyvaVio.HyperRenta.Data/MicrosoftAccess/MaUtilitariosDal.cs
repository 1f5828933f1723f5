/*
 * Turns the current row of an IDataReader into the entity DTOs used by the Access data classes,
 * reading each column through GetField with a fallback for that column. Besides plain copying, it
 * splits a RUT text into its number and its last character, maps regime ids to regime labels, and
 * derives letter and society codes from the taxpayer type id. The mappers only read the row the
 * caller has already moved to with Read; none of them advances the reader.
 */
using System;
using System.Data;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Data.MicrosoftAccess
{
    public static class MaUtilitariosDal
    {
        /// <summary>
        /// Carga el Usuario con los datos del registro.
        /// </summary>
        /// <param name="salida">DataReader con el registro requerido</param>
        /// <returns>Usuario Cargado</returns>
        public static UsuarioDto CargaUsuario(IDataReader salida)
        {
            // Reads the user id, type and name fields; the RUT is kept as text in UsrRutStr and is
            // not split.
            UsuarioDto usuario = new UsuarioDto()
            {
                UsrIdUsuario = salida.GetField<int>("ID_USUARIO", 0),
                UsrIdTipo = salida.GetField<int>("ID_TIPOUSR", 0),
                UsrRutStr = salida.GetField<string>("USR_RUT", String.Empty),
                UsrNombre = salida.GetField<string>("USR_NOMBRE", String.Empty),
                UsrPaterno = salida.GetField<string>("USR_PATERNO", String.Empty),
                UsrMaterno = salida.GetField<string>("USR_MATERNO", String.Empty)
            };
            return usuario;
        }

        public static int GetRutFromDataReader(IDataReader salida)
        {
            // Removes dashes and dots, then parses every character except the last. Example:
            // 12.345.678-5 becomes 123456785, which returns 12345678. An empty cleaned string
            // makes Substring throw ArgumentOutOfRangeException, and a number beyond int range
            // makes Convert.ToInt32 throw OverflowException.
            string rut = salida.GetField<string>("NC_RUT", string.Empty).Replace("-", "").Replace(".", "");
            return Convert.ToInt32(rut.Substring(0, rut.Count() - 1));
        }

        public static string GetDvFromDataReader(IDataReader salida)
        {
            // Cleans the RUT the same way as GetRutFromDataReader, then returns the last character
            // as text, so a letter such as K survives. Example: 12.345.678-5 gives 5.
            string rut = salida.GetField<string>("NC_RUT", string.Empty).Replace("-", "").Replace(".", "");
            return rut.Substring(rut.Count() - 1, 1);
        }

        /// <summary>
        /// Carga el Contribuyente con los datos del registro.
        /// </summary>
        /// <param name="salida">DataReader con el registro requerido</param>
        /// <returns>Contribuyente Cargado</returns>
        public static ContribuyenteDto CargaContribuyente(IDataReader salida)
        {
            ContribuyenteDto contribuyente = new ContribuyenteDto();
            contribuyente.Id = salida.GetField<int>("ID_CONTRIB", 0);
            contribuyente.Rut = MaUtilitariosDal.GetRutFromDataReader(salida);
            contribuyente.RutDv = MaUtilitariosDal.GetDvFromDataReader(salida);
            contribuyente.Estado = salida.GetField<int>("NC_ESTADO", 0);
            contribuyente.NombreCorto = salida.GetField<string>("NC_NOMCORTO", string.Empty);
            contribuyente.Nombre = salida.GetField<string>("NC_NOMBRE", string.Empty);
            contribuyente.ApePaterno = salida.GetField<string>("NC_PATERNO", string.Empty);
            contribuyente.ApeMaterno = salida.GetField<string>("NC_MATERNO", string.Empty);
            
            // The regime id arrives as a string and is converted; Convert.ToInt32 turns null into
            // 0 but throws FormatException on an empty or non-numeric string.
            int id_tiporegim = Convert.ToInt32(salida.GetField<string>("ID_TIPOREGIM", string.Empty));
            // Only ids 1, 2, 3 and 7 get a label, and these are the ids ObtenerContribuyente
            // filters on; any other id leaves TipoRegimen at the DTO's default.
            if (id_tiporegim == 1)
                contribuyente.TipoRegimen = "14 A";

            if (id_tiporegim == 2)
                contribuyente.TipoRegimen = "14 D3";

            if (id_tiporegim == 3)
                contribuyente.TipoRegimen = "14 D8";

            if (id_tiporegim == 7)
                contribuyente.TipoRegimen = "14 G";

            // Holds the raw ID_TIPOCONTRIB, which ObtenerContribuyente has already limited to
            // types other than 8.
            contribuyente.IdTipoContrib_Aux = salida.GetField<int>("ID_TIPOCONTRIB", 0);
            return contribuyente;
        }

        public static TipoContribuyenteDto CargaTipoContribuyente(IDataReader salida)
        {
            TipoContribuyenteDto tipoContribuyente = new TipoContribuyenteDto();
            tipoContribuyente.IdTipoContrib = salida.GetField<int>("ID_TIPOCONTRIB", 0);
            tipoContribuyente.nombre = salida.GetField<string>("TC_DESCRIPCION", string.Empty);
            tipoContribuyente.Persona = salida.GetField<string>("TC_PERSONA", string.Empty);
            if (tipoContribuyente.IdTipoContrib == 1)
            {
                tipoContribuyente.TipoContribLetra = "O";
                tipoContribuyente.TipoSociedad = 1;
            }
            if (tipoContribuyente.IdTipoContrib == 2)
            {
                tipoContribuyente.TipoContribLetra = "A";
                tipoContribuyente.TipoSocAnonima = 4;
                tipoContribuyente.TipoSociedad = 3;
            }
            if (tipoContribuyente.IdTipoContrib == 4)
            {
                tipoContribuyente.TipoContribLetra = "C";
                tipoContribuyente.TipoSocAnonima = 5;
                tipoContribuyente.TipoSociedad = 3;
            }
            if (tipoContribuyente.IdTipoContrib == 5)
            {
                tipoContribuyente.TipoContribLetra = "C";
                tipoContribuyente.TipoSocAnonima = 5;
                tipoContribuyente.TipoSociedad = 3;
            }
            if (tipoContribuyente.IdTipoContrib == 6)
            {
                tipoContribuyente.TipoContribLetra = "O";
                tipoContribuyente.TipoSociedad = 1;
            }
            if (tipoContribuyente.IdTipoContrib == 7)
            {
                tipoContribuyente.TipoContribLetra = "I";
                tipoContribuyente.TipoSociedad = 2;
            }
            if (tipoContribuyente.IdTipoContrib == 8)
            {
                tipoContribuyente.TipoContribLetra = "O";
                tipoContribuyente.TipoSociedad = 1;
            }
            if (tipoContribuyente.IdTipoContrib == 9)
            {
                tipoContribuyente.TipoContribLetra = "O";
                tipoContribuyente.TipoSociedad = 1;
            }
            if (tipoContribuyente.IdTipoContrib == 10)
            {
                tipoContribuyente.TipoContribLetra = "O";
                tipoContribuyente.TipoSociedad = 1;
            }
            if (tipoContribuyente.IdTipoContrib == 11)
            {
                tipoContribuyente.TipoContribLetra = "O";
                tipoContribuyente.TipoSociedad = 1;
            }
            if (tipoContribuyente.IdTipoContrib == 12)
            {
                tipoContribuyente.TipoContribLetra = "O";
                tipoContribuyente.TipoSociedad = 1;
            }
            if (tipoContribuyente.IdTipoContrib == 13)
            {
                tipoContribuyente.TipoContribLetra = "O";
                tipoContribuyente.TipoSociedad = 1;
            }

            return tipoContribuyente;
        }

        public static RepresentanteContadorOficialDto CargaRepresentanteLegal(IDataReader salida)
        {
            RepresentanteContadorOficialDto conta = new RepresentanteContadorOficialDto();
            // The RUT and first name fall back to the text - NO DEFINIDO -, and the surnames fall
            // back to empty; only the legal-representative properties of the DTO are set.
            conta.RutLegal = salida.GetField<string>("REP_RUT", "- NO DEFINIDO -");
            conta.RepLegalNombre = salida.GetField<string>("REP_NOMBRE", "- NO DEFINIDO -");
            conta.RepLegalPaterno = salida.GetField<string>("REP_PATERNO", string.Empty);
            conta.RepLegalMaterno = salida.GetField<string>("REP_MATERNO", string.Empty);
            return conta;
        }

        public static RepresentanteContadorOficialDto CargaContador(IDataReader salida)
        {
            RepresentanteContadorOficialDto conta = new RepresentanteContadorOficialDto();
            // Mirrors CargaRepresentanteLegal for the accountant columns of ADM_NCONTRIB, filling
            // only the accountant properties and using the same fallbacks.
            conta.RutContador = salida.GetField<string>("NC_RUTCONT", "- NO DEFINIDO -");
            conta.RepContadorNombre = salida.GetField<string>("NC_NOMCONT", "- NO DEFINIDO -");
            conta.RepContadorPaterno = salida.GetField<string>("NC_PATCONT", string.Empty);
            conta.RepContadorMaterno = salida.GetField<string>("NC_MATCONT", string.Empty);
            return conta;
        }

        public static ContribuyenteAllDto CargaContribuyenteDir(IDataReader salida)
        {
            // Builds the full taxpayer record for ObtenerDireccion from the name and address
            // columns plus the commune, region and activity names that the query joined in.
            ContribuyenteAllDto contribuyente = new ContribuyenteAllDto();
            contribuyente.Id = salida.GetField<int>("ID_CONTRIB", 0);

            string rut = salida.GetField<string>("NC_RUT", string.Empty);
            // Splits the RUT inline the same way as GetRutFromDataReader and GetDvFromDataReader:
            // 12.345.678-5 gives Rut 12345678 and RutDv 5, and an empty RUT makes Substring throw.
            rut = rut.Replace("-", "").Replace(".", "");
            contribuyente.Rut = Convert.ToInt32(rut.Substring(0, rut.Count() - 1));
            contribuyente.RutDv = rut.Substring(rut.Count() - 1, 1);
            contribuyente.NombreCorto = salida.GetField<string>("NC_NOMCORTO", string.Empty);
            contribuyente.Nombre = salida.GetField<string>("NC_NOMBRE", string.Empty);
            contribuyente.ApePaterno = salida.GetField<string>("NC_PATERNO", string.Empty);
            contribuyente.ApeMaterno = salida.GetField<string>("NC_MATERNO", string.Empty);
            contribuyente.Calle = salida.GetField<string>("NC_CALLE", string.Empty);
            contribuyente.Villa = salida.GetField<string>("NC_VILLA", string.Empty);
            contribuyente.Nro = salida.GetField<string>("NC_NRO", string.Empty);
            contribuyente.Comuna = salida.GetField<string>("COM_NOMBRE", string.Empty);
            contribuyente.Region = salida.GetField<string>("REG_NOMBRE", string.Empty);
            // The activity description from ADM_ACTIVIDAD is stored as Giro.
            contribuyente.Giro = salida.GetField<string>("ACT_DESCRIPCION", string.Empty);
            contribuyente.Ciudad = salida.GetField<string>("NC_CIUDAD", string.Empty);
            contribuyente.DeptoNro = salida.GetField<string>("NC_DEPTO", string.Empty);

            return contribuyente;
        }
    }
}
