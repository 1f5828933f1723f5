/*
 * Builds a list of LibroDto entries, each an orden, an amount and a subtotal flag, while keeping
 * the inherited Saldo as a running total. Two AgregarValor overloads clamp each amount so Saldo
 * never drops below zero and skip zero amounts. A third overload, taking an int argument, records
 * the amount unchanged. AplanaLibro merges entries that share Fecha, Orden and SubTotal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using CL.CyvaVio.HyperRenta.Util;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public class LibroSTUTBll : Libro
    {
        /// <summary>
        /// Starts at 0, and no method in this class changes it.
        /// </summary>
        public long TotalMontoImputado = 0;

        public LibroSTUTBll()
        {
            ListaLibroDto  = new List<LibroDto>();
        }

        /// <summary>
        /// If the amount would take Saldo below zero, it is cut to -Saldo. Example: with Saldo 100
        /// and monto -150, it records -100 and Saldo ends at 0. A null monto is not equal to 0, so
        /// with Saldo ≥ 0 it is stored as null and Saldo is unchanged.
        /// </summary>
        public override void AgregarValor(string orden, long? monto, bool subtotal = false)
        {
            if (Saldo + monto.GetValueOrDefault() < 0)
                monto = Saldo*-1;
            if (monto == 0) return;
            var item = new LibroDto { Orden = orden, Monto = monto, SubTotal = subtotal };
            ListaLibroDto.Add(item);

            Saldo = !subtotal ? Saldo + monto.GetValueOrDefault() : Saldo;
        }

        /// <summary>
        /// The int argument only picks this overload. Here negative results and zero amounts are
        /// recorded exactly as given.
        /// </summary>
        public void AgregarValor(string orden, long? monto, bool subtotal, int op)
        {
            var item = new LibroDto { Orden = orden, Monto = monto, SubTotal = subtotal };
            ListaLibroDto.Add(item);

            Saldo = !subtotal ? Saldo + monto.GetValueOrDefault() : Saldo;
        }

        /// <summary>
        /// Same clamping and zero skip as above, plus the entry's Fecha.
        /// </summary>
        public void AgregarValor(string orden, long? monto, bool subtotal = false, DateTime? fecha = null)
        {
            if (Saldo + monto.GetValueOrDefault() < 0)
                monto = Saldo*-1;
            if (monto == 0) return;
            var item = new LibroDto { Orden = orden, Monto = monto, SubTotal = subtotal, Fecha = fecha };
            ListaLibroDto.Add(item);

            Saldo = !subtotal ? Saldo + monto.GetValueOrDefault() : Saldo;
        }

        /// <summary>
        /// Sums Monto and Saldo per Fecha, Orden and SubTotal key. The overloads above never set an
        /// entry's Saldo, so their rows add 0 to it.
        /// </summary>
        public void AplanaLibro()
        {
            var lista = (from b in ListaLibroDto
                     group b by new { b.Fecha, b.Orden, b.SubTotal }
                    into grp
                     select new LibroDto
                     {
                         Fecha = grp.Key.Fecha,
                         Orden = grp.Key.Orden,
                         SubTotal = grp.Key.SubTotal,
                         Monto = grp.Sum(t => t.Monto.GetValueOrDefault()),
                         Saldo = grp.Sum(t => t.Saldo.GetValueOrDefault()),
                     }).ToList();
            ListaLibroDto = lista;
        }
    }
}
