using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    /// <summary>
    /// Clase dedicada a logica Libro Rap con imputadas.
    /// </summary>
    public class LibroRAPBll : Libro
    {
        #region Variable
        //Utilización año renta Af5
        //Valores acumulados para todo el libro RAP
        //Father (FUT)
        public long MontoImputadoIsFut = 0;
        //Fathter (IPE)
        public long MontoImputadoImpNormal = 0;
        //Totales
        public long TotalMontoImputado;

        #endregion

        #region Constructor

        /// <summary>
        /// Starts the RAP book with an empty entry list, so the first AgregarValor call has a list
        /// to append to.
        /// </summary>
        public LibroRAPBll()
        {
            ListaLibroDto = new List<LibroDto>();
        }
        #endregion

        #region Metodos

        #region Agregar Valor RAP
        /// <summary>
        /// Metodo para agregar monto al libro, permitiendo clasificarlos en los
        /// dto de su mismo tipo.
        /// </summary>
        /// <param name="orden"></param>
        /// <param name="monto"></param>
        /// <param name="subtotal"></param>
        public override void AgregarValor(string orden, long? monto, bool subtotal = false)
        {
            var libroDto = new LibroDto()
                               {
                                   Orden = orden,
                                   Monto = monto,
                                   SubTotal = subtotal
                               };


            //Agregar al libro
            ListaLibroDto.Add(libroDto);


            // Only entries where subtotal is false add to Saldo, and a null amount adds zero.
            // Subtotal rows are kept in the list but leave the running balance unchanged.
            Saldo = (!subtotal) ? Saldo + monto.GetValueOrDefault() : Saldo;
            
        }
        #endregion

        #region Aplanar libro Rap

        /// <summary>
        /// Merges entries that share Fecha, Orden and SubTotal into one entry whose Monto and Saldo
        /// are the sums of the group. A subtotal and a non-subtotal with the same date and order
        /// stay apart.
        /// </summary>
        public void AplanaLibro()
        {
            var ab = (
                    from b in ListaLibroDto
                    //agrupa los no repetidos
                    group b by new
                                   {
                                       b.Fecha
                                       , b.Orden
                                       , b.SubTotal
                                   }
                        into grp
                        select new LibroDto
                                   {
                                       // Sum over long? skips nulls, so a group of 10, null and 5
                                       // gives 15. A group where every amount is null gives 0, not
                                       // null.
                                       Fecha = grp.Key.Fecha,
                                       Orden = grp.Key.Orden,
                                       SubTotal = grp.Key.SubTotal,
                                       Monto = grp.Sum(t => t.Monto),
                                       Saldo = grp.Sum(t => t.Saldo)
                                   }
                ).ToList();
            // The list is replaced, not merged in place, so entries that were not repeated are
            // also rebuilt as new objects.
            ListaLibroDto = ab;
        }

        #endregion

        #endregion
    }
}
