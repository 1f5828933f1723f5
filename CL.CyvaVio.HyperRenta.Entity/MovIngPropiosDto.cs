/*
 * Holds one serializable detail row under a string company key, an Int32 IngPropATIngreso and a
 * detail id and text, then five numbered slots, each with a Giro and a Renta nullable amount.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    [Serializable]
    public class MovIngPropiosDto
    {
        public string IngPropRutEmp { get; set; }

        public Int32 IngPropATIngreso { get; set; }

        public Int32 IngPropIDdetalle { get; set; }

        public string IngPropDetalle { get; set; }

        /// <summary>
        /// Slots AT1 to AT5 are separate properties, not a collection, so code reading all five
        /// must name each one.
        /// </summary>
        public Nullable<long> IngPropAT1IngGiro { get; set; }

        public Nullable<long> IngPropAT1IngRenta { get; set; }

        public Nullable<long> IngPropAT2IngGiro { get; set; }

        public Nullable<long> IngPropAT2IngRenta { get; set; }

        public Nullable<long> IngPropAT3IngGiro { get; set; }

        public Nullable<long> IngPropAT3IngRenta { get; set; }

        public Nullable<long> IngPropAT4IngGiro { get; set; }

        public Nullable<long> IngPropAT4IngRenta { get; set; }

        public Nullable<long> IngPropAT5IngGiro { get; set; }

        public Nullable<long> IngPropAT5IngRenta { get; set; }
    }
}
