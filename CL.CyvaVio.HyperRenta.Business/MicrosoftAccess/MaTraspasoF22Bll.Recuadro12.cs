/*
 * Fills a Recuadro12Dto in two stages. First it copies figures from the result balance given by
 * ResBalanceBll into the first block of codes and derives Cod1672 as income minus expenses. Then,
 * only when TraspasosBll.GenerarDdjjAnexo1926 returns entries, it sums annex adjustments per
 * concept code into the remaining codes and chains the results Cod1728, Cod1690 and Cod1143. A
 * configuration flag decides whether an updated PPUA total is added to Cod1660 before the first
 * subtotal. The stages must run in this order because Cod1728 is built on Cod1672.
 */
#region

using System;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util.DrareNor;

#endregion

namespace CL.CyvaVio.HyperRenta.Business.MicrosoftAccess
{
    public static partial class MaTraspasoF22Bll
    {
        /// <summary>
        /// Builds and returns the box totals for the current contributor. TipoRegimen is not used
        /// directly; it is mapped through Constantes.GetTipoEstructura to choose which annex
        /// structure is generated.
        /// </summary>
        public static Recuadro12Dto Recuadro12(string TipoRegimen)
        {
            var resBalanceDto = ResBalanceBll.ObtenerResBalance();
            // Stays 0 unless the configuration flag below is set, so by default Cod1660 equals
            // OtrosIngPerDev alone.
            long ppuaTotal = 0;
            var config = ParametroBll.ObtenerConfiguracion();
            // ReconPpua is read with .Value, so the configuration must hold a value here; a null
            // flag would throw InvalidOperationException.
            if (config.ReconPpua.Value)
            {
                // Calls ActualizaPpua with the global contributor id and keeps only its PpuaTotal.
                ppuaTotal = AutomatizacionBll.ActualizaPpua(VarGlobal.IdContribuyente).PpuaTotal;
            }
            // Stage one copies balance figures one to one into the DTO; only Cod1660 is altered,
            // by the PPUA amount.
            var recuadro12totales = new Recuadro12Dto
                                    {
                                        Cod1657 = resBalanceDto.IngGiroPerDev,
                                        Cod1658 = resBalanceDto.RentasFuenteExtranjera,
                                        Cod1659 = resBalanceDto.InteresesPerDev,
                                        Cod1660 = resBalanceDto.OtrosIngPerDev + ppuaTotal,
                                        Cod1661 = resBalanceDto.CostoDirectoBienesServ,
                                        Cod1662 = resBalanceDto.Remuneraciones,
                                        Cod1140 = resBalanceDto.Arriendos,
                                        Cod1663 = resBalanceDto.DepreFinancieraEjercicio,
                                        Cod1664 = resBalanceDto.InteresesPagAdeu,
                                        Cod1665 = resBalanceDto.GastosDonaciones,
                                        Cod1666 = resBalanceDto.OtrosGastosFinancieros,
                                        Cod1667 = resBalanceDto.GastosInvDesCertif,
                                        Cod1668 = resBalanceDto.GastosInvDesNoCertif,
                                        Cod1141 = resBalanceDto.GastosMedioAmbiente,
                                        Cod1142 = resBalanceDto.GastoClienteUsuario,
                                        Cod1669 = resBalanceDto.CostosGasRtasFuenteExt,
                                        Cod1670 = resBalanceDto.GastosImpRtaImpDiferido,
                                        Cod1671 = resBalanceDto.OtrosGasDeducIngBrutos
                                    };

            // Income side of the first subtotal: the four codes Cod1657 to Cod1660.
            long ingresosYProceso = recuadro12totales.Cod1657 + recuadro12totales.Cod1658 + recuadro12totales.Cod1659 +
                                   recuadro12totales.Cod1660;
            // Expense side: the fourteen codes Cod1661 to Cod1671 plus Cod1140, Cod1141 and
            // Cod1142, which sit among them in the form order.
            long gastosYrenuncia = recuadro12totales.Cod1661 + recuadro12totales.Cod1662 + recuadro12totales.Cod1140 +
                                       recuadro12totales.Cod1663 + recuadro12totales.Cod1664 +
                                           recuadro12totales.Cod1665 + recuadro12totales.Cod1666 + recuadro12totales.Cod1667 +
                                               recuadro12totales.Cod1668 + recuadro12totales.Cod1141 +
                                                   recuadro12totales.Cod1142 + recuadro12totales.Cod1669 + recuadro12totales.Cod1670 +
                                                       recuadro12totales.Cod1671;
            // Example: income 1,000 and expenses 700 give Cod1672 = 300. A negative result is kept
            // as a negative value.
            recuadro12totales.Cod1672 = ingresosYProceso - gastosYrenuncia;

            // The annex list depends on the structure type derived from TipoRegimen.
            var ddjj1926AnexoList = TraspasosBll.GenerarDdjjAnexo1926(Constantes.GetTipoEstructura(TipoRegimen));
            // With an empty list the adjustment codes and Cod1728, Cod1690 and Cod1143 are never
            // assigned here, and the method returns only the stage one figures.
            if (ddjj1926AnexoList.Any())
            {
                //Recuadro 12
                recuadro12totales.Cod1673 = ddjj1926AnexoList.Where(p => p.Concepto == 1673).Sum(p => p.MontoAjuste ?? 0);
                // Like Cod1673 above, each code is the sum of MontoAjuste over annex entries whose
                // Concepto equals that code. A null amount counts as zero, and a code with no
                // matching entry gets 0; several entries with the same concept are added together.
                recuadro12totales.Cod1674 = ddjj1926AnexoList.Where(p => p.Concepto == 1674).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1144 = ddjj1926AnexoList.Where(p => p.Concepto == 1144).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1675 = ddjj1926AnexoList.Where(p => p.Concepto == 1675).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1175 = ddjj1926AnexoList.Where(p => p.Concepto == 1175).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1676 = ddjj1926AnexoList.Where(p => p.Concepto == 1676).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1677 = ddjj1926AnexoList.Where(p => p.Concepto == 1677).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1678 = ddjj1926AnexoList.Where(p => p.Concepto == 1678).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1150 = ddjj1926AnexoList.Where(p => p.Concepto == 1150).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1147 = ddjj1926AnexoList.Where(p => p.Concepto == 1147).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1148 = ddjj1926AnexoList.Where(p => p.Concepto == 1148).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1149 = ddjj1926AnexoList.Where(p => p.Concepto == 1149).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1151 = ddjj1926AnexoList.Where(p => p.Concepto == 1151).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1152 = ddjj1926AnexoList.Where(p => p.Concepto == 1152).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1176 = ddjj1926AnexoList.Where(p => p.Concepto == 1176).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1159 = ddjj1926AnexoList.Where(p => p.Concepto == 1159).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1679 = ddjj1926AnexoList.Where(p => p.Concepto == 1679).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1680 = ddjj1926AnexoList.Where(p => p.Concepto == 1680).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1681 = ddjj1926AnexoList.Where(p => p.Concepto == 1681).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1682 = ddjj1926AnexoList.Where(p => p.Concepto == 1682).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1683 = ddjj1926AnexoList.Where(p => p.Concepto == 1683).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1684 = ddjj1926AnexoList.Where(p => p.Concepto == 1684).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1685 = ddjj1926AnexoList.Where(p => p.Concepto == 1685).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1686 = ddjj1926AnexoList.Where(p => p.Concepto == 1686).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1183 = ddjj1926AnexoList.Where(p => p.Concepto == 1183).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1687 = ddjj1926AnexoList.Where(p => p.Concepto == 1687).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1688 = ddjj1926AnexoList.Where(p => p.Concepto == 1688).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1689 = ddjj1926AnexoList.Where(p => p.Concepto == 1689).Sum(p => p.MontoAjuste ?? 0);

                // The accumulators from stage one are reused for the second subtotal. The resets
                // are overwritten by the assignments that follow.
                ingresosYProceso = 0;
                gastosYrenuncia = 0;

                // Additions start from Cod1672, so the stage one result carries into this
                // subtotal. Cod1673 is not here: it is counted on the deduction side below.
                ingresosYProceso = recuadro12totales.Cod1672 + recuadro12totales.Cod1674 + recuadro12totales.Cod1144 + recuadro12totales.Cod1675 + recuadro12totales.Cod1175 + recuadro12totales.Cod1676 +
                                   recuadro12totales.Cod1677 + recuadro12totales.Cod1678 + recuadro12totales.Cod1150 + recuadro12totales.Cod1147 + recuadro12totales.Cod1148 + recuadro12totales.Cod1149 + recuadro12totales.Cod1151;
                // Deductions: Cod1673, Cod1152, Cod1176, Cod1159, Cod1183 and Cod1679 to Cod1689.
                gastosYrenuncia = recuadro12totales.Cod1673 + recuadro12totales.Cod1152 + recuadro12totales.Cod1176 + recuadro12totales.Cod1159 + recuadro12totales.Cod1679 + recuadro12totales.Cod1680 +
                                   recuadro12totales.Cod1681 + recuadro12totales.Cod1682 + recuadro12totales.Cod1683 + recuadro12totales.Cod1684 + recuadro12totales.Cod1685 + recuadro12totales.Cod1686 + recuadro12totales.Cod1183 +
                                   recuadro12totales.Cod1687 + recuadro12totales.Cod1688 + recuadro12totales.Cod1689;
                // Example: Cod1672 = 300 with 50 of additions and 120 of deductions gives Cod1728
                // = 230.
                recuadro12totales.Cod1728 = ingresosYProceso - gastosYrenuncia;

                recuadro12totales.Cod1154 = ddjj1926AnexoList.Where(p => p.Concepto == 1154).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1157 = ddjj1926AnexoList.Where(p => p.Concepto == 1157).Sum(p => p.MontoAjuste ?? 0);
                // Cod1154 and Cod1157 must be read before this line because Cod1690 subtracts both
                // from Cod1728. Example: 230 - 40 - 10 = 180.
                recuadro12totales.Cod1690 = recuadro12totales.Cod1728 - recuadro12totales.Cod1154 - recuadro12totales.Cod1157;
                recuadro12totales.Cod1155 = ddjj1926AnexoList.Where(p => p.Concepto == 1155).Sum(p => p.MontoAjuste ?? 0);
                recuadro12totales.Cod1156 = ddjj1926AnexoList.Where(p => p.Concepto == 1156).Sum(p => p.MontoAjuste ?? 0);

                // Cod1143 keeps only the size of a negative total of Cod1690 + Cod1155 + Cod1156,
                // and 0 otherwise. Example: -500 + 100 + 50 = -350 gives 350, while a total of 200
                // gives 0.
                recuadro12totales.Cod1143 = Math.Abs(Math.Min(0,
                                                              recuadro12totales.Cod1690 +
                                                              recuadro12totales.Cod1155 +
                                                              recuadro12totales.Cod1156));
            }
            // The same DTO is returned in both cases, with or without the annex stage.
            return recuadro12totales;
        }
    }
}
