namespace CL.CyvaVio.HyperRenta.Entity
{
	/// <summary>
	/// One node of the account tree; Parent links it to its group and Orden fixes its place among
	/// siblings.
	/// </summary>
	public class EstructuraDto
	{
		///
		/// COLUMNAS DE Estructura
		/// <summary>
		/// Identificador de Estructura (Llave primaria)
		/// </summary>
		public int Id { get; set; }
		/// <summary>
		/// Identificador de la estructura heredada
		/// </summary>
		public int IdEstructuraContrib { get; set; }
		/// <summary>
		/// Tipo de Estructura (1-Linea, 2-Agrupador)
		/// </summary>
		/// 
		public int IdTipoEstructura { get; set; }
		/// <summary> 
		/// Plantilla Asociada a la Linea del Arbol (Solo Tipo Linea)
		/// </summary>
		public int? IdPlantilla { get; set; }
		/// <summary>
		/// Identificador del Parent de la estructura (Jerarquia)
		/// </summary>
		public int? Parent { get; set; }
		/// <summary>
		/// Orden de la estructura (posición)
		/// </summary>
		public int Orden { get; set; }
		/// <summary>
		/// Descripción de la estructura (Ej Capital Propio Tributario)
		/// </summary>
		public string Descripcion { get; set; }
		/// <summary>
		/// Determina si la estructura es imputable o no ()
		/// </summary>
		public bool Imputable { get; set; }

		/// <summary>
		/// Option flags read when the line is computed; both default to false.
		/// </summary>
		public bool OpcIncisoPrimero { get; set; }
		public bool OpcSaldoInicial { get; set; }
		/// <summary>
		/// Nivel de la estructura  (level del arbol)
		/// </summary>
		public int Nivel { get; set; }
		/// <summary>
		/// Nivel de Profundidad de la estructura (nivel del arbol maximo en su rama)
		/// </summary>
		public int  NivelProfundidad { get; set; }
		/// <summary>
		/// Monto Total de la estructura (Valor Agregado)
		/// </summary>
		public long? MontoTotalAcum { get; set; }
		/// <summary>
		/// Signo de la estructura (Para el caso de que esta se compute como suma o descuento dentro de su parent)
		/// </summary>
		public bool SignoPositivo { get; set; }

		/// <summary>
		/// Null when the structure has no mirrored counterpart.
		/// </summary>
		public int? IdEstructuraMirror { get; set; }
		public int? IdEstructuraContribMirror { get; set; }

		/// <summary>
		/// Descripcion del tipo de estructura
		/// </summary>
		public string TipoEstructuraGlosa { get; set; }

		/// <summary>
		/// descripcion de la plantilla de la linea (Solo tipo Linea)
		/// </summary>
		public string PlantillaGlosa { get; set; }
		/// <summary>
		///  Descripcion del signo de la línea (Para agrupar por signo en la grilla)
		/// </summary>
		public string SignoGlosa { get; set; }

		/// <summary>
		/// Descripcion de la estructura padre (Para agrupar por estructura padre en la grilla)
		/// </summary>
		public string ParentGlosa { get; set; }

		/// <summary>
		/// Codes whose meaning is defined outside this class; 0 when not set.
		/// </summary>
		public int Concepto { get; set; }
		public int TipoAjuste { get; set; }

		public string CodigoAnexoSii { get; set; }
		public string CodigoAnexoSiiGlosa { get; set; }

		/// <summary>
		/// A public field, not a property, so data-binding and reflection that read properties do
		/// not see it.
		/// </summary>
		public bool configVisible = false;
	}
}
