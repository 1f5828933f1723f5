using System;
using CL.CyvaVio.HyperRenta.Data;

/// <summary>
/// Interfaces for all tables, they inherit of IRepositoryRabCc&lt;T&gt; ( all methods are found there )
/// </summary>
public interface IUoWBdRabCc : IDisposable
{
    IShrtPaisRepository ShrT_Pais { get; }
    IShrtIndicadorRepository ShrT_Indicador { get; }
    IShrtRelaciondjRepository ShrT_RelacionDj { get; }
    IShrtAnexosiiRepository ShrT_AnexoSii { get; }
    IShrtEstructuraanexosiiRepository ShrT_EstructuraAnexoSii { get; }
    IShrtMonedaRepository ShrT_Moneda { get; }
    IShrtPersonaRepository ShrT_Persona { get; }
    IShrtOperacionexteriorRepository ShrT_OperacionExterior { get; }

    void Save();
}
