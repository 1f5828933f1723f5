/*
 * Holds a flat set of 64-bit integer values, one per numbered code, with no behaviour of its own.
 * Callers fill it by setting properties and read it back by name. Every property starts at zero,
 * so an instance nobody has filled reads as all zeros rather than failing.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
	public class Recuadro12Dto
		{
			public long	Cod1657 {get;set;} = 0;
			public long	Cod1658 {get;set;} = 0;
			public long	Cod1659 {get;set;} = 0;
			public long	Cod1660 {get;set;} = 0;
			public long	Cod1661 {get;set;} = 0;
			public long	Cod1662 {get;set;} = 0;
			/// <summary>
			/// Declaration order does not follow numeric order here: lower numbers such as this one
			/// sit among the 1660s. Find a code by its property name, not by its position in the
			/// list.
			/// </summary>
			public long	Cod1140 {get;set;} = 0;
			public long	Cod1663 {get;set;} = 0;
			public long	Cod1664 {get;set;} = 0;
			public long	Cod1665 {get;set;} = 0;
			public long	Cod1666 {get;set;} = 0;
			public long	Cod1667 {get;set;} = 0;
			public long	Cod1668 {get;set;} = 0;
			public long	Cod1141 {get;set;} = 0;
			public long	Cod1142 {get;set;} = 0;
			public long	Cod1669 {get;set;} = 0;
			public long	Cod1670 {get;set;} = 0;
			public long	Cod1671 {get;set;} = 0;
			public long	Cod1672 {get;set;} = 0;
			public long	Cod1673 {get;set;} = 0;
			public long	Cod1674 {get;set;} = 0;
			public long	Cod1144 {get;set;} = 0;
			public long	Cod1675 {get;set;} = 0;
			public long	Cod1175 {get;set;} = 0;
			public long	Cod1676 {get;set;} = 0;
			public long	Cod1677 {get;set;} = 0;
			public long	Cod1678 {get;set;} = 0;
			public long	Cod1150 {get;set;} = 0;
			public long	Cod1147 {get;set;} = 0;
			public long	Cod1148 {get;set;} = 0;
			public long	Cod1149 {get;set;} = 0;
			public long	Cod1151 {get;set;} = 0;
			public long	Cod1152 {get;set;} = 0;
			public long	Cod1176 {get;set;} = 0;
			public long	Cod1159 {get;set;} = 0;
			public long	Cod1679 {get;set;} = 0;
			public long	Cod1680 {get;set;} = 0;
			public long	Cod1681 {get;set;} = 0;
			public long	Cod1682 {get;set;} = 0;
			public long	Cod1683 {get;set;} = 0;
			public long	Cod1684 {get;set;} = 0;
			public long	Cod1685 {get;set;} = 0;
			public long	Cod1686 {get;set;} = 0;
			public long	Cod1183 {get;set;} = 0;
			public long	Cod1687 {get;set;} = 0;
			public long	Cod1688 {get;set;} = 0;
			public long	Cod1689 {get;set;} = 0;
			/// <summary>
			/// Each property is independent, so adding, removing or reordering one leaves the
			/// others unchanged.
			/// </summary>
			public long	Cod1728 {get;set;} = 0;
			public long	Cod1154 {get;set;} = 0;
			public long	Cod1157 {get;set;} = 0;
			public long	Cod1690 {get;set;} = 0;
			public long	Cod1155 {get;set;} = 0;
			public long	Cod1156 {get;set;} = 0;
			public long	Cod1143 {get;set;} = 0;												
		}
}
