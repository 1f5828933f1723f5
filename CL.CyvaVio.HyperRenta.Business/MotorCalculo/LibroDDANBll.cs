/*
 * LibroDDANBll records LibroDto entries and keeps Saldo under the same entry and running-balance
 * rules as the control ledger. The file also declares Libro, the shared abstract base that holds
 * Saldo, SaldoReajustado, the entry list and a detail list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    public class LibroDDANBll: Libro
    {
        public long MontoImputadoIsFut;
        public long MontoImputadoImpNormal;
        public long TotalMontoImputado;

        public LibroDDANBll()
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

            // Subtotal entries are recorded but leave Saldo unchanged, and a null amount adds
            // zero. For example, entries of 300 and -50 followed by a subtotal of 250 leave Saldo
            // at 250.
            Saldo = (!subtotal) ? Saldo + (monto ?? 0) : Saldo;
        }

        /// <summary>
        /// Unlike the control ledger's overload, every argument is required here, so calls that
        /// give no date resolve to the override and store a null Fecha.
        /// </summary>
        public void AgregarValor(string orden, long? monto, bool subtotal, DateTime? fecha)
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
            // Entries with equal Fecha, Orden and SubTotal merge into one entry whose Monto and
            // Saldo are the group sums. For example, two undated entries for the same order key
            // with 40 and 60 become one entry of 100. The ledger's running Saldo stays as it was.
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

    /// <summary>
    /// Derived ledgers must create ListaLibroDto in their constructors, since AgregarValor adds to
    /// it without a null check. Saldo starts at zero.
    /// </summary>
    public abstract class Libro
    {
        public long Saldo;
        public long SaldoReajustado;
        public List<LibroDto> ListaLibroDto;
        public List<LibroDetalleDto> LibroDetalle;

        public abstract void AgregarValor(string orden, long? monto, bool subTotal = false);
    }
}
