/*
 * Aggregates amounts from the structure list returned by TransversalBll.ObtenerEstructuraAnexoSii
 * into one Recuadro2214D8Dto, keyed by each entry's Concepto code. Each matching entry's amount
 * comes from RescataValor, looked up by its IdEstructura, and is added to the DTO field of the
 * same code. After that, three fields are replaced by derived totals: 1610 is the sum of the first
 * group, 1629 is the absolute sum of the second group, and 1630 is their difference. The caller
 * receives the DTO wrapped in a list.
 */
using System;
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Business.MicrosoftAccess
{
    public static partial class MaTraspasoF22Bll
    {
        #region Recuadros

        #region Recuadro 22 & 14
        /// <summary>
        /// Returns a list that always holds exactly one DTO, because a single instance is filled
        /// for the whole structure list and added once at the end.
        /// </summary>
        private static List<Recuadro2214D8Dto> TraeRecuadro2214D8()
        {
            var listaDevolucion = new List<Recuadro2214D8Dto>();
            // Each entry supplies a Concepto code that picks the target field and an IdEstructura
            // that RescataValor uses to fetch the amount.
            var listaEstructura = TransversalBll.ObtenerEstructuraAnexoSii();
            // One shared accumulator for every entry, so amounts from entries with the same
            // concept code add up, not overwrite.
            var r = new Recuadro2214D8Dto();
            // The reset runs once per entry, but all passes write zero, so the net effect is a
            // single reset. With an empty structure list this loop body never runs, and the fields
            // keep whatever values the DTO starts with when the totals below read them.
            foreach (var e in listaEstructura)
            {
                r.COD1600 = 0;
                r.COD1819 = 0;
                r.COD1601 = 0;
                r.COD1602 = 0;
                r.COD1603 = 0;
                r.COD1604 = 0;
                r.COD1605 = 0;
                r.COD1606 = 0;
                r.COD1607 = 0;
                r.COD1608 = 0;
                r.COD1609 = 0;
                r.COD1610 = 0;
                r.COD1611 = 0;
                r.COD1612 = 0;
                r.COD1613 = 0;
                r.COD1614 = 0;
                r.COD1820 = 0;
                r.COD1615 = 0;
                r.COD1616 = 0;
                r.COD1617 = 0;
                r.COD1618 = 0;
                r.COD1620 = 0;
                r.COD1621 = 0;
                r.COD1622 = 0;
                r.COD1623 = 0;
                r.COD1624 = 0;
                r.COD1625 = 0;
                r.COD1626 = 0;
                r.COD1627 = 0;
                r.COD1628 = 0;
                r.COD1629 = 0;
                r.COD1630 = 0;
            }
            // Entries whose Concepto matches no case are skipped and contribute nothing.
            foreach (var e in listaEstructura)
            {
                long valor = 0;
                switch (e.Concepto)
                {
                    case 1600:
                        // Example: two entries with concept 1600 whose lookups give 40 and 60
                        // leave COD1600 at 100.
                        valor = RescataValor(e.IdEstructura);
                        r.COD1600 = r.COD1600 + valor;
                        break;
                    case 1819:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1819 = r.COD1819 + valor;
                        break;
                    case 1601:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1601 = r.COD1601 + valor;
                        break;
                    case 1602:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1602 = r.COD1602 + valor;
                        break;
                    case 1603:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1603 = r.COD1603 + valor;
                        break;
                    case 1604:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1604 = r.COD1604 + valor;
                        break;
                    case 1605:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1605 = r.COD1605 + valor;
                        break;
                    case 1606:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1606 = r.COD1606 + valor;
                        break;
                    case 1607:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1607 = r.COD1607 + valor;
                        break;
                    case 1608:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1608 = r.COD1608 + valor;
                        break;
                    case 1609:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1609 = r.COD1609 + valor;
                        break;
                    case 1610:
                        // Concept 1610 uses the two-argument RescataValor overload, but whatever
                        // is summed here is replaced by the derived total after the loop.
                        valor = RescataValor(e.IdEstructura, 1610);
                        r.COD1610 = r.COD1610 + valor;
                        break;
                    case 1611:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1611 = r.COD1611 + valor;
                        break;
                    case 1612:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1612 = r.COD1612 + valor;
                        break;
                    case 1613:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1613 = r.COD1613 + valor;
                        break;
                    case 1614:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1614 = r.COD1614 + valor;
                        break;
                    case 1820:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1820 = r.COD1820 + valor;
                        break;
                    case 1615:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1615 = r.COD1615 + valor;
                        break;
                    case 1616:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1616 = r.COD1616 + valor;
                        break;
                    case 1617:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1617 = r.COD1617 + valor;
                        break;
                    case 1618:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1618 = r.COD1618 + valor;
                        break;
                    case 1620:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1620 = r.COD1620 + valor;
                        break;
                    case 1621:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1621 = r.COD1621 + valor;
                        break;
                    case 1622:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1622 = r.COD1622 + valor;
                        break;
                    case 1623:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1623 = r.COD1623 + valor;
                        break;
                    case 1624:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1624 = r.COD1624 + valor;
                        break;
                    case 1625:
                        // Concept 1625 also uses the two-argument overload, and unlike 1610 and
                        // 1629 its sum is kept and feeds the 1629 total.
                        valor = RescataValor(e.IdEstructura, 1625);
                        r.COD1625 = r.COD1625 + valor;
                        break;
                    case 1626:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1626 = r.COD1626 + valor;
                        break;
                    case 1627:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1627 = r.COD1627 + valor;
                        break;
                    case 1628:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1628 = r.COD1628 + valor;
                        break;
                    case 1629:
                        // This case passes 1620, not 1629, as the second argument, and the
                        // accumulated value is replaced after the loop like 1610's.
                        valor = RescataValor(e.IdEstructura, 1620);
                        r.COD1629 = r.COD1629 + valor;
                        break;
                    case 1630:
                        valor = RescataValor(e.IdEstructura);
                        r.COD1630 = r.COD1630 + valor;
                        break;
                }
            }
            // Total of codes 1600, 1819 and 1601 to 1609. Example: 1600 = 100, 1601 = 50 and all
            // others 0 give 150. The .Value access means a null in any of these fields makes the
            // sum null, and reading it throws InvalidOperationException.
            r.COD1610 = Convert.ToInt64((r.COD1600 + r.COD1819 + r.COD1601 + r.COD1602 + r.COD1603 + r.COD1604 + r.COD1605 + r.COD1606 + r.COD1607 + r.COD1608 + r.COD1609).Value);
            // Sum of codes 1611 to 1618, 1820 and 1620 to 1628, stored as a magnitude. Example:
            // 1611 = -30 and 1612 = -20 give |-50| = 50, and a positive sum of 50 would also give
            // 50.
            r.COD1629 = Convert.ToInt64(Math.Abs((r.COD1611 + r.COD1612 + r.COD1613 + r.COD1614 + r.COD1820 + r.COD1615 + r.COD1616 + r.COD1617 + r.COD1618 + r.COD1620 + r.COD1621 + r.COD1622 + r.COD1623 + r.COD1624 + r.COD1625 + r.COD1626 + r.COD1627 + r.COD1628).Value));
            // Runs after both totals above, since it reads their new values. Continuing the
            // examples, 150 - 50 = 100, and the result is negative when the 1629 magnitude exceeds
            // 1610.
            r.COD1630 = Convert.ToInt64((r.COD1610 - r.COD1629).Value);
            // The same instance filled above is the only element of the returned list.
            listaDevolucion.Add(r);
            return listaDevolucion;
        }
        #endregion
        #endregion
    }
}
