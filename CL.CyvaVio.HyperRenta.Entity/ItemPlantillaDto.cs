namespace CL.CyvaVio.HyperRenta.Entity
{
    using CL.CyvaVio.HyperRenta.Entity;
    using System.Collections.Generic;



    /// <summary>
    /// A template item row joined with its item definition, so one object feeds both the form and
    /// the grid.
    /// </summary>
    public class ItemPlantillaDto
    {

        public ItemPlantillaDto()
        {

        }

        /// <summary>
        /// With itmPrn omitted, a call with two arguments binds to the exact two-parameter overload
        /// below, not this one, so ItemPrincipalFrm stays false either way.
        /// </summary>
        public ItemPlantillaDto(int id, string valor, bool itmPrn = false)
        {
            this.Id = id;
            this.Valor = valor;
            this.ItemPrincipalFrm = itmPrn;
        }

        /// <summary>
        /// Leaves ItemPrincipalFrm false, the same result as the optional-parameter overload with
        /// its default.
        /// </summary>
        public ItemPlantillaDto(int id, string valor)
        {
            this.Id = id;
            this.Valor = valor;
        }

        ///
        /// COLUMNAS DE ITEM PLANTILLA
        /// <summary>
        /// Id Item
        /// </summary>
        public int Id { get; set; }
        public int IdPlantilla { get; set; }
        public int IdItemValor { get; set; }
        /// <summary>
        /// Null when the item is not tied to a taxpayer structure.
        /// </summary>
        public int? IdEstContrib { get; set; }
        public string Valor { get; set; }
        /// <summary>
        /// Null when the item is not placed on a specific row.
        /// </summary>
        public int? Fila { get; set; }

        ///
        //// COLUMNAS DEL ITEM
        /// Id del Item
        public int IdItem { get; set; }
        /// Id del Tipo de Componente del Item
        public int ItemTipoComp { get; set; }      
        /// Id del Tipo de Dato del item (Numerico, caracter, fecha)
        public int ItemTipoDato { get; set; }
        /// Nombre del ITem
        public string Nombre { get; set; }
        /// Longitud del item
        public int? Lenght { get; set; }
        /// Escala del item
        public int? Scale { get; set; }
        /// Orden del item
        public int Orden { get; set; }
        /// Visibilidad del item
        public bool Visible { get; set; }
        /// Tipo de Edición (Editable, Solo Lectura)
        public int TipoEdicion { get; set; }
        /// Tipo de computo (Computo Libre;Computo Reajustable; Computo Saldo REX-IPE ; SIN COMPUTO)
        public int? TipoComputo { get; set; }

        /// Item Cabecera de la Plantilla (Define Encabezado de Formulario)
        public bool ItemPrincipalFrm { get; set; }

        /// Codigo interno en Formulario
        public string NomObjFrm { get; set; }

        /// codigo interno en la grilla
        public string NomObjGrilla { get; set; }
        
        /// <summary>
        /// Layout position of the control on the generated form; both default to 0 when not set.
        /// </summary>
        public int PosX { get; set; }
        public int PosY { get; set; }

        /// Lista de items que se van a computar para obtener el valor. (Lista Configuración)
        public List<ComputoItemDto> ListaItemComputo { get; set; }

        /// <summary>
        /// Partner allocations for this item; null until loaded, so readers must check before
        /// iterating.
        /// </summary>
        public List<CompSocietDto> ListaImputacionSocios { get; set; }
    }
}
