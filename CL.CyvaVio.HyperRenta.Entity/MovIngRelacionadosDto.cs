/*
 * Holds one serializable row linking the company in IngPropRutEmp to a second company given by
 * IngRelRutEmp and IngRelNomEmp, with IngRelNorma text and five numbered slots of amounts.
 */
using System;
using System.Data.SqlTypes;

namespace CL.CyvaVio.HyperRenta.Entity
{
    [Serializable]
    public class MovIngRelacionadosDto
    {
        public string IngPropRutEmp { get; set; }
        public Int32 IngRelATIngreso { get; set; }
        public string IngRelRutEmp { get; set; }
        public string IngRelNomEmp { get; set; }
        public string IngRelNorma { get; set; }
        /// <summary>
        /// Each slot AT1 to AT5 has a Giro and a Renta amount here and a matching PorcPar decimal
        /// below; the three members of a slot share its number.
        /// </summary>
        public Nullable<long> IngRelAT1IngGiro { get; set; }
        public Nullable<long> IngRelAT1IngRenta { get; set; }
        public Nullable<long> IngRelAT2IngGiro { get; set; }
        public Nullable<long> IngRelAT2IngRenta { get; set; }
        public Nullable<long> IngRelAT3IngGiro { get; set; }
        public Nullable<long> IngRelAT3IngRenta { get; set; }
        public Nullable<long> IngRelAT4IngGiro { get; set; }
        public Nullable<long> IngRelAT4IngRenta { get; set; }
        public Nullable<long> IngRelAT5IngGiro { get; set; }
        public Nullable<long> IngRelAT5IngRenta { get; set; }
        /// <summary>
        /// Percentages are decimal, not long, so fractional values are kept exactly; nothing here
        /// applies them to the amounts.
        /// </summary>
        public Nullable<decimal> IngRelAT1PorcPar { get; set; }
        public Nullable<decimal> IngRelAT2PorcPar { get; set; }
        public Nullable<decimal> IngRelAT3PorcPar { get; set; }
        public Nullable<decimal> IngRelAT4PorcPar { get; set; }
        public Nullable<decimal> IngRelAT5PorcPar { get; set; }

    }
}
