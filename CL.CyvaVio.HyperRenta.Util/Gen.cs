namespace CL.CyvaVio.HyperRenta.Util
{
    /// <summary>
    /// Clase para metodos de ayuda generales abstraidos
    /// </summary>
    public static class Gen
    {
        /// <summary>
        /// Metodo para obtener el resultado del tipo de persona
        /// </summary>
        /// <param name="tp">Tipo de Persona</param>
        /// <returns>Tipo de Persona</returns>
        public static string GetTipoPersona(int tp)
        {
            // Any code not listed, including 0 or negatives, returns the "OT - Otros" label rather
            // than failing.
            switch (tp)
            {
                case 1:
                    return "PN - Persona Natural Nacional";
                case 2:
                    return "PE - Persona Natural Extranjera";
                case 3:
                    return "JE - Persona Jurídica Extranjera";
                case 4:
                    return "EI - Empresario Individual";
                // Code 13 is matched explicitly; values 5 to 12 fall to the default label.
                case 13:
                    return "ER - Empresa Individual de Responsabilidad Ltda";
                default:
                    return "OT - Otros";
            }
        }

        /// <summary>
        /// Método de extensión para pasar a entero el string que viene de la base de datos.
        /// </summary>
        public static int TipoRegimenInt(this string tipoRegimen)
        {
            // Comparison is exact and ordinal: case, extra spaces or trimming differences fall to
            // the else branch and return 0. A null input also returns 0, since == on strings does
            // not throw. Codes are not sequential, so "14 G" maps to 7.
            if (tipoRegimen == "14 A")
                return 1;
            else if (tipoRegimen == "14 D3")
                return 2;
            else if (tipoRegimen == "14 D8")
                return 3;
            else if (tipoRegimen == "14 G")
                return 7;
            else
                return 0;
        }
    }
}
