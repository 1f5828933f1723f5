/*
 * Builds a ledger as a list of LibroDto rows, adding each non-subtotal amount to the inherited
 * running Saldo. Rows can carry a date, and AplanaLibro then merges rows that share date, order
 * key and subtotal flag into one row.
 */
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public class LibroRAIBll : Libro
    {
        public long MontoImputadoIsFut;
        public long MontoImputadoImpNormal;
        public long TotalMontoImputado;

        private bool disposed = false;

        public LibroRAIBll()
        {
            ListaLibroDto = new List<LibroDto>();
        }

        public override void AgregarValor(string orden, long? monto, bool subtotal = false)
        {
            var item = new LibroDto { Orden = orden, Monto = monto, SubTotal = subtotal };
            ListaLibroDto.Add(item);

            // Subtotal rows are listed but leave Saldo unchanged, and a null amount counts as
            // zero: with Saldo 100, adding null or a subtotal of 50 keeps it at 100.
            Saldo = !subtotal ? Saldo + (monto ?? 0) : Saldo;
        }

        public void AgregarValor(string orden, long? monto, bool subtotal = false, DateTime? fecha = null)
        {
            var item = new LibroDto { Orden = orden, Monto = monto, SubTotal = subtotal, Fecha = fecha };
            ListaLibroDto.Add(item);

            Saldo = !subtotal ? Saldo + (monto ?? 0) : Saldo;
        }

        public void AplanaLibro()
        {
            // Rows with equal Fecha, Orden and SubTotal merge into one, with null amounts summed
            // as zero, so amounts 10 and null give one row of 10.
            var consolidarPorFecha = ListaLibroDto.GroupBy(b => new { b.Fecha, b.Orden, b.SubTotal })
                                        .Select(grp => new LibroDto
                                        {
                                            Fecha = grp.Key.Fecha,
                                            Orden = grp.Key.Orden,
                                            SubTotal = grp.Key.SubTotal,
                                            Monto = grp.Sum(t => t.Monto ?? 0),
                                            Saldo = grp.Sum(t => t.Saldo ?? 0)
                                        }).ToList();

            // The merged list replaces the original rows.
            ListaLibroDto = consolidarPorFecha;
        }
    }
}
