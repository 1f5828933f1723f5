/*
 * Derives final amounts from stored nullable inputs through read-only getters. RegSubtotalPositivo
 * combines four inputs and floors the result at 0. RentasAfectasRai subtracts four more inputs
 * from that subtotal and floors at 0 again. CapPropioTributarioAjustado adds two inputs with no
 * floor. Each getter counts null as 0 and always returns a value.
 */
using System;
using System.Collections.Generic;

namespace CL.CyvaVio.HyperRenta.Entity
{
    public class DeterRaiFinalDto
    {

        public Int64? CapPropioTribPositivo { get; set; }
        public Int64? CapPropioTribNegativo { get; set; }
        public Int64? RetRemDisRea { get; set; }
        public Int64? RemRetDivProvisorios { get; set; }
        public Int64? RegREXNegativo { get; set; }
        public Int64? RegSubtotalPositivo
        {
            get
            {
                // Example: positive 1000, negative 200, RetRemDisRea 100 and RegREXNegativo 50
                // give 950; RemRetDivProvisorios takes no part here.
                return Math.Max(0, CapPropioTribPositivo.GetValueOrDefault(0) - CapPropioTribNegativo.GetValueOrDefault(0) + RetRemDisRea.GetValueOrDefault(0) + RegREXNegativo.GetValueOrDefault(0));
            }
        }
        public Int64? RegREXPositivo { get; set; }
        public Int64? CapAportadoReajustado { get; set; }
        public Int64? SaldoFUR { get; set; }
        public Int64? SobrePrecio { get; set; }
        public Int64? RentasAfectasRai
        {
            get
            {
                // Continuing, 950 less RegREXPositivo 300, capital 400 and FUR 100 gives 150;
                // deductions larger than the subtotal give 0, never a negative value.
                return Math.Max(0, RegSubtotalPositivo.GetValueOrDefault() - RegREXPositivo.GetValueOrDefault() - CapAportadoReajustado.GetValueOrDefault() - SaldoFUR.GetValueOrDefault() - SobrePrecio.GetValueOrDefault());
            }
        }
        public Int64? CapPropioTributarioAjustado
        {
            get
            {
                // Unlike the two getters above there is no Math.Max, so a negative input passes
                // straight through.
                return CapPropioTribPositivo.GetValueOrDefault() + RemRetDivProvisorios.GetValueOrDefault();
            }
        }

    }
}
