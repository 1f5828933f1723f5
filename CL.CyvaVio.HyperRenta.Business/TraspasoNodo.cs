/*
 * Holds a source and destination node pair, given directly or looked up by name.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Util.DrareNor;
namespace CL.CyvaVio.HyperRenta.Business
{
	public class TraspasoNodo
	{
		public TraspasoNodo(int ori,int des)
		{
			NodoOrigen = ori;
			NodoDestino = des;
		}
		public TraspasoNodo(string ori, string des = "")
		{
			if (des == "") des = ori;
			// The source is resolved under the previous year's regime, the destination under the
			// current one.
			NodoOrigen = Constantes.GetNodo(VarGlobal.TipoRegimenContribuyenteAnioAnterior, ori);
			NodoDestino =  Constantes.GetNodo(VarGlobal.TipoRegimenContribuyente, des);			
		}
		public int NodoOrigen { get; set; }
		public int NodoDestino { get; set; }
	}
}
