namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// Datos procesos por recuadro de AT
    /// </summary>
    public class F22Dto
    {
        /// <summary>
        /// Folio del AT exportado
        /// </summary>
        public long? FolioAT { get; set; }

        /// <summary>
        /// Fila a la que corresponde el RUT
        /// </summary>
        public int? Orden { get; set; }

        /// <summary>
        /// Año de la declaración
        /// </summary>
        public int? Ano { get; set; }

        /// <summary>
        /// Código del recuadro o el párrafo
        /// </summary>
        public int? ParrafoRec { get; set; }

        /// <summary>
        /// Monto
        /// </summary>
        public long? Monto { get; set; }

        /// <summary>
        /// Identificador único
        /// </summary>
        public long? Id { get; set; }

        /// <summary>
        /// Código del recuadro o el párrafo
        /// </summary>
        public string ParrafoRecStr { get; set; }

        /// <summary>
        /// Identificador único
        /// </summary>
        public string IdStr { get; set; }

        /// <summary>
        /// Método para identificar la fila
        /// </summary>
        /// <param name="folioAT">Folio del AT exportado</param>
        /// <param name="orden">Fila a la que corresponde el RUT</param>
        /// <param name="ano">Año de la declaración</param>
        /// <param name="parrafoRec">Código del recuadro o el párrafo</param>
        /// <param name="monto">Monto</param>
        public F22Dto(long? folioAT, int? orden, int? ano, int? parrafoRec, long? monto)
        {
            // Builds a row identified by folio, row order and year; Id, IdStr and ParrafoRecStr
            // stay null with this constructor.
            FolioAT = folioAT;
            Orden = orden;
            Ano = ano;
            ParrafoRec = parrafoRec;
            Monto = monto;
        }
        
        public F22Dto(int? ano, long? monto,string parrafoRecStr ,string idStr)
        {
            // Text-keyed row: the section and identifier travel as strings, while FolioAT, Orden,
            // ParrafoRec and Id stay null.
            Ano = ano;
            Monto = monto;
            ParrafoRecStr = parrafoRecStr;
            IdStr = idStr;
        }

        /// <summary>
        /// Fila de un recuadro del F22
        /// </summary>
        /// <param name="parrafoRec">Código del recuadro o el párrafo</param>
        /// <param name="id">Identificador único</param>
        /// <param name="monto">Monto</param>
        /// <param name="idStr">Identificador único</param>
        public F22Dto(int? parrafoRec, long? id, long? monto, string idStr)
        {
            // Row of one form section: parrafoRec is the section number and id the field code,
            // with idStr the same code as text. For example (21, 1495, monto, "1495") places monto
            // in field 1495 of section 21.
            ParrafoRec = parrafoRec;
            Id = id;
            Monto = monto;
            IdStr = idStr;
        }
    }
}
