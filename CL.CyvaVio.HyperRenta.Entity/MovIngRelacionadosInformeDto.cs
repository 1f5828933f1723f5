/*
 * Repeats every member of MovIngRelacionadosDto with the same names and types and adds five
 * ingRelResAt values, one per slot. The two classes are unrelated types, so moving data between
 * them means copying each property.
 */
using System;
using System.Data.SqlTypes;

namespace CL.CyvaVio.HyperRenta.Entity
{
    [Serializable]
    public class MovIngRelacionadosInformeDto
    {
        public string IngPropRutEmp { get; set; }
        public Int32 IngRelATIngreso { get; set; }
        public string IngRelRutEmp { get; set; }
        public string IngRelNomEmp { get; set; }
        public string IngRelNorma { get; set; }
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
        public Nullable<decimal> IngRelAT1PorcPar { get; set; }
        public Nullable<decimal> IngRelAT2PorcPar { get; set; }
        public Nullable<decimal> IngRelAT3PorcPar { get; set; }
        public Nullable<decimal> IngRelAT4PorcPar { get; set; }
        public Nullable<decimal> IngRelAT5PorcPar { get; set; }

        /// <summary>
        /// The ingRelResAt values are stored, not computed from the Giro, Renta or PorcPar members
        /// above; the caller fills them, and unlike the other names they start in lower case.
        /// </summary>
        public Nullable<long> ingRelResAt1 { get; set; }
        public Nullable<long> ingRelResAt2 { get; set; }
        public Nullable<long> ingRelResAt3 { get; set; }
        public Nullable<long> ingRelResAt4 { get; set; }
        public Nullable<long> ingRelResAt5 { get; set; }

    }
}
