namespace CL.CyvaVio.HyperRenta.Entity
{
    /// <summary>
    /// Clase con los datos del traspaso del RETDJ al F22
    /// </summary>
    public class Recuadro2114D3Dto
    {
        /// <summary>
        /// 1495 - Ptu proveniente de rentas afectas a Impto. global complementario o genero adic. con Incremento SIN Devengarlo
        /// </summary>
        public long COD1495 { get; set; }

        /// <summary>
        /// 1655 - Ptu proveniente de rentas afectas a Impto. global complementario o genero adic. con Incremento SIN Devengarlo 
        /// </summary>
        public long COD1655 { get; set; }

        /// <summary>
        /// 1590 - REX Art 21 proveniente de rentas afectas a Impto. global complementario o genero adic. con Incremento SIN Devengarlo
        /// </summary>
        public long COD1590 { get; set; }

        /// <summary>
        /// 1444 - Devolución REX no jubilados afecta o gen. adi.
        /// </summary>
        public long COD1444 { get; set; }

        /// <summary>
        /// 1512 - Fondo de Utilidades No Tributables proveniente rentas afectas a Impto. global complementario o gral. adic. con Incremento SIN Devengarlo
        /// </summary>
        public long COD1512 { get; set; }

        /// <summary>
        /// 1515 - PUNT no afecta al Artículo 21 N°1 y Artículo 21 N°2 proveniente de rentas afectas a Impto. global complementario o gral. adic. con IPC SIN Devengarl
        /// </summary>
        public long COD1515 { get; set; }

        /// <summary>
        /// 1523 - RAP afecta Art. 14 al SAC-2 (1)
        /// </summary>
        public long COD1523 { get; set; }

        /// <summary>
        /// 1531 - RetLibrSAC 2020
        /// </summary>
        public long COD1531 { get; set; }

        /// <summary>
        /// 1539 - FUR SAC-3
        /// </summary>
        public long COD1539 { get; set; }

        /// <summary>
        /// 1549 - FUNT SAC-4
        /// </summary>
        public long COD1549 { get; set; }

        /// <summary>
        /// 1557 - FUNT SAC-5
        /// </summary>
        public long COD1557 { get; set; }

        /// <summary>
        /// 1563 - Crédito por Impuesto de Primera Categoría SAC 1
        /// </summary>
        public long COD1563 { get; set; }

        /// <summary>
        /// 1368 - Ppm anticipados
        /// </summary>
        public long COD1368 { get; set; }

        /// <summary>
        /// 1496 - PTU afecta a rentas afectas a Impto. global complementario o genero adic. con Incremento CON Devengarlo
        /// </summary>
        public long COD1496 { get; set; }

        /// <summary>
        /// 1656 - PTU afecta a rentas afectas a Impto. global complementario o genero adic. con Incremento CON Devengarlo
        /// </summary>
        public long COD1656 { get; set; }

        /// <summary>
        /// 1436 - REX Art 21 NO afecta (genero adic.) a rentas afectas a Impto. global complementario o gral. adic. con Incremento CON Devengarlo
        /// </summary>
        public long COD1436 { get; set; }

        /// <summary>
        /// 1447 - Devolución REX no jubilados NO afecta al Impto. universal (art. 21)
        /// </summary>
        public long COD1447 { get; set; }

        /// <summary>
        /// 1513 - FUT afecto a rentas afectas a Impto. global complementario o gral. adic. con Incremento CON Devengarlo
        /// </summary>
        public long COD1513 { get; set; }

        /// <summary>
        /// 1516 - Crédito art. 21 N°1 o RENTAS IPE proveniente de rentas afectas a Imptos. global complementario o gral. adic. con IPC CON Devengarlo
        /// </summary>
        public long COD1516 { get; set; }

        /// <summary>
        /// 1524 - RAP Art. 21 afecta al SAC-2 (1)
        /// </summary>
        public long COD1524 { get; set; }

        /// <summary>
        /// 1532 - RetLibrSAC 2020
        /// </summary>
        public long COD1532 { get; set; }

        /// <summary>
        /// 1540 - FUR (Gen. Adic) SAC 3
        /// </summary>
        public long COD1540 { get; set; }

        /// <summary>
        /// 1550 - FUNT (Gen. Adic) SAC 4
        /// </summary>
        public long COD1550 { get; set; }

        /// <summary>
        /// 1558 - FUNT SAC-5
        /// </summary>
        public long COD1558 { get; set; }

        /// <summary>
        /// 1564 - Crédito por Impuesto de Primera Categoría SAC 1
        /// </summary>
        public long COD1564 { get; set; }

        /// <summary>
        /// 1371 - Ppm acumulados
        /// </summary>
        public long COD1371 { get; set; }

        /// <summary>
        /// 1497 - PTU proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil SIN Devengarlo
        /// </summary>
        public long COD1497 { get; set; }

        /// <summary>
        /// 1504- Pérdida Tributaria proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil SIN Devengarlo
        /// </summary>
        public long COD1504 { get; set; }

        /// <summary>
        /// 1437 - REX Art21 N°2 proveniente de Dieta Directorial
        /// </summary>
        public long COD1437 { get; set; }

        /// <summary>
        /// 1448 - Devolución REX jubilados NO afecta al Impto. universal
        /// </summary>
        public long COD1448 { get; set; }

        /// <summary>
        /// 1517 - FUNT proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil SIN Devengarlo
        /// </summary>
        public long COD1517 { get; set; }

        /// <summary>
        /// 1525 - RAP Art. 21 afecta al SAC-2 (2)
        /// </summary>
        public long COD1525 { get; set; }

        /// <summary>
        /// 1533 - RetLibrSAC 2020
        /// </summary>
        public long COD1533 { get; set; }

        /// <summary>
        /// 1541 - FUR  proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil SIN Devengarlo
        /// </summary>
        public long COD1541 { get; set; }

        /// <summary>
        /// 1551 - FUNT proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil SIN Devengarlo
        /// </summary>
        public long COD1551 { get; set; }

        /// <summary>
        /// 1565 - Crédito por Impuesto de Primera Categoría SAC 1 proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil SIN Devengarlo
        /// </summary>
        public long COD1565 { get; set; }

        /// <summary>
        /// 1571 - Ganancias de capital y demás incrementos IPE proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil SIN Devengarlo
        /// </summary>
        public long COD1571 { get; set; }

        /// <summary>
        /// 1498 - PTU proveniente de rentas afectas a Impto. global complementario o genero adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1498 { get; set; }

        /// <summary>
        /// 1505 - Pérdida Tributaria proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1505 { get; set; }

        /// <summary>
        /// 1438 - REX Art21 N°2 NO afecta al Impto. único sec. Dieta Dir. y al igual que los jubilados, NO afecto al Impto. universal (art. 21) con depreciación inverosimil 
        /// </summary>
        public long COD1438 { get; set; }

        /// <summary>
        /// 1449 - Devolución REX jubilados NO afecta al Impto. universal proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1449 { get; set; }

        /// <summary>
        /// 1518 - FUNT proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo 
        /// </summary>
        public long COD1518 { get; set; }

        /// <summary>
        /// 1526 - RAP Art. 21 afecta al SAC-2 (3) proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1526 { get; set; }

        /// <summary>
        /// 1534 - RetLibrSAC 2020 proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1534 { get; set; }

        /// <summary>
        /// 1542 - FUR (Gen. Adic.) con depreciación inverosimil con derecho a devengar
        /// </summary>
        public long COD1542 { get; set; }

        /// <summary>
        /// 1552 - FUNT proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1552 { get; set; }

        /// <summary>
        /// 1566 - Crédito por Impuesto de Primera Categoría SAC 1 proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1566 { get; set; }

        /// <summary>
        /// 1572 -Ganancias de capital y demás incrementos IPE proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1572 { get; set; }

        /// <summary>
        /// 1499 - Credito artículo 21 N°1 afecta
        /// </summary>
        public long COD1499 { get; set; }

        /// <summary>
        /// 1439 - REX Art21 N°2 proveniente de Dieta Directorial, que deja de tributar por excederse de la duodécima parte con depreciación inverosimil
        /// </summary>
        public long COD1439 { get; set; }

        /// <summary>
        /// 1508 - PPérdida tributaria proveniente de rentas afectas a Impto. global complementario o gral. adic.
        /// </summary>
        public long COD1508 { get; set; }

        /// <summary>
        /// 1514 - Credito artículo 21 N°1 NO afecta al Imo. único sec. Dieta Dir. 
        /// </summary>
        public long COD1514 { get; set; }

        /// <summary>
        /// 1519 - Crédito artículo 21 N°1 afecta al Imo. Único sec. Dieta Dir
        /// </summary>
        public long COD1519 { get; set; }

        /// <summary>
        ///  1527 - Crédito artículo 21 N°1 afecta al Imo. Único sec. afecto al IUSC
        /// </summary>
        public long COD1527 { get; set; }

        /// <summary>
        /// 1535 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Imptos. global complementario o gral. adic.
        /// </summary>
        public long COD1535 { get; set; }

        /// <summary>
        /// 1543 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Imptos. global complementario o gral. adic.
        /// </summary>
        public long COD1543 { get; set; }

        /// <summary>
        /// 1553 - Crédito art. 21 N°1 o PPUA
        /// </summary>
        public long COD1553 { get; set; }

        /// <summary>
        /// 1559 - Crédito artículo 21 N°1  proveniente de rentas afectas a Impto. global complementario o gral. adic. con IPC SIN Devengarlo
        /// </summary>
        public long COD1559 { get; set; }

        /// <summary>
        /// 1567 - Credito artículo 21 N°1 afecta
        /// </summary>
        public long COD1567 { get; set; }

        /// <summary>
        /// 1501 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Imptos. global complementario o gral. adic.
        /// </summary>
        public long COD1501 { get; set; }

        /// <summary>
        /// 1506 - Devolución Pago en Exceso (N°3)
        /// </summary>
        public long COD1506 { get; set; }

        /// <summary>
        /// 1441 - RENTA IPE ART 20-21
        /// </summary>
        public long COD1441 { get; set; }

        /// <summary>
        /// 1509 - Crédito Art. 21-N°1 para contribuyentes sin derecho a devengarlo
        /// </summary>
        public long COD1509 { get; set; }

        /// <summary>
        /// 1520 - Crédito artículo 21 N°1 y 2 RentasIPE  proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil SIN Devengarlo
        /// </summary>
        public long COD1520 { get; set; }

        /// <summary>
        /// 1528 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil SIN Devengarlo
        /// </summary>
        public long COD1528 { get; set; }

        /// <summary>
        /// 1536 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil SIN Devengarlo
        /// </summary>
        public long COD1536 { get; set; }

        /// <summary>
        /// 1544 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil SIN Devengarlo
        /// </summary>
        public long COD1544 { get; set; }

        /// <summary>
        /// 1554 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil SIN Devengarlo
        /// </summary>
        public long COD1554 { get; set; }

        /// <summary>
        /// 1560 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil SIN Devengarlo
        /// </summary>
        public long COD1560 { get; set; }

        /// <summary>
        /// 1568 - Credito artículo 21
        /// </summary>
        public long COD1568 { get; set; }

        /// <summary>
        /// 1502 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1502 { get; set; }

        /// <summary>
        /// 1507 - Impuesto de primera categoría para contribuyentes sin derecho a crédito (Créd Resid. ART 14 A al B)
        /// </summary>
        public long COD1507 { get; set; }

        /// <summary>
        /// 1442 - RENTA IPE ART 20-21 proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1442 { get; set; }

        /// <summary>
        /// 1510 - Crédito artículo 21 N°1 para contribuyentes sin derecho a devengarl
        /// </summary>
        public long COD1510 { get; set; }

        /// <summary>
        /// 1521 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1521 { get; set; }

        /// <summary>
        /// 1529 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1529 { get; set; }

        /// <summary>
        /// 1537 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1537 { get; set; }

        /// <summary>
        /// 1547 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1547 { get; set; }

        /// <summary>
        /// 1555 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1555 { get; set; }

        /// <summary>
        /// 1561 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1561 { get; set; }

        /// <summary>
        /// 1569 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1569 { get; set; }

        /// <summary>
        /// 1503 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Impto. global complementario o gral. adic.
        /// </summary>
        public long COD1503 { get; set; }

        /// <summary>
        /// 1443 - RENTA IPE ART 20-21 proveniente de Dieta Directorial que deja de tributar por excederse de la duodécima parte con depreciación inverosimil
        /// </summary>
        public long COD1443 { get; set; }

        /// <summary>
        /// 1511 - Crédito artículo 21 N°1  proveniente de rentas afectas a ImptoPerdida tributaria proveniente de rentas afectas a Impto. global complementario o gral. adic. Para contribuyentes sin derecho a devengarlo
        /// </summary>
        public long COD1511 { get; set; }

        /// <summary>
        /// 1522 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1522 { get; set; }

        /// <summary>
        /// 1530 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo">
        /// </summary>
        public long COD1530 { get; set; }

        /// <summary>
        /// 1538 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1538 { get; set; }

        /// <summary>
        /// 1548 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1548 { get; set; }

        /// <summary>
        /// 1556 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1556 { get; set; }

        /// <summary>
        /// 1562 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1562 { get; set; }

        /// <summary>
        /// 1570 - Crédito artículo 21 N°1 y 2 RentasIPE proveniente de rentas afectas a Impto. global complementario o gral. adic. con depreciación inverosimil CON Devengarlo
        /// </summary>
        public long COD1570 { get; set; }
    }
}
