/*
 * Builds box 21.14 of the F22 from the SAC ledger in the Access database. Recuadro2114D3 queries
 * selected ledger rows keyed by Sec_Orden and maps their columns onto the code fields of a
 * Recuadro2114D3Dto, often splitting a signed sum into a positive code and a negative-magnitude
 * code. It then merges the values from CodEspecialesR21 and computes eight column totals, A to H,
 * from the fields filled so far. The mapping loop must finish before the column totals, because
 * each total reads fields the loop sets. CargarF22Recuadro21_14D3 turns the finished DTO into
 * F22Dto rows for box 21 and hands them to MaTraspasoF22Dal.CargaF22.
 */
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Data.MicrosoftAccess;
using CL.CyvaVio.HyperRenta.Entity;
using CL.CyvaVio.HyperRenta.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Business.MicrosoftAccess
{
    /// <summary>
    /// Métodos de negocio para traspaso al F22
    /// </summary>
    public static partial class MaTraspasoF22Bll
    {
        /// <summary>
        /// Determina el contenido de los campos del F22
        /// </summary>
        /// <returns>Entrega busquedas del formulario</returns>
        public static Recuadro2114D3Dto Recuadro2114D3()
        {
            // Every long field starts at 0, so any code not set by a ledger row or by
            // CodEspecialesR21 stays 0 and adds nothing to the column totals.
            var recTraspaso = new Recuadro2114D3Dto();
            // Fetched up front. Its paired values (COD1590/COD1444, COD1436/COD1447, and so on)
            // are copied into recTraspaso just before each column total that uses them.
            var codEspeciales = CodEspecialesR21();
            SqlRows filas = new SqlRows();

            // The IN list names the same eleven Sec_Orden keys the switch below handles, so adding
            // a ledger row to the transfer means changing both the query and the switch.
            string sqlStr = @"select [Sec_Orden], [Sac_Acum01NoRestSinDev] ,[Sac_RegBNoRes2020SinDev],  [Sac_Acum01NoRestConDev] ,[Sac_RegBNoRes2020ConDev],  [Sac_Acum01RestSinDev], [Sac_Acum01RestConDev], [Sac_Credito01Ipe], [Sac_Acum31SinDerechoDev], [Sac_Acum31ConDerechoDev], [Sac_CredTotDisponible]  from[ShrT_LibroSAC]  where [Sec_Orden] in ('B_1.1.6.1', 'B_4.5.1.1', 'B_4.5.1.2', 'B_4.5.1.3', 'B_5.1.1.1', 'B_5.1.1.2', 'B_5.1.1.3', 'B_5.1.1.4', 'B_2.4.1.1', 'B_2.1.1.1','B_2.6.1.1')";
            // Every mapped value in this method comes from this query. Nothing is cached, so each
            // call reads the ledger again.
            filas = SqlZ.ExcQry(sqlStr, true);


            // When no rows come back, the loop is skipped and every ledger-derived code stays 0.
            // The column totals are then built only from the CodEspecialesR21 values.
            if (filas != null)
            {
                // For codes assigned with "=", a Sec_Orden returned more than once keeps its last
                // row. For the "+=" codes, every matching row is added in.
                foreach (SqlRow fila in filas)
                {
                    // Recuadro de ortigen del Libro de SAC
                    switch (fila.GetStr("Sec_Orden"))
                    {
                        // This row gives the first terms of all eight columns. Each signed sum is
                        // split in two. For example, a sum of 500 gives COD1495 = 500 and COD1655
                        // = 0, while a sum of -300 gives COD1495 = 0 and COD1655 = 300. The column
                        // formulas then subtract the second code from the first, which restores
                        // the original sign.
                        case ("B_1.1.6.1"):
                            recTraspaso.COD1495 = Math.Max(0, fila.GetLngN("Sac_Acum01NoRestSinDev").Value + fila.GetLngN("Sac_RegBNoRes2020SinDev").Value);
                            recTraspaso.COD1655 = Math.Abs(Math.Min(0, fila.GetLngN("Sac_Acum01NoRestSinDev").Value + fila.GetLngN("Sac_RegBNoRes2020SinDev").Value));
                            recTraspaso.COD1496 = Math.Max(0, fila.GetLngN("Sac_Acum01NoRestConDev").Value + fila.GetLngN("Sac_RegBNoRes2020ConDev").Value);
                            recTraspaso.COD1656 = Math.Abs(Math.Min(0, fila.GetLngN("Sac_Acum01NoRestConDev").Value + fila.GetLngN("Sac_RegBNoRes2020ConDev").Value));
                            // The restricted columns (Rest) are split the same way but without the
                            // 2020 column. Here the pairs are COD1497/COD1504 and COD1498/COD1505.
                            recTraspaso.COD1497 = Math.Max(0, fila.GetLngN("Sac_Acum01RestSinDev").Value);
                            recTraspaso.COD1504 = Math.Abs(Math.Min(0, fila.GetLngN("Sac_Acum01RestSinDev").Value));
                            recTraspaso.COD1498 = Math.Max(0, fila.GetLngN("Sac_Acum01RestConDev").Value);
                            recTraspaso.COD1505 = Math.Abs(Math.Min(0, fila.GetLngN("Sac_Acum01RestConDev").Value));
                            // These four codes have no negative partner, so a negative ledger
                            // value becomes 0 and is dropped.
                            recTraspaso.COD1499 = Math.Max(0, fila.GetLngN("Sac_Credito01Ipe").Value);
                            recTraspaso.COD1501 = Math.Max(0, fila.GetLngN("Sac_Acum31SinDerechoDev").Value);
                            recTraspaso.COD1502 = Math.Max(0, fila.GetLngN("Sac_Acum31ConDerechoDev").Value);
                            recTraspaso.COD1503 = Math.Max(0, fila.GetLngN("Sac_CredTotDisponible").Value);
                            break;
                        // Only the 2020 columns and the IPE credit are read for this row. Each is
                        // clamped at 0 and later added into columns A, B and E.
                        case ("B_4.5.1.1"):
                            recTraspaso.COD1512 = Math.Max(0, fila.GetLngN("Sac_RegBNoRes2020SinDev").Value);
                            recTraspaso.COD1513 = Math.Max(0, fila.GetLngN("Sac_RegBNoRes2020ConDev").Value);
                            recTraspaso.COD1514 = Math.Max(0, fila.GetLngN("Sac_Credito01Ipe").Value);
                            break;
                        // These values are clamped at 0 and enter columns A to D, F and G as
                        // positive additions.
                        case ("B_4.5.1.2"):
                            recTraspaso.COD1515 = Math.Max(0, fila.GetLngN("Sac_Acum01NoRestSinDev").Value + fila.GetLngN("Sac_RegBNoRes2020SinDev").Value);
                            recTraspaso.COD1516 = Math.Max(0, fila.GetLngN("Sac_Acum01NoRestConDev").Value + fila.GetLngN("Sac_RegBNoRes2020ConDev").Value);
                            recTraspaso.COD1517 = Math.Max(0, fila.GetLngN("Sac_Acum01RestSinDev").Value);
                            recTraspaso.COD1518 = Math.Max(0, fila.GetLngN("Sac_Acum01RestConDev").Value);
                            recTraspaso.COD1520 = Math.Max(0, fila.GetLngN("Sac_Acum31SinDerechoDev").Value);
                            recTraspaso.COD1521 = Math.Max(0, fila.GetLngN("Sac_Acum31ConDerechoDev").Value);
                            break;
                        case ("B_4.5.1.3"):
                            recTraspaso.COD1519 = Math.Max(0, fila.GetLngN("Sac_Credito01Ipe").Value);
                            recTraspaso.COD1522 = Math.Max(0, fila.GetLngN("Sac_CredTotDisponible").Value);
                            break;
                        // This row is the only one copied with its sign kept. A negative value
                        // here, for example -250 in COD1523, lowers column A by 250 rather than
                        // being clamped or made positive.
                        case ("B_2.6.1.1"):
                            recTraspaso.COD1523 = fila.GetLngN("Sac_Acum01NoRestSinDev").Value + fila.GetLngN("Sac_RegBNoRes2020SinDev").Value;
                            recTraspaso.COD1524 = fila.GetLngN("Sac_Acum01NoRestConDev").Value + fila.GetLngN("Sac_RegBNoRes2020ConDev").Value;
                            recTraspaso.COD1525 = fila.GetLngN("Sac_Acum01RestSinDev").Value;
                            recTraspaso.COD1526 = fila.GetLngN("Sac_Acum01RestConDev").Value;
                            recTraspaso.COD1527 = fila.GetLngN("Sac_Credito01Ipe").Value;
                            recTraspaso.COD1528 = fila.GetLngN("Sac_Acum31SinDerechoDev").Value;
                            recTraspaso.COD1529 = fila.GetLngN("Sac_Acum31ConDerechoDev").Value;
                            recTraspaso.COD1530 = fila.GetLngN("Sac_CredTotDisponible").Value;
                            break;
                        case ("B_5.1.1.1"):
                            recTraspaso.COD1539 += fila.GetLngN("Sac_Acum01NoRestSinDev").Value + fila.GetLngN("Sac_RegBNoRes2020SinDev").Value;
                            recTraspaso.COD1540 += fila.GetLngN("Sac_Acum01NoRestConDev").Value + fila.GetLngN("Sac_RegBNoRes2020ConDev").Value;
                            recTraspaso.COD1541 += fila.GetLngN("Sac_Acum01RestSinDev").Value;
                            recTraspaso.COD1542 += fila.GetLngN("Sac_Acum01RestConDev").Value;
                            recTraspaso.COD1543 += fila.GetLngN("Sac_Credito01Ipe").Value;
                            recTraspaso.COD1544 += fila.GetLngN("Sac_Acum31SinDerechoDev").Value;
                            recTraspaso.COD1547 += fila.GetLngN("Sac_Acum31ConDerechoDev").Value;
                            recTraspaso.COD1548 += fila.GetLngN("Sac_CredTotDisponible").Value;
                            break;
                        case ("B_5.1.1.2"):
                            recTraspaso.COD1539 += fila.GetLngN("Sac_Acum01NoRestSinDev").Value + fila.GetLngN("Sac_RegBNoRes2020SinDev").Value;
                            recTraspaso.COD1540 += fila.GetLngN("Sac_Acum01NoRestConDev").Value + fila.GetLngN("Sac_RegBNoRes2020ConDev").Value;
                            recTraspaso.COD1541 += fila.GetLngN("Sac_Acum01RestSinDev").Value;
                            recTraspaso.COD1542 += fila.GetLngN("Sac_Acum01RestConDev").Value;
                            recTraspaso.COD1543 += fila.GetLngN("Sac_Credito01Ipe").Value;
                            recTraspaso.COD1544 += fila.GetLngN("Sac_Acum31SinDerechoDev").Value;
                            recTraspaso.COD1547 += fila.GetLngN("Sac_Acum31ConDerechoDev").Value;
                            recTraspaso.COD1548 += fila.GetLngN("Sac_CredTotDisponible").Value;
                            break;
                        // Math.Abs makes the stored value positive whatever its sign in the
                        // ledger. Since these codes are subtracted in the column totals, a ledger
                        // value of -400 and one of 400 both reduce their column by 400.
                        case ("B_5.1.1.3"):
                            recTraspaso.COD1549 = Math.Abs(fila.GetLngN("Sac_Acum01NoRestSinDev").Value + fila.GetLngN("Sac_RegBNoRes2020SinDev").Value);
                            recTraspaso.COD1550 = Math.Abs(fila.GetLngN("Sac_Acum01NoRestConDev").Value + fila.GetLngN("Sac_RegBNoRes2020ConDev").Value);
                            recTraspaso.COD1551 = Math.Abs(fila.GetLngN("Sac_Acum01RestSinDev").Value);
                            recTraspaso.COD1552 = Math.Abs(fila.GetLngN("Sac_Acum01RestConDev").Value);
                            recTraspaso.COD1553 = Math.Abs(fila.GetLngN("Sac_Credito01Ipe").Value);
                            recTraspaso.COD1554 = Math.Abs(fila.GetLngN("Sac_Acum31SinDerechoDev").Value);
                            recTraspaso.COD1555 = Math.Abs(fila.GetLngN("Sac_Acum31ConDerechoDev").Value);
                            recTraspaso.COD1556 = Math.Abs(fila.GetLngN("Sac_CredTotDisponible").Value);
                            break;
                        // Only the 2020 columns and the IPE credit are read. The results are
                        // subtracted in columns A, B and E.
                        case ("B_5.1.1.4"):
                            recTraspaso.COD1557 = Math.Abs(fila.GetLngN("Sac_RegBNoRes2020SinDev").Value);
                            recTraspaso.COD1558 = Math.Abs(fila.GetLngN("Sac_RegBNoRes2020ConDev").Value);
                            recTraspaso.COD1559 = Math.Abs(fila.GetLngN("Sac_Credito01Ipe").Value);
                            break;
                        // These codes are subtracted in columns F, G and H as positive magnitudes.
                        case ("B_2.4.1.1"):
                            recTraspaso.COD1560 = Math.Abs(fila.GetLngN("Sac_Acum31SinDerechoDev").Value);
                            recTraspaso.COD1561 = Math.Abs(fila.GetLngN("Sac_Acum31ConDerechoDev").Value);
                            recTraspaso.COD1562 = Math.Abs(fila.GetLngN("Sac_CredTotDisponible").Value);
                            break;
                        // COD1506 and COD1507 are subtracted from the first terms of columns F and
                        // G.
                        case ("B_2.1.1.1"):
                            recTraspaso.COD1506 = Math.Abs(fila.GetLngN("Sac_Acum31SinDerechoDev").Value);
                            recTraspaso.COD1507 = Math.Abs(fila.GetLngN("Sac_Acum31ConDerechoDev").Value);

                            break;
                    }
                }
            }
            //Se hace este ajuste porque se el Excel se queda con los valores de la linea "108" ya que se aplico separadamente
            recTraspaso.COD1539 = Math.Abs(recTraspaso.COD1539);
            // As with COD1539, the sign is removed only after both B_5.1.1.x rows have been
            // summed. Moving this into the loop would make each row positive before adding, so
            // opposite signs would no longer cancel.
            recTraspaso.COD1540 = Math.Abs(recTraspaso.COD1540);
            recTraspaso.COD1541 = Math.Abs(recTraspaso.COD1541);
            recTraspaso.COD1542 = Math.Abs(recTraspaso.COD1542);
            recTraspaso.COD1543 = Math.Abs(recTraspaso.COD1543);
            recTraspaso.COD1544 = Math.Abs(recTraspaso.COD1544);
            recTraspaso.COD1547 = Math.Abs(recTraspaso.COD1547);
            recTraspaso.COD1548 = Math.Abs(recTraspaso.COD1548);


            //Columna A
            var columnaA = default(long);
            // These must be set before columnaA is computed, because the formula reads them back
            // from recTraspaso.
            recTraspaso.COD1590 = codEspeciales.COD1590;
            recTraspaso.COD1444 = codEspeciales.COD1444;
            // Worked example: COD1495 1000, COD1590 200, COD1444 50, COD1539 1500, and every other
            // term 0. That gives 1000 + 200 - 50 - 1500 = -350, so COD1563 = 0 and COD1368 = 350.
            columnaA = recTraspaso.COD1495 - recTraspaso.COD1655 + recTraspaso.COD1590 - recTraspaso.COD1444 + recTraspaso.COD1512 + recTraspaso.COD1515 + recTraspaso.COD1523 - recTraspaso.COD1531 - recTraspaso.COD1539 - recTraspaso.COD1549 - recTraspaso.COD1557;
            // A positive total goes to COD1563 and the magnitude of a negative total goes to
            // COD1368. At most one of the two is non-zero.
            recTraspaso.COD1563 = Math.Max(0, columnaA);
            recTraspaso.COD1368 = Math.Abs(Math.Min(0, columnaA));

            //Columna B
            var columnaB = default(long);
            recTraspaso.COD1436 = codEspeciales.COD1436;
            recTraspaso.COD1447 = codEspeciales.COD1447;
            columnaB = recTraspaso.COD1496 - recTraspaso.COD1656 + recTraspaso.COD1436 - recTraspaso.COD1447 + recTraspaso.COD1513 + recTraspaso.COD1516 + recTraspaso.COD1524 - recTraspaso.COD1532 - recTraspaso.COD1540 - recTraspaso.COD1550 - recTraspaso.COD1558;
            recTraspaso.COD1564 = Math.Max(0, columnaB);
            recTraspaso.COD1371 = Math.Abs(Math.Min(0, columnaB));

            //Columna c
            var columnaC = default(long);
            recTraspaso.COD1437 = codEspeciales.COD1437;
            recTraspaso.COD1448 = codEspeciales.COD1448;
            columnaC = recTraspaso.COD1497 - recTraspaso.COD1504 + recTraspaso.COD1437 - recTraspaso.COD1448 + recTraspaso.COD1517 + recTraspaso.COD1525 - recTraspaso.COD1533 - recTraspaso.COD1541 - recTraspaso.COD1551;
            recTraspaso.COD1565 = Math.Max(0, columnaC);
            recTraspaso.COD1571 = Math.Abs(Math.Min(0, columnaC));

            //Columna D
            var columnaD = default(long);
            recTraspaso.COD1438 = codEspeciales.COD1438;
            recTraspaso.COD1449 = codEspeciales.COD1449;
            // Mirrors column C with the ConDev fields. The split result goes to COD1566 and
            // COD1572.
            columnaD = recTraspaso.COD1498 - recTraspaso.COD1505 + recTraspaso.COD1438 - recTraspaso.COD1449 + recTraspaso.COD1518 + recTraspaso.COD1526 - recTraspaso.COD1534 - recTraspaso.COD1542 - recTraspaso.COD1552;
            recTraspaso.COD1566 = Math.Max(0, columnaD);
            recTraspaso.COD1572 = Math.Abs(Math.Min(0, columnaD));

            //Columna E
            var columnaE = default(long);
            recTraspaso.COD1439 = codEspeciales.COD1439;
            recTraspaso.COD1508 = codEspeciales.COD1508;
            // From here on, the columns keep only a positive total. A negative columnaE, such as
            // -80, leaves COD1567 at 0, and no other code records the shortfall.
            columnaE = recTraspaso.COD1499 + recTraspaso.COD1439 - recTraspaso.COD1508 + recTraspaso.COD1514 + recTraspaso.COD1519 + recTraspaso.COD1527 - recTraspaso.COD1535 - recTraspaso.COD1543 - recTraspaso.COD1553 - recTraspaso.COD1559;
            recTraspaso.COD1567 = Math.Max(0, columnaE);

            //Columna F
            var columnaF = default(long);
            recTraspaso.COD1441 = codEspeciales.COD1441;
            recTraspaso.COD1509 = codEspeciales.COD1509;
            columnaF = recTraspaso.COD1501 - recTraspaso.COD1506 + recTraspaso.COD1441 - recTraspaso.COD1509 + recTraspaso.COD1520 + recTraspaso.COD1528 - recTraspaso.COD1536 - recTraspaso.COD1544 - recTraspaso.COD1554 - recTraspaso.COD1560;
            recTraspaso.COD1568 = Math.Max(0, columnaF);

            //Columna G
            var columnaG = default(long);
            recTraspaso.COD1442 = codEspeciales.COD1442;
            recTraspaso.COD1510 = codEspeciales.COD1510;
            columnaG = recTraspaso.COD1502 - recTraspaso.COD1507 + recTraspaso.COD1442 - recTraspaso.COD1510 + recTraspaso.COD1521 + recTraspaso.COD1529 - recTraspaso.COD1537 - recTraspaso.COD1547 - recTraspaso.COD1555 - recTraspaso.COD1561;
            recTraspaso.COD1569 = Math.Max(0, columnaG);

            //Columna H
            var columnaH = default(long);
            recTraspaso.COD1443 = codEspeciales.COD1443;
            recTraspaso.COD1511 = codEspeciales.COD1511;
            columnaH = recTraspaso.COD1503 + recTraspaso.COD1443 - recTraspaso.COD1511 + recTraspaso.COD1522 + recTraspaso.COD1530 - recTraspaso.COD1538 - recTraspaso.COD1548 - recTraspaso.COD1556 - recTraspaso.COD1562;
            recTraspaso.COD1570 = Math.Max(0, columnaH);

            // The column totals themselves are not returned. They are only visible through the
            // codes they were split into.
            return recTraspaso;
        }

        /// <summary>
        /// Carga recuadro 21.14 del F22 con datos traspasados desde el Microsoft Access.
        /// </summary>
        public static void CargarF22Recuadro21_14D3()
        {

            // Runs the whole ledger query and the column calculation each time this method is
            // called.
            var t_Recuadro2114D3 = Recuadro2114D3();
            // Each entry uses the (parrafoRec, id, monto, idStr) constructor: 21 goes to
            // ParrafoRec, the code number to Id, the amount to Monto and the same code as a string
            // to IdStr. Ano is left null. Passing a long as the third argument is what picks this
            // overload over the (ano, monto, parrafoRecStr, idStr) one.
            var listaF22 = new List<F22Dto>() {
                   new F22Dto(21,1495,t_Recuadro2114D3.COD1495,"1495"),
                   new F22Dto(21,1655,t_Recuadro2114D3.COD1655,"1655"),
                   new F22Dto(21,1590,t_Recuadro2114D3.COD1590,"1590"),
                   new F22Dto(21,1444,t_Recuadro2114D3.COD1444,"1444"),
                   new F22Dto(21,1512,t_Recuadro2114D3.COD1512,"1512"),
                   new F22Dto(21,1515,t_Recuadro2114D3.COD1515,"1515"),
                   new F22Dto(21,1523,t_Recuadro2114D3.COD1523,"1523"),
                   new F22Dto(21,1531,t_Recuadro2114D3.COD1531,"1531"),
                   new F22Dto(21,1539,t_Recuadro2114D3.COD1539,"1539"),
                   new F22Dto(21,1549,t_Recuadro2114D3.COD1549,"1549"),
                   new F22Dto(21,1557,t_Recuadro2114D3.COD1557,"1557"),
                   new F22Dto(21,1563,t_Recuadro2114D3.COD1563,"1563"),
                   new F22Dto(21,1368,t_Recuadro2114D3.COD1368,"1368"),
                   new F22Dto(21,1496,t_Recuadro2114D3.COD1496,"1496"),
                   new F22Dto(21,1656,t_Recuadro2114D3.COD1656,"1656"),
                   new F22Dto(21,1436,t_Recuadro2114D3.COD1436,"1436"),
                   new F22Dto(21,1447,t_Recuadro2114D3.COD1447,"1447"),
                   new F22Dto(21,1513,t_Recuadro2114D3.COD1513,"1513"),
                   new F22Dto(21,1516,t_Recuadro2114D3.COD1516,"1516"),
                   new F22Dto(21,1524,t_Recuadro2114D3.COD1524,"1524"),
                   new F22Dto(21,1532,t_Recuadro2114D3.COD1532,"1532"),
                   new F22Dto(21,1540,t_Recuadro2114D3.COD1540,"1540"),
                   new F22Dto(21,1550,t_Recuadro2114D3.COD1550,"1550"),
                   new F22Dto(21,1558,t_Recuadro2114D3.COD1558,"1558"),
                   new F22Dto(21,1564,t_Recuadro2114D3.COD1564,"1564"),
                   new F22Dto(21,1371,t_Recuadro2114D3.COD1371,"1371"),
                   new F22Dto(21,1497,t_Recuadro2114D3.COD1497,"1497"),
                   new F22Dto(21,1504,t_Recuadro2114D3.COD1504,"1504"),
                   new F22Dto(21,1437,t_Recuadro2114D3.COD1437,"1437"),
                   new F22Dto(21,1448,t_Recuadro2114D3.COD1448,"1448"),
                   new F22Dto(21,1517,t_Recuadro2114D3.COD1517,"1517"),
                   new F22Dto(21,1525,t_Recuadro2114D3.COD1525,"1525"),
                   new F22Dto(21,1533,t_Recuadro2114D3.COD1533,"1533"),
                   new F22Dto(21,1541,t_Recuadro2114D3.COD1541,"1541"),
                   new F22Dto(21,1551,t_Recuadro2114D3.COD1551,"1551"),
                   new F22Dto(21,1565,t_Recuadro2114D3.COD1565,"1565"),
                   new F22Dto(21,1571,t_Recuadro2114D3.COD1571,"1571"),
                   new F22Dto(21,1498,t_Recuadro2114D3.COD1498,"1498"),
                   new F22Dto(21,1505,t_Recuadro2114D3.COD1505,"1505"),
                   new F22Dto(21,1438,t_Recuadro2114D3.COD1438,"1438"),
                   new F22Dto(21,1449,t_Recuadro2114D3.COD1449,"1449"),
                   new F22Dto(21,1518,t_Recuadro2114D3.COD1518,"1518"),
                   new F22Dto(21,1526,t_Recuadro2114D3.COD1526,"1526"),
                   new F22Dto(21,1534,t_Recuadro2114D3.COD1534,"1534"),
                   new F22Dto(21,1542,t_Recuadro2114D3.COD1542,"1542"),
                   new F22Dto(21,1552,t_Recuadro2114D3.COD1552,"1552"),
                   new F22Dto(21,1566,t_Recuadro2114D3.COD1566,"1566"),
                   new F22Dto(21,1572,t_Recuadro2114D3.COD1572,"1572"),
                   new F22Dto(21,1499,t_Recuadro2114D3.COD1499,"1499"),
                   new F22Dto(21,1439,t_Recuadro2114D3.COD1439,"1439"),
                   new F22Dto(21,1508,t_Recuadro2114D3.COD1508,"1508"),
                   new F22Dto(21,1514,t_Recuadro2114D3.COD1514,"1514"),
                   new F22Dto(21,1519,t_Recuadro2114D3.COD1519,"1519"),
                   new F22Dto(21,1527,t_Recuadro2114D3.COD1527,"1527"),
                   new F22Dto(21,1535,t_Recuadro2114D3.COD1535,"1535"),
                   new F22Dto(21,1543,t_Recuadro2114D3.COD1543,"1543"),
                   new F22Dto(21,1553,t_Recuadro2114D3.COD1553,"1553"),
                   new F22Dto(21,1559,t_Recuadro2114D3.COD1559,"1559"),
                   new F22Dto(21,1567,t_Recuadro2114D3.COD1567,"1567"),
                   new F22Dto(21,1501,t_Recuadro2114D3.COD1501,"1501"),
                   new F22Dto(21,1506,t_Recuadro2114D3.COD1506,"1506"),
                   new F22Dto(21,1441,t_Recuadro2114D3.COD1441,"1441"),
                   new F22Dto(21,1509,t_Recuadro2114D3.COD1509,"1509"),
                   new F22Dto(21,1520,t_Recuadro2114D3.COD1520,"1520"),
                   new F22Dto(21,1528,t_Recuadro2114D3.COD1528,"1528"),
                   new F22Dto(21,1536,t_Recuadro2114D3.COD1536,"1536"),
                   new F22Dto(21,1544,t_Recuadro2114D3.COD1544,"1544"),
                   new F22Dto(21,1554,t_Recuadro2114D3.COD1554,"1554"),
                   new F22Dto(21,1560,t_Recuadro2114D3.COD1560,"1560"),
                   new F22Dto(21,1568,t_Recuadro2114D3.COD1568,"1568"),
                   new F22Dto(21,1502,t_Recuadro2114D3.COD1502,"1502"),
                   new F22Dto(21,1507,t_Recuadro2114D3.COD1507,"1507"),
                   new F22Dto(21,1442,t_Recuadro2114D3.COD1442,"1442"),
                   new F22Dto(21,1510,t_Recuadro2114D3.COD1510,"1510"),
                   new F22Dto(21,1521,t_Recuadro2114D3.COD1521,"1521"),
                   new F22Dto(21,1529,t_Recuadro2114D3.COD1529,"1529"),
                   new F22Dto(21,1537,t_Recuadro2114D3.COD1537,"1537"),
                   new F22Dto(21,1547,t_Recuadro2114D3.COD1547,"1547"),
                   new F22Dto(21,1555,t_Recuadro2114D3.COD1555,"1555"),
                   new F22Dto(21,1561,t_Recuadro2114D3.COD1561,"1561"),
                   new F22Dto(21,1569,t_Recuadro2114D3.COD1569,"1569"),
                   new F22Dto(21,1503,t_Recuadro2114D3.COD1503,"1503"),
                   new F22Dto(21,1443,t_Recuadro2114D3.COD1443,"1443"),
                   new F22Dto(21,1511,t_Recuadro2114D3.COD1511,"1511"),
                   new F22Dto(21,1522,t_Recuadro2114D3.COD1522,"1522"),
                   new F22Dto(21,1530,t_Recuadro2114D3.COD1530,"1530"),
                   new F22Dto(21,1538,t_Recuadro2114D3.COD1538,"1538"),
                   new F22Dto(21,1548,t_Recuadro2114D3.COD1548,"1548"),
                   new F22Dto(21,1556,t_Recuadro2114D3.COD1556,"1556"),
                   new F22Dto(21,1562,t_Recuadro2114D3.COD1562,"1562"),
                   new F22Dto(21,1570,t_Recuadro2114D3.COD1570,"1570")};
            // The list is passed on exactly as built, in the order above, with zero amounts
            // included.
            MaTraspasoF22Dal.CargaF22(listaF22);
        }
    }
}
