/*
 * Keeps a register of rows, each a SacDto holding amounts for several credit categories plus three
 * tasa amounts, and a running balance for each category. AgregarValorSac appends a copy of the
 * caller's row, tagged with an orden and a subtotal flag. For rows not flagged as subtotal, it
 * also adds each amount to the matching Saldo member. AplanaLibro can then merge rows that share
 * Fecha, Orden and SubTotal by summing their amounts, and it leaves the running balances as they
 * are. The single-amount AgregarValor from Libro is refused, so entries can only come in through
 * AgregarValorSac.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CL.CyvaVio.HyperRenta.Entity.MotorCalculo;
using CL.CyvaVio.HyperRenta.Util;

namespace CL.CyvaVio.HyperRenta.Business.MotorCalculo
{
    /// <summary>
    /// Rows are kept in ListaSacDto rather than in a single-amount list, and the running totals sit
    /// in the public members below.
    /// </summary>
    public class LibroSACBll: Libro
    {
        /// <summary>
        /// Created empty by the constructor and replaced wholesale by AplanaLibro, so a reference
        /// held from before flattening will still see the unmerged rows.
        /// </summary>
        public List<SacDto> ListaSacDto;

        #region TasaCreditoVigente
        /// <summary>
        /// Plain public fields with no initializer, so each starts at 0 when the object is built
        /// and keeps whatever value a caller assigns.
        /// </summary>
        public long CreditosDdanAcum01SinDerechoDev;
        public long
                    CreditosDdanAcum01ConDerechoDev,
                    CreditosDdanRegBNoRes2020SinDev,
                    CreditosDdanRegBNoRes2020ConDev,
                    CreditosDdanAcum01NoRestSinDev,
                    CreditosDdanAcum01NoRestConDev,
                    CreditosDdanAcum01RestSinDev,
                    CreditosDdanAcum01RestConDev,
                    CreditosDdanCreditoTotDisponible01,
                    CreditosDdanAcum31ConDerechoDev,
                    CreditosDdanAcum31SinDerechoDev,
                    CreditosDdanCreditoTotDisponible;



        /// <summary>
        /// Same pattern as the Ddan group, for the NoImp amounts, and each also starts at 0.
        /// </summary>
        public long
                    CreditosNoImpAcum01SinDerechoDev,
                    CreditosNoImpAcum01ConDerechoDev,
                    CreditosNoImpnRegBNoRes2020SinDev,
                    CreditosNoImpRegBNoRes2020ConDev,
                    CreditosNoImpCreditoTotDisponible01,
                    CreditosNoImpAcum31ConDerechoDev,
                    CreditosNoImpAcum31SinDerechoDev,
                    CreditosNoImpCreditoTotDisponible,
                    CreditosNoImpAcum01NoRestSinDev,
                    CreditosNoImpAcum01NoRestConDev,
                    CreditosNoImpAcum01RestSinDev,
                    CreditosNoImpAcum01RestConDev;




        /// <summary>
        /// Rai and the per-year (Anio) variants of Rai and Ddan, with the same zero start.
        /// </summary>
        public long
                    CreditosRaiAcum01SinDerechoDev,
                    CreditosRaiAcum01ConDerechoDev,
                    CreditosRaiRegBNoRes2020SinDev,
                    CreditosRaiRegBNoRes2020ConDev,
                    CreditosRaiAcum01NoRestSinDev,
                    CreditosRaiAcum01NoRestConDev,
                    CreditosRaiAcum01RestSinDev,
                    CreditosRaiAcum01RestConDev,
                    CreditosRaiCreditoTotDisponible01,
                    CreditosRaiAcum31ConDerechoDev,
                    CreditosRaiAcum31SinDerechoDev,
                    CreditosRaiCreditoTotDisponible,
                    CreditosRaiAnioAcum01SinDerechoDev,
                    CreditosRaiAnioAcum01ConDerechoDev,
                    CreditosRaiAnioRegBNoRes2020SinDev,
                    CreditosRaiAnioRegBNoRes2020ConDev,
                    CreditosRaiAnioAcum01NoRestSinDev,
                    CreditosRaiAnioAcum01NoRestConDev,
                    CreditosRaiAnioAcum01RestSinDev,
                    CreditosRaiAnioAcum01RestConDev,
                    CreditosRaiAnioCreditoTotDisponible01,
                    CreditosRaiAnioAcum31ConDerechoDev,
                    CreditosRaiAnioAcum31SinDerechoDev,
                    CreditosRaiAnioCreditoTotDisponible,

                    CreditosDdanAnioAcum01SinDerechoDev,
                    CreditosDdanAnioAcum01ConDerechoDev,
                    CreditosDdanAnioRegBNoRes2020SinDev,
                    CreditosDdanAnioRegBNoRes2020ConDev,
                    CreditosDdanAnioAcum01NoRestSinDev,
                    CreditosDdanAnioAcum01NoRestConDev,
                    CreditosDdanAnioAcum01RestSinDev,
                    CreditosDdanAnioAcum01RestConDev,
                    CreditosDdanAnioCreditoTotDisponible01,
                    CreditosDdanAnioAcum31ConDerechoDev,
                    CreditosDdanAnioAcum31SinDerechoDev,
                    CreditosDdanAnioCreditoTotDisponible;
        /// <summary>
        /// Running totals of MontoTasa1, MontoTasa2 and MontoTasa3 from non-subtotal rows, built up
        /// in AgregarValorSac.
        /// </summary>
        public long SaldoTasa1,
                    SaldoTasa2,
                    SaldoTasa3;


        #endregion

        /// <summary>
        /// The three decimal tasa balances are not touched by AgregarValorSac, even though it
        /// copies the tasa values into each stored row.
        /// </summary>
        public decimal SaldoTasaCreditoVigente { get; set; }

        public decimal SaldoTasaEfectiva { get; set; }

        public decimal SaldoTasaIpe { get; set; }

        /// <summary>
        /// Running balances from here through SaldoCreditoArt21 are each incremented by
        /// AgregarValorSac from the field of the same name, with a null field counted as 0.
        /// </summary>
        public long SaldoAcum01NoRestSinDerechoDev { get; set; }

        public long SaldoAcum01NoRestConDerechoDev { get; set; }

        public long SaldoRegBNoRes2020SinDev { get; set; }

        public long SaldoRegBNoRes2020ConDev { get; set; }

        public long SaldoAcum01RestSinDerechoDev { get; set; }
        
        public long SaldoAcum01RestConDerechoDev { get; set; }
        
        public long SaldoAcum01SinDerechoDev { get; set; }
        
        public long SaldoAcum01ConDerechoDev { get; set; }
        
        public long SaldoCredito01Ipe { get; set; }
        
        public long SaldoAcum31ConDerechoDev { get; set; }
        
        public long SaldoAcum31SinDerechoDev { get; set; }
        
        public long SaldoCredito31Ipe { get; set; }
        
        /// <summary>
        /// Example: adding two normal rows with CreditoArt21 of 300 and null gives a
        /// SaldoCreditoArt21 of 300.
        /// </summary>
        public long SaldoCreditoArt21 { get; set; }

        /// <summary>
        /// Variables Reajustes
        /// </summary>
        public decimal SaldoReajustadoTasaCreditoVigente { get; set; }

        /// <summary>
        /// None of the SaldoReajustado members is assigned by the methods in this class.
        /// </summary>
        public decimal SaldoReajustadoTasaEfectiva { get; set; }

        public decimal SaldoReajustadoTasaIpe { get; set; }

        public long SaldoReajustadoAcum01SinDerechoDev { get; set; }
        
        public long SaldoReajustadoAcum01ConDerechoDev { get; set; }

        public long SaldoReajustadoRegBNoRes2020SinDev { get; set; }

        public long SaldoReajustadoRegBNoRes2020ConDev { get; set; }

        public long SaldoReajustadoCreditoTotDisponible01 { get; set; }
        
        public long SaldoReajustadoAcum31ConDerechoDev { get; set; }
        
        public long SaldoReajustadoAcum31SinDerechoDev { get; set; }
        
        public long SaldoReajustadoCreditoTotDisponible { get; set; }

        

        #region InitializeImputacion

        /// <summary>
        /// The list must exist before the first AgregarValorSac call, because that method adds to
        /// it without creating it.
        /// </summary>
        public LibroSACBll()
        {
            ListaSacDto = new List<SacDto>();
        }

        /// <summary>
        /// Stores a copy of dto under the given orden, so later changes to the caller's dto don't
        /// alter the stored row. When subtotal is false, it also folds each amount into its running
        /// balance. A subtotal row is stored for display but does not affect any balance. Example:
        /// an Acum31ConDerechoDev of 500 with subtotal true leaves SaldoAcum31ConDerechoDev
        /// unchanged, and the same row with subtotal false raises it by 500.
        /// </summary>
        public void AgregarValorSac(string orden, SacDto dto, bool subtotal = false)
        {
            // The orden argument and the subtotal flag replace whatever Orden and SubTotal the
            // incoming dto carried, and the other fields, Fecha included, are copied as they are.
            var item = new SacDto
                {
                    Orden = orden,
                    TasaCreditoVigente = dto.TasaCreditoVigente,
                    TasaEfectiva = dto.TasaEfectiva,
                    TasaIpe = dto.TasaIpe,
                    Acum01NoRestSinDerechoDev = dto.Acum01NoRestSinDerechoDev,
                    Acum01NoRestConDerechoDev = dto.Acum01NoRestConDerechoDev,
                    Acum01RestSinDerechoDev = dto.Acum01RestSinDerechoDev,
                    Acum01RestConDerechoDev = dto.Acum01RestConDerechoDev,
                    Credito01Ipe = dto.Credito01Ipe,
                    Acum01SinDerechoDev = dto.Acum01SinDerechoDev,
                    Acum01ConDerechoDev = dto.Acum01ConDerechoDev,
                    Acum31ConDerechoDev = dto.Acum31ConDerechoDev,
                    Acum31SinDerechoDev = dto.Acum31SinDerechoDev,
                    Credito31Ipe = dto.Credito31Ipe,
                    CreditoArt21 = dto.CreditoArt21,
                    Fecha = dto.Fecha,
                    SubTotal = subtotal,
                    MontoTasa1 = dto.MontoTasa1,
                    MontoTasa2 = dto.MontoTasa2,
                    MontoTasa3 = dto.MontoTasa3,
                    RegBNoRes2020SinDev = dto.RegBNoRes2020SinDev,
                    RegBNoRes2020ConDev = dto.RegBNoRes2020ConDev
                };

            // The row is stored whether or not it counts toward the balances.
            ListaSacDto.Add(item);

            // The list has just received a row, so this block runs on every call.
            if (ListaSacDto != null && ListaSacDto.Any())
            {
                // Each line keeps the old balance for subtotal rows and otherwise adds the dto
                // value, with null read as 0.
                SaldoAcum01NoRestSinDerechoDev = !subtotal ? SaldoAcum01NoRestSinDerechoDev + dto.Acum01NoRestSinDerechoDev.GetValueOrDefault() : SaldoAcum01NoRestSinDerechoDev;
                SaldoAcum01NoRestConDerechoDev = !subtotal ? SaldoAcum01NoRestConDerechoDev + dto.Acum01NoRestConDerechoDev.GetValueOrDefault() : SaldoAcum01NoRestConDerechoDev;
                SaldoRegBNoRes2020SinDev = !subtotal ? SaldoRegBNoRes2020SinDev + dto.RegBNoRes2020SinDev.GetValueOrDefault() : SaldoRegBNoRes2020SinDev;
                SaldoRegBNoRes2020ConDev = !subtotal ? SaldoRegBNoRes2020ConDev + dto.RegBNoRes2020ConDev.GetValueOrDefault() : SaldoRegBNoRes2020ConDev;
                SaldoAcum01RestConDerechoDev = !subtotal ? SaldoAcum01RestConDerechoDev + dto.Acum01RestConDerechoDev.GetValueOrDefault() : SaldoAcum01RestConDerechoDev;
                SaldoAcum01RestSinDerechoDev = !subtotal ? SaldoAcum01RestSinDerechoDev + dto.Acum01RestSinDerechoDev.GetValueOrDefault() : SaldoAcum01RestSinDerechoDev;
                SaldoAcum01SinDerechoDev = !subtotal ? SaldoAcum01SinDerechoDev + dto.Acum01SinDerechoDev.GetValueOrDefault() : SaldoAcum01SinDerechoDev;
                SaldoAcum01ConDerechoDev = !subtotal ? SaldoAcum01ConDerechoDev + dto.Acum01ConDerechoDev.GetValueOrDefault() : SaldoAcum01ConDerechoDev;
                SaldoCredito01Ipe = !subtotal ? SaldoCredito01Ipe + dto.Credito01Ipe.GetValueOrDefault() : SaldoCredito01Ipe;
                SaldoAcum31ConDerechoDev = !subtotal ? SaldoAcum31ConDerechoDev + dto.Acum31ConDerechoDev.GetValueOrDefault() : SaldoAcum31ConDerechoDev;
                SaldoAcum31SinDerechoDev = !subtotal ? SaldoAcum31SinDerechoDev + dto.Acum31SinDerechoDev.GetValueOrDefault() : SaldoAcum31SinDerechoDev;
                SaldoCredito31Ipe = !subtotal ? SaldoCredito31Ipe + dto.Credito31Ipe.GetValueOrDefault() : SaldoCredito31Ipe;
                SaldoCreditoArt21 = !subtotal ? SaldoCreditoArt21 + dto.CreditoArt21.GetValueOrDefault() : SaldoCreditoArt21;
                // The tasa amounts feed the SaldoTasa fields rather than a Saldo property.
                SaldoTasa1 = !subtotal ? SaldoTasa1 + dto.MontoTasa1.GetValueOrDefault() : SaldoTasa1;
                SaldoTasa2 = !subtotal ? SaldoTasa2 + dto.MontoTasa2.GetValueOrDefault() : SaldoTasa2;
                SaldoTasa3 = !subtotal ? SaldoTasa3 + dto.MontoTasa3.GetValueOrDefault() : SaldoTasa3;
            }
        }

        /// <summary>
        /// Always throws, so a caller holding this object as a Libro cannot add a bare amount and
        /// must use AgregarValorSac.
        /// </summary>
        public override void AgregarValor(string orden, long? monto, bool subTotal = false)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Merges rows with equal Fecha, Orden and SubTotal into one row per key, with each amount
        /// summed and nulls counted as 0. Groups come out in the order their key first appears.
        /// Subtotal and non-subtotal rows under the same Fecha and Orden stay separate. Running
        /// balances were already updated when rows were added, so flattening doesn't change them,
        /// and calling it again changes nothing.
        /// </summary>
        public void AplanaLibro()
        {
            // Example: two normal rows with the same Fecha and Orden and Acum01SinDerechoDev of
            // 100 and 50 become one row with 150.
            var lista = (from b in ListaSacDto
                    group b by new { b.Fecha, b.Orden, b.SubTotal }
                        into grp
                        select new SacDto
                        {
                            // Merged rows carry only the key fields and the summed amounts, and
                            // the three Tasa fields are left at their defaults.
                            Orden = grp.Key.Orden,
                            Fecha = grp.Key.Fecha,
                            SubTotal = grp.Key.SubTotal,
                            Acum01NoRestSinDerechoDev = grp.Sum(t => t.Acum01NoRestSinDerechoDev.GetValueOrDefault()),
                            Acum01NoRestConDerechoDev = grp.Sum(t => t.Acum01NoRestConDerechoDev.GetValueOrDefault()),
                            RegBNoRes2020SinDev = grp.Sum(t => t.RegBNoRes2020SinDev.GetValueOrDefault()),
                            RegBNoRes2020ConDev = grp.Sum(t => t.RegBNoRes2020ConDev.GetValueOrDefault()),
                            Acum01RestSinDerechoDev = grp.Sum(t => t.Acum01RestSinDerechoDev.GetValueOrDefault()),
                            Acum01RestConDerechoDev = grp.Sum(t => t.Acum01RestConDerechoDev.GetValueOrDefault()),
                            Credito01Ipe = grp.Sum(t => t.Credito01Ipe),
                            Acum01SinDerechoDev = grp.Sum(t => t.Acum01SinDerechoDev.GetValueOrDefault()),
                            Acum01ConDerechoDev = grp.Sum(t => t.Acum01ConDerechoDev.GetValueOrDefault()),
                            Acum31ConDerechoDev = grp.Sum(t => t.Acum31ConDerechoDev.GetValueOrDefault()),
                            Acum31SinDerechoDev = grp.Sum(t => t.Acum31SinDerechoDev.GetValueOrDefault()),
                            Credito31Ipe = grp.Sum(t => t.Credito31Ipe.GetValueOrDefault()),
                            MontoTasa1 = grp.Sum(t => t.MontoTasa1.GetValueOrDefault()),
                            MontoTasa2 = grp.Sum(t => t.MontoTasa2.GetValueOrDefault()),
                            MontoTasa3 = grp.Sum(t => t.MontoTasa3.GetValueOrDefault()),
                            CreditoArt21 = grp.Sum(t => t.CreditoArt21.GetValueOrDefault()),
                            
                        }).ToList();
            // The merged list replaces the old one, so the pre-merge rows are no longer reachable
            // from this object.
            ListaSacDto = lista;
        }
        #endregion
    }
}
