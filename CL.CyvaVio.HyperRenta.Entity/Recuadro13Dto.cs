/*
 * Carries a small group of numbered 64-bit integer values, each starting at zero; callers set and
 * read the properties directly.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
	public class Recuadro13Dto
		{
			public long Cod1698 {get;set;} = 0;
			public long Cod1717 {get;set;} = 0;
			public long Cod1692 {get;set;} = 0;
			public long Cod1699 {get;set;} = 0;
			public long Cod1718 {get;set;} = 0;
			public long Cod1693 {get;set;} = 0;
			public long Cod844 {get;set;} = 0;
			public long Cod982 {get;set;} = 0;
			public long Cod1198 {get;set;} = 0;
			public long Cod1199 {get;set;} = 0;
		}		
}
