namespace CL.CyvaVio.HyperRenta.Win
{
    /// <summary>
    /// Almacena los datos necesarios para validar celdas en un DataGridView antes de guardar los cambios
    /// 13-07-2020 Agregado tipo de validación RUT
    /// </summary>
    public class DgvColVal
    {
        /// <summary>
        /// Values are fixed at 0, 1 and 2, so renumbering changes any stored or compared integer
        /// form of the validation type.
        /// </summary>
        public enum TipoReq { req = 0, dif = 1, rut = 2 }          //0-Requerido, 1-Diferente, 2-Rut                    

        public TipoReq Tipo;         //Indica el tipo de validación
        public string NomCol;        //Nombre de la columna a verificar
        public string NoVal;         //Valor que NO puede tener la celda, utilizado en tipo=dif
        public string MsgVal;        //Mensaje utilizado en el Throw si el valor no es correcto

        public DgvColVal(TipoReq tipo, string nomCol, string noVal, string msgVal)
        {
            Tipo = tipo;
            NomCol = nomCol;
            NoVal = noVal;
            MsgVal = msgVal;
        }

        /// <summary>
        /// NoVal stays null with this overload, so use it only for req and rut; dif rules need the
        /// four-argument constructor.
        /// </summary>
        public DgvColVal(TipoReq tipo, string nomCol, string msgVal)
        {
            Tipo = tipo;
            NomCol = nomCol;
            MsgVal = msgVal;
        }        
    }
}
