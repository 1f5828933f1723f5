namespace CL.CyvaVio.HyperRenta.CrossCutting
{
    /// <summary>
    /// Check digit of a Chilean RUT (module 11).
    /// </summary>
    public static class ValidacionRut
    {
        /// <summary>
        /// The check digit of the RUT body: "0" to "9", or "K", e.g. 11111111 gives "1".
        /// </summary>
        public static string Digito(int rut)
        {
            int suma = 0, factor = 2;
            for (; rut > 0; rut /= 10)
            {
                suma += rut % 10 * factor;
                factor = factor == 7 ? 2 : factor + 1;
            }
            int digito = 11 - suma % 11;
            return digito == 11 ? "0" : digito == 10 ? "K" : digito.ToString();
        }

        /// <summary>
        /// Tells whether a RUT written as body, dash and digit ("12345678-5", dots allowed) has the
        /// right check digit; a lower-case "k" is accepted.
        /// </summary>
        public static bool ValidoConGuion(string rut)
        {
            string[] partes = (rut ?? string.Empty).Replace(".", string.Empty).Split('-');
            int cuerpo;
            return partes.Length == 2 && int.TryParse(partes[0], out cuerpo) && Digito(cuerpo) == partes[1].ToUpper();
        }
    }
}
