/*
 * Holds numbered values as nullable 64-bit integers, so here a code can carry null as well as a
 * number. Every property is initialised to 0, so a fresh instance reads zero everywhere. Null
 * appears only where a caller assigns it.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
	public class Recuadro1714D3Dto
		{
			/// <summary>
			/// Arithmetic on these properties uses lifted operators: with COD1400 = 5 and COD1401 =
			/// null, COD1400 + COD1401 is null, not 5, so totals should apply ?? 0 first. The
			/// upper-case COD prefix matters to case-sensitive name matching.
			/// </summary>
			public long? COD1400 {get;set;} = 0;
			public long? COD1401 {get;set;} = 0;
			public long? COD1402 {get;set;} = 0;
			public long? COD1403 {get;set;} = 0;
			public long? COD1587 {get;set;} = 0;
			public long? COD1588 {get;set;} = 0;
			public long? COD1404 {get;set;} = 0;
			public long? COD1405 {get;set;} = 0;
			public long? COD1410 {get;set;} = 0;
			public long? COD1406 {get;set;} = 0;
			public long? COD1407 {get;set;} = 0;
			public long? COD1408 {get;set;} = 0;
			public long? COD1409 {get;set;} = 0;
			public long? COD1429 {get;set;} = 0;
			public long? COD1411 {get;set;} = 0;
			public long? COD1412 {get;set;} = 0;
			public long? COD1413 {get;set;} = 0;
			public long? COD1414 {get;set;} = 0;
			public long? COD1415 {get;set;} = 0;
			public long? COD1416 {get;set;} = 0;
			public long? COD1417 {get;set;} = 0;
			public long? COD1418 {get;set;} = 0;
			public long? COD1419 {get;set;} = 0;
			public long? COD1420 {get;set;} = 0;
			public long? COD1421 {get;set;} = 0;
			public long? COD1422 {get;set;} = 0;
			public long? COD1423 {get;set;} = 0;
			public long? COD1424 {get;set;} = 0;
			public long? COD1425 {get;set;} = 0;
			public long? COD1426 {get;set;} = 0;
			public long? COD1427 {get;set;} = 0;
			public long? COD1428 {get;set;} = 0;
			public long? COD1430 {get;set;} = 0;
			public long? COD1431 {get;set;} = 0;
			public long? COD1729 {get;set;} = 0;
			public long? COD1432 {get;set;} = 0;
			public long? COD1433 {get;set;} = 0;
			public long? COD1440 {get;set;} = 0;
			public long? COD1434 {get;set;} = 0;
			public long? COD1435 {get;set;} = 0;
			public long? COD1450 {get;set;} = 0;
			public long? COD1817 {get;set;} = 0;
			public long? COD1818 {get;set;} = 0;			
		}
}
