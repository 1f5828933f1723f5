/*
 * Builds a control ledger as a list of LibroDto entries and keeps a running Saldo in the base
 * Libro as values are added. Each AgregarValor call appends one entry, optionally dated; entries
 * flagged as subtotals are stored but do not move Saldo. AplanaLibro later merges entries that
 * share date, order key and subtotal flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public class LibroControlBll : Libro
    {
        public LibroControlBll()
        {
            ListaLibroDto = new List<LibroDto>();
        }

        public override void AgregarValor(string orden, long? monto, bool subtotal = false)
        {
            LibroDto dto = new LibroDto
                               {
                                   Orden = orden,
                                   Monto = monto,
                                   SubTotal = subtotal
                               };

            ListaLibroDto.Add(dto);

            // A null amount counts as zero in Saldo but stays null in the entry. For example,
            // adding 100, then null, then a subtotal of 100 leaves Saldo at 100.
            Saldo = (!subtotal) ? Saldo + (monto ?? 0) : Saldo;
        }

        /// <summary>
        /// Works like the override but also stores a date, which AplanaLibro then uses as part of
        /// its grouping key.
        /// </summary>
        public void AgregarValor(string orden, long? monto, bool subtotal = false, DateTime? fecha = null)
        {
            LibroDto dto = new LibroDto
            {
                Orden = orden,
                Monto = monto,
                SubTotal = subtotal,
                Fecha = fecha
            };

            ListaLibroDto.Add(dto);

            Saldo = (!subtotal) ? Saldo + (monto ?? 0) : Saldo;
        }

        public void AplanaLibro()
        {
            // Groups keep the order in which their key first appears, and null amounts are skipped
            // in the sums. Entries with no date group together, apart from dated entries with the
            // same order key. The ledger's own Saldo is not changed here.
            List<LibroDto> listaAplana = ListaLibroDto.GroupBy(b => new { b.Fecha, b.Orden, b.SubTotal }).Select(grp =>
                                                                                                                    new LibroDto
                                                                                                                        {
                                                                                                                            Fecha = grp.Key.Fecha,
                                                                                                                            Orden = grp.Key.Orden,
                                                                                                                            Monto = grp.Sum(t => t.Monto),
                                                                                                                            Saldo = grp.Sum(t => t.Saldo),
                                                                                                                            SubTotal = grp.Key.SubTotal
                                                                                                                        }
                ).ToList();

            ListaLibroDto = listaAplana;
        }
    }
}
