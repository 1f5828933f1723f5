/*
 * A plain record, with no logic, pairing a string Codigo and a Descripcion with a date, a sort
 * order and a Cdti flag.
 */
using System;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class TransversalGenDto
    {
        public int Id { get; set; }
        public DateTime Fecha { get; set; }
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
        public int Orden { get; set; }
        public bool Cdti { get; set; }
    }
}
