/*
 * Carries one flat set of amounts, one property per numbered code. Every value is a non-nullable
 * long, so the object can be created and read without any null checks. The class only stores
 * values and computes nothing, so totals, signs and cross-checks between codes are up to whoever
 * fills or reads it.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
    public class Recuadro2114D3Dto
    {
        /// <summary>
        /// Every property starts at 0, and long cannot hold null, so a code that was never assigned
        /// and a code assigned zero look the same to a reader. The explicit initialiser only
        /// restates the type's default, so removing it would change nothing. Changing a property to
        /// long? would make null possible, and every reader that does arithmetic on it would then
        /// have to handle that case.
        /// </summary>
        public long COD1495 { get; set; } = 0;
        public long COD1655 { get; set; } = 0;
        public long COD1590 { get; set; } = 0;
        public long COD1444 { get; set; } = 0;
        public long COD1512 { get; set; } = 0;
        public long COD1515 { get; set; } = 0;
        public long COD1523 { get; set; } = 0;
        public long COD1531 { get; set; } = 0;
        public long COD1539 { get; set; } = 0;
        public long COD1549 { get; set; } = 0;
        public long COD1557 { get; set; } = 0;
        public long COD1563 { get; set; } = 0;
        /// <summary>
        /// The codes are not declared in numeric order, and nothing in the class depends on the
        /// order. When adding a code, check that the name is not already declared, because a
        /// repeated property name does not compile.
        /// </summary>
        public long COD1368 { get; set; } = 0;
        public long COD1496 { get; set; } = 0;
        public long COD1656 { get; set; } = 0;
        public long COD1436 { get; set; } = 0;
        public long COD1447 { get; set; } = 0;
        public long COD1513 { get; set; } = 0;
        public long COD1516 { get; set; } = 0;
        public long COD1524 { get; set; } = 0;
        public long COD1532 { get; set; } = 0;
        public long COD1540 { get; set; } = 0;
        public long COD1550 { get; set; } = 0;
        public long COD1558 { get; set; } = 0;
        public long COD1564 { get; set; } = 0;
        public long COD1371 { get; set; } = 0;
        public long COD1497 { get; set; } = 0;
        public long COD1504 { get; set; } = 0;
        public long COD1437 { get; set; } = 0;
        public long COD1448 { get; set; } = 0;
        public long COD1517 { get; set; } = 0;
        public long COD1525 { get; set; } = 0;
        public long COD1533 { get; set; } = 0;
        public long COD1541 { get; set; } = 0;
        public long COD1551 { get; set; } = 0;
        public long COD1565 { get; set; } = 0;
        public long COD1571 { get; set; } = 0;
        public long COD1498 { get; set; } = 0;
        public long COD1505 { get; set; } = 0;
        public long COD1438 { get; set; } = 0;
        public long COD1449 { get; set; } = 0;
        public long COD1518 { get; set; } = 0;
        public long COD1526 { get; set; } = 0;
        public long COD1534 { get; set; } = 0;
        public long COD1542 { get; set; } = 0;
        public long COD1552 { get; set; } = 0;
        public long COD1566 { get; set; } = 0;
        public long COD1572 { get; set; } = 0;
        public long COD1499 { get; set; } = 0;
        public long COD1439 { get; set; } = 0;
        public long COD1508 { get; set; } = 0;
        public long COD1514 { get; set; } = 0;
        public long COD1519 { get; set; } = 0;
        public long COD1527 { get; set; } = 0;
        public long COD1535 { get; set; } = 0;
        public long COD1543 { get; set; } = 0;
        public long COD1553 { get; set; } = 0;
        public long COD1559 { get; set; } = 0;
        public long COD1567 { get; set; } = 0;
        public long COD1501 { get; set; } = 0;
        public long COD1506 { get; set; } = 0;
        public long COD1441 { get; set; } = 0;
        public long COD1509 { get; set; } = 0;
        public long COD1520 { get; set; } = 0;
        public long COD1528 { get; set; } = 0;
        public long COD1536 { get; set; } = 0;
        public long COD1544 { get; set; } = 0;
        public long COD1554 { get; set; } = 0;
        public long COD1560 { get; set; } = 0;
        public long COD1568 { get; set; } = 0;
        public long COD1502 { get; set; } = 0;
        public long COD1507 { get; set; } = 0;
        public long COD1442 { get; set; } = 0;
        public long COD1510 { get; set; } = 0;
        public long COD1521 { get; set; } = 0;
        public long COD1529 { get; set; } = 0;
        public long COD1537 { get; set; } = 0;
        public long COD1547 { get; set; } = 0;
        public long COD1555 { get; set; } = 0;
        public long COD1561 { get; set; } = 0;
        public long COD1569 { get; set; } = 0;
        public long COD1503 { get; set; } = 0;
        public long COD1443 { get; set; } = 0;
        public long COD1511 { get; set; } = 0;
        public long COD1522 { get; set; } = 0;
        public long COD1530 { get; set; } = 0;
        public long COD1538 { get; set; } = 0;
        public long COD1548 { get; set; } = 0;
        public long COD1556 { get; set; } = 0;
        public long COD1562 { get; set; } = 0;
        /// <summary>
        /// No property is derived from any other, so setting one code never updates another. A
        /// value that is meant to be a sum of other codes stays as it was assigned until the caller
        /// recomputes it.
        /// </summary>
        public long COD1570 { get; set; } = 0;
        
    }
}
