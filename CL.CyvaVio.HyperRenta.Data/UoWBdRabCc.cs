/*
 * Unit of work for the HrRabCcBdEntities model, built the same way as UnitOfWork: one context, a
 * new repository per property read, one SaveChanges in Save, and a Dispose that releases the
 * context. Its context is separate from UnitOfWork's, so saving one never commits changes queued
 * in the other; each needs its own Save.
 */
using System;
using System.Data.Entity;
using CL.CyvaVio.HyperRenta.Data;
using CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting;

public class UoWBdRabCc : IUoWBdRabCc
{
	private HrRabCcBdEntities _context;
    /// <summary>
    /// Disposes the passed context in Dispose, so the caller gives up using it afterwards.
    /// </summary>
    public UoWBdRabCc(HrRabCcBdEntities context)
    {
    	_context = context;
    }
    
    public UoWBdRabCc()
    {
        _context = new HrRabCcBdEntities();
    }
    
    public System.Data.Entity.Database Database()
    {
    	return _context.Database;
    }
    
    /// <summary>
    /// ShrtPaisRepository, like the other RepositoryRabCc subclasses, takes its entity set from
    /// this context once, when constructed.
    /// </summary>
    public IShrtPaisRepository ShrT_Pais
    {
        get { return new ShrtPaisRepository(_context); }
    }
    
    public IShrtIndicadorRepository ShrT_Indicador
    {
        get { return new ShrtIndicadorRepository(_context); }
    }
    
    public IShrtRelaciondjRepository ShrT_RelacionDj
    {
        get { return new ShrtRelaciondjRepository(_context); }
    }
    
    public IShrtAnexosiiRepository ShrT_AnexoSii
    {
        get { return new ShrtAnexosiiRepository(_context); }
    }
    
    public IShrtEstructuraanexosiiRepository ShrT_EstructuraAnexoSii
    {
        get { return new ShrtEstructuraanexosiiRepository(_context); }
    }
    
    public IShrtMonedaRepository ShrT_Moneda
    {
        get { return new ShrtMonedaRepository(_context); }
    }
    
    public IShrtPersonaRepository ShrT_Persona
    {
        get { return new ShrtPersonaRepository(_context); }
    }
    public IShrtOperacionexteriorRepository ShrT_OperacionExterior
    {
        get { return new ShrtOperacionexteriorRepository(_context); }
    }

    /// <summary>
    /// One SaveChanges on this context; throws NullReferenceException after Dispose.
    /// </summary>
    public void Save()
    {
        _context.SaveChanges();
    }
    public void Dispose()
    {
    	Dispose(true);
        GC.SuppressFinalize(this);
    }
    protected virtual void Dispose(bool disposing)
    {
        if (!disposing) return;
        
        if (_context == null) return;
        
        _context.Dispose();
        _context = null;
    }
    
}
