/*
 * Stores numbered 64-bit integer values as plain properties with no logic. Each defaults to zero,
 * so unset codes read as zero when the object is consumed.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
	public class Recuadro14Dto
	{
		public long Cod1145 {get;set;} = 0;
		public long Cod1146 {get;set;} = 0;
		public long Cod1177 {get;set;} = 0;
		public long Cod893 {get;set;} = 0;
		public long Cod894 {get;set;} = 0;
		public long Cod1694 {get;set;} = 0;
		public long Cod1695 {get;set;} = 0;
		public long Cod1696 {get;set;} = 0;
		public long Cod1178 {get;set;} = 0;
		public long Cod1179 {get;set;} = 0;
		public long Cod1180 {get;set;} = 0;
		public long Cod1181 {get;set;} = 0;
		public long Cod1182 {get;set;} = 0;
		public long Cod1697 {get;set;} = 0;
		public long Cod1186 {get;set;} = 0;
		public long Cod1187 {get;set;} = 0;
		public long Cod1700 {get;set;} = 0;
		public long Cod1188 {get;set;} = 0;
		public long Cod1701 {get;set;} = 0;
		public long Cod1702 {get;set;} = 0;
		public long Cod1189 {get;set;} = 0;
		public long Cod1190 {get;set;} = 0;
		/// <summary>
		/// Cod645 and Cod646 have three-digit numbers and follow the four-digit ones; each value is
		/// identified by its property name, not by numeric order.
		/// </summary>
		public long Cod645 {get;set;} = 0;
		public long Cod646 {get;set;} = 0;
	}
}
