/*
 * Keeps a REX book as a list of RexDto rows plus one running balance per income category.
 * AgregarValorRex stores a copy of each incoming row and, for rows that are not subtotals, adds
 * each nullable category amount (null counting as zero) to the matching balance field. AplanaLibro
 * later merges rows that share Fecha, Orden and SubTotal into single rows with summed amounts and
 * swaps in the merged list, leaving the balances as they were. The readjusted balances and imputed
 * totals are only declared here, and the inherited single-amount AgregarValor throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{

    /// <summary>
    /// Clase dedicada a la lógica del libro rex
    /// </summary>
    public class LibroREXBll : Libro
    {
        #region Variable
        //Lista del Libro REX
        public List<RexDto> ListaRexDto;
        //Saldo Rentas Exentas Af22
        public long SaldoRentasExentas;
        //Saldo INR
        public long SaldoINR;
        //Saldo Otras Rentas
        public long SaldoOtrasRentas;
        //Saldo Rentas Rap
        public long SaldoRentasRap;
        //Saldo Rap Rta IS FUT
        public long SaldoRtaIsFut;

        //Suma de Saldo Rentas Rap + Otras Rentas
        public long SaldoRentasRapMasOtras;
        //Saldo Rentas Exceso Distribucion Gasto D
        public long SaldoRegBRentasExcesoDistrD;
        //Saldo Rentas Art3ro Ley 18112021983
        public long SaldoRegBRentasG31121983;

        //Saldo Renta Capital Reinv Ampliada Capital Popular
        public long SaldoRenCapPopu;

        /// <summary>
        /// Retorno
        /// </summary>
        public long SaldoReajustadoRentasExentas;
        /// <summary>
        /// Like SaldoReajustadoRentasExentas, these readjusted balances start at zero and no method
        /// in this class assigns them.
        /// </summary>
        public long SaldoReajustadoINR;
        public long SaldoReajustadoOtrasRentas;
        public long SaldoReajustadoRentasRap;
        public long SaldoReajustadoRtaIsFut;

        //Saldo reajustado sumando Rap y Otras rentas
        public long SaldoReajustadoRentasRapMasOtras;


        //Father (FUT)
        public long MontoImputadoIsFut = 0;
        //Fathter (IPE)
        public long MontoImputadoImpNormal = 0;

        //MontosImputadosIsFut
        public long TotalMontoImputadoRentasExentas;
        /// <summary>
        /// Imputed totals per category; each starts at zero and is not written by any method in
        /// this class.
        /// </summary>
        public long TotalMontoImputadoINR;
        public long TotalMontoImputadoOtrasRentas;
        public long TotalMontoImputadoRentasRap;
        public long TotalMontoImputadoRtaIsFut;
        //Utilización año renta Af22
        public long TotalMontoImputadoRtaIsFutNormal;
        //normal
        public long TotalMontoImputadoRentasRapMasOtras;

        /// <summary>
        /// Imputed totals for the last three balance categories, also left at zero by this class's
        /// methods.
        /// </summary>
        public long TotalMontoImputadoRegBRentasExcesoDistrD;
        public long TotalMontoImputadoRegBRentasG31121983;
        public long TotalMontoImputadoRenCapPopu;


        #endregion

        #region Constructor

        /// <summary>
        /// Only ListaRexDto is created here; this constructor does not set the inherited
        /// ListaLibroDto.
        /// </summary>
        public LibroREXBll()
        {
            // Must exist before AgregarValorRex or AplanaLibro run, since both use the list
            // directly.
            ListaRexDto = new List<RexDto>();
        }
        #endregion

        #region Metodos

        #region Agregar Valor Rex
        /// <summary>
        /// Metodo para agregar monto al libro, permitiendo clasificarlos en los
        /// dto de su mismo tipo.
        /// </summary>
        /// <param name="orden"></param>
        /// <param name="dto"></param>
        /// <param name="subTotal"></param>
        public void AgregarValorRex(string orden, RexDto dto,bool subTotal = false)
        {
            // A new row is built instead of storing dto itself, so the orden and subTotal
            // arguments take the place of whatever dto carries, and later changes to the caller's
            // object do not reach the book. A null dto throws here.
            var rexDto = new RexDto()
                             {
                                 Orden = orden,
                                 RentasExentas = dto.RentasExentas,
                                 INR = dto.INR,
                                 OtrasRentas = dto.OtrasRentas,
                                 RentasRap = dto.RentasRap,
                                 RentasRapMasOtras = dto.RentasRapMasOtras,
                                 RtaIsFut = dto.RtaIsFut,
                                 SubTotal = subTotal,
                                 Fecha = dto.Fecha,
                                 RegBRentasExcesoDistrD = dto.RegBRentasExcesoDistrD,
                                 RegBRentasG31121983 = dto.RegBRentasG31121983,
                                 RenCapPopu = dto.RenCapPopu
                             };
            



            //Agregar al libro
            ListaRexDto.Add(rexDto);


            // Subtotal rows are stored in the list but leave every balance unchanged; only detail
            // rows accumulate.
            if (ListaRexDto != null && ListaRexDto.Any())
            {
                // Example: with a balance of 100, a detail row with RentasExentas 50 gives 150,
                // while a null amount or a subtotal row keeps 100.
                SaldoRentasExentas = (!subTotal) ? SaldoRentasExentas +
                                                   dto.RentasExentas.GetValueOrDefault() : SaldoRentasExentas;
                SaldoINR = (!subTotal)
                               ? SaldoINR + dto.INR.GetValueOrDefault()
                               : SaldoINR;
                SaldoOtrasRentas = (!subTotal)
                                       ? SaldoOtrasRentas + dto.OtrasRentas.GetValueOrDefault()
                                       : SaldoOtrasRentas;
                SaldoRentasRap = (!subTotal)
                                     ? SaldoRentasRap + dto.RentasRap.GetValueOrDefault()
                                     : SaldoRentasRap;
                SaldoRtaIsFut = (!subTotal)
                                    ? SaldoRtaIsFut + dto.RtaIsFut.GetValueOrDefault()
                                    : SaldoRtaIsFut;
                // This balance sums the rows' own RentasRapMasOtras values rather than adding
                // SaldoRentasRap and SaldoOtrasRentas, so it matches their sum only if each row
                // was built that way.
                SaldoRentasRapMasOtras = (!subTotal)
                                             ? SaldoRentasRapMasOtras + dto.RentasRapMasOtras.GetValueOrDefault()
                                             : SaldoRentasRapMasOtras;

                SaldoRegBRentasExcesoDistrD = (!subTotal)
                                                  ? SaldoRegBRentasExcesoDistrD +
                                                    dto.RegBRentasExcesoDistrD.GetValueOrDefault()
                                                  : SaldoRegBRentasExcesoDistrD;

                SaldoRegBRentasG31121983 = (!subTotal)
                                               ? SaldoRegBRentasG31121983 +
                                                 dto.RegBRentasG31121983.GetValueOrDefault()
                                               : SaldoRegBRentasG31121983;

                SaldoRenCapPopu = (!subTotal)
                                      ? SaldoRenCapPopu +
                                        dto.RenCapPopu.GetValueOrDefault()
                                      : SaldoRenCapPopu;
            }
           
        }

        /// <summary>
        /// Amounts in this book are split by category, so the inherited single-amount entry throws
        /// and rows have to go through AgregarValorRex.
        /// </summary>
        public override void AgregarValor(string orden, long? monto, bool subTotal = false)
        {
            throw new NotSupportedException();
        }

        #endregion
        #region Aplanar libro Rex

        /// <summary>
        /// Merges duplicate rows. Example: two detail rows with the same Fecha and Orden "A" and
        /// RentasExentas 10 and null become one row with 10. Because Sum over nullable longs skips
        /// nulls, a category that is null in every row of a group becomes 0. Balances are not
        /// recalculated.
        /// </summary>
        public void AplanaLibro()
        {
            var ab = (
                    from b in ListaRexDto
                    //agrupa los no repetidos
                    group b by new
                                   {
                                       // SubTotal is part of the key, so a subtotal and a detail
                                       // row with the same Orden and Fecha stay separate, and so
                                       // does the same Orden on different dates.
                                       b.Fecha
                                       , b.Orden
                                       , b.SubTotal
                                   }
                        into grp
                        select new RexDto
                                   {
                                       // Groups come out in the order their first row appeared.
                                       // Only the fields listed here are carried over, so any
                                       // other RexDto property is left at its default in the
                                       // merged row.
                                       Orden = grp.Key.Orden,
                                       Fecha = grp.Key.Fecha,
                                       SubTotal = grp.Key.SubTotal,
                                       //realiza la suma de los monto y la insertarlos en
                                       //una variable.
                                       RentasExentas = grp.Sum(t=>t.RentasExentas),
                                       INR = grp.Sum(t => t.INR),
                                       OtrasRentas = grp.Sum(t => t.OtrasRentas),
                                       RentasRap = grp.Sum(t => t.RentasRap),
                                       RentasRapMasOtras = grp.Sum(t => t.RentasRapMasOtras),
                                       RtaIsFut = grp.Sum(t => t.RtaIsFut),
                                       RegBRentasExcesoDistrD = grp.Sum(t => t.RegBRentasExcesoDistrD),
                                       RegBRentasG31121983 = grp.Sum(t => t.RegBRentasG31121983),
                                       RenCapPopu = grp.Sum(t => t.RenCapPopu)

                                   }
                ).ToList();
            // The field now points to a new list, so any earlier reference to the old list still
            // sees the unmerged rows.
            ListaRexDto = ab;
        }
        #endregion
        #endregion
    }
}
