/*
 * Keeps a small set of numbered 64-bit integer values, each initialised to zero, as plain settable
 * properties without validation or logic.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
	public class Recuadro18Dto
		{
			public long Cod1703 {get;set;} = 0;
			public long Cod1719 {get;set;} = 0;
			public long Cod1492 {get;set;} = 0;
			public long Cod1704 {get;set;} = 0;
			public long Cod1720 {get;set;} = 0;
			public long Cod1493 {get;set;} = 0;
			public long Cod1494 {get;set;} = 0;
			public long Cod1725 {get;set;} = 0;
			public long Cod1727 {get;set;} = 0;
			public long Cod1500 {get;set;} = 0;					
		}
}
