/*
 * Gathers the values of box 20 for the 14D3 case from Recuadro2014D3 and hands them to the data
 * layer as one list of F22Dto entries. Each entry carries the box number 20, a numeric code, the
 * value read from the property of the same number, and that same code again as a string. Every row
 * is built from the object read once at the start, so all rows come from one snapshot. Nothing is
 * filtered or checked here, so whatever Recuadro2014D3 returns, zero or empty included, is passed
 * to MaTraspasoF22Dal.CargaF22.
 */
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Data.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;

namespace CL.CyvaVio.HyperRenta.Business.MicrosoftAccess
{
    public static partial class MaTraspasoF22Bll
    {
		/// <summary>
		/// Takes no input and returns nothing: the source data comes from Recuadro2014D3, and the
		/// result exists only as the effect of MaTraspasoF22Dal.CargaF22 on the list it receives.
		/// </summary>
		public static void CargarF22Recuadro20_14D3()
        {
        	// Reads the source record once and uses that one object for every entry below. If a
        	// later step dereferences a null result, the first such access in the initializer
        	// throws before any list reaches the data layer.
        	var f22 = Recuadro2014D3();
            // The entries run in the order written here, not in numeric order. For example, 1392
            // follows 1457, and the 1382 to 1391 run comes last. The integer and string forms of
            // each code are kept equal by hand, so adding a code means adding a row with both
            // forms and the matching COD property.
            var lista = new List<F22Dto>
            {
                new F22Dto(20, 1451, f22.COD1451,"1451"),
                new F22Dto(20, 1457, f22.COD1457,"1457"),
                new F22Dto(20, 1392, f22.COD1392,"1392"),
                new F22Dto(20, 1396, f22.COD1396,"1396"),
                new F22Dto(20, 1459, f22.COD1459,"1459"),
                new F22Dto(20, 1463, f22.COD1463,"1463"),
                new F22Dto(20, 1467, f22.COD1467,"1467"),
                new F22Dto(20, 1471, f22.COD1471,"1471"),
                new F22Dto(20, 1475, f22.COD1475,"1475"),
                new F22Dto(20, 1480, f22.COD1480,"1480"),
                new F22Dto(20, 1484, f22.COD1484,"1484"),
                new F22Dto(20, 1452, f22.COD1452,"1452"),
                new F22Dto(20, 1589, f22.COD1589,"1589"),
                new F22Dto(20, 1393, f22.COD1393,"1393"),
                new F22Dto(20, 1397, f22.COD1397,"1397"),
                new F22Dto(20, 1460, f22.COD1460,"1460"),
                new F22Dto(20, 1464, f22.COD1464,"1464"),
                new F22Dto(20, 1468, f22.COD1468,"1468"),
                new F22Dto(20, 1472, f22.COD1472,"1472"),
                new F22Dto(20, 1476, f22.COD1476,"1476"),
                new F22Dto(20, 1481, f22.COD1481,"1481"),
                new F22Dto(20, 1485, f22.COD1485,"1485"),
                new F22Dto(20, 1489, f22.COD1489,"1489"),
                new F22Dto(20, 1752, f22.COD1752,"1752"),
                new F22Dto(20, 1458, f22.COD1458,"1458"),
                new F22Dto(20, 1755, f22.COD1755,"1755"),
                new F22Dto(20, 1757, f22.COD1757,"1757"),
                new F22Dto(20, 1759, f22.COD1759,"1759"),
                new F22Dto(20, 1761, f22.COD1761,"1761"),
                new F22Dto(20, 1763, f22.COD1763,"1763"),
                new F22Dto(20, 1765, f22.COD1765,"1765"),
                new F22Dto(20, 1767, f22.COD1767,"1767"),
                new F22Dto(20, 1769, f22.COD1769,"1769"),
                new F22Dto(20, 1771, f22.COD1771,"1771"),
                new F22Dto(20, 1753, f22.COD1753,"1753"),
                new F22Dto(20, 1756, f22.COD1756,"1756"),
                new F22Dto(20, 1758, f22.COD1758,"1758"),
                new F22Dto(20, 1760, f22.COD1760,"1760"),
                new F22Dto(20, 1762, f22.COD1762,"1762"),
                new F22Dto(20, 1764, f22.COD1764,"1764"),
                new F22Dto(20, 1766, f22.COD1766,"1766"),
                new F22Dto(20, 1768, f22.COD1768,"1768"),
                new F22Dto(20, 1770, f22.COD1770,"1770"),
                new F22Dto(20, 1772, f22.COD1772,"1772"),
                new F22Dto(20, 1453, f22.COD1453,"1453"),
                new F22Dto(20, 1455, f22.COD1455,"1455"),
                new F22Dto(20, 1394, f22.COD1394,"1394"),
                new F22Dto(20, 1398, f22.COD1398,"1398"),
                new F22Dto(20, 1461, f22.COD1461,"1461"),
                new F22Dto(20, 1465, f22.COD1465,"1465"),
                new F22Dto(20, 1469, f22.COD1469,"1469"),
                new F22Dto(20, 1473, f22.COD1473,"1473"),
                new F22Dto(20, 1477, f22.COD1477,"1477"),
                new F22Dto(20, 1482, f22.COD1482,"1482"),
                new F22Dto(20, 1486, f22.COD1486,"1486"),
                new F22Dto(20, 1490, f22.COD1490,"1490"),
                new F22Dto(20, 1454, f22.COD1454,"1454"),
                new F22Dto(20, 1456, f22.COD1456,"1456"),
                new F22Dto(20, 1395, f22.COD1395,"1395"),
                new F22Dto(20, 1399, f22.COD1399,"1399"),
                new F22Dto(20, 1462, f22.COD1462,"1462"),
                new F22Dto(20, 1466, f22.COD1466,"1466"),
                new F22Dto(20, 1470, f22.COD1470,"1470"),
                new F22Dto(20, 1474, f22.COD1474,"1474"),
                new F22Dto(20, 1478, f22.COD1478,"1478"),
                new F22Dto(20, 1483, f22.COD1483,"1483"),
                new F22Dto(20, 1487, f22.COD1487,"1487"),
                new F22Dto(20, 1491, f22.COD1491,"1491"),
                new F22Dto(20, 1382, f22.COD1382,"1382"),
                new F22Dto(20, 1383, f22.COD1383,"1383"),
                new F22Dto(20, 1384, f22.COD1384,"1384"),
                new F22Dto(20, 1385, f22.COD1385,"1385"),
                new F22Dto(20, 1386, f22.COD1386,"1386"),
                new F22Dto(20, 1387, f22.COD1387,"1387"),
                new F22Dto(20, 1388, f22.COD1388,"1388"),
                new F22Dto(20, 1389, f22.COD1389,"1389"),
                new F22Dto(20, 1390, f22.COD1390,"1390"),
                new F22Dto(20, 1391, f22.COD1391,"1391")
			};
        	// Hands over the whole list in one call, after every entry has been built. Because
        	// this is the only call, any exception raised while building the list means nothing
        	// from this box is passed on.
        	MaTraspasoF22Dal.CargaF22(lista);
        }
    }
}
