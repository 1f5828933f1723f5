/*
 * Serializable distribution row with an id, optional row number and CompSocietDto list.
 */
namespace CL.CyvaVio.HyperRenta.Entity
{
using System;
using System.Collections.Generic;

[Serializable()]
public class ItemListContribDistDto {
    public int IdRow { get; set; }
    public int? NumFila { get; set; }

    public List<CompSocietDto> ListDistCompSociet { get; set; }
}
}
