using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

// Aqui se crean los metodos que se usaran sobre la BD, todos son genericos
// " T " se reemplaza por la clase que se diseño en BaseDeDatos.cs

public interface IRepository<T> where T : class
{
    IEnumerable<T> GetAll();
    IEnumerable<T> IncludeGetAll(string name);
    /// <summary>
    /// Parallel query results may come back out of order unless AsOrdered is applied.
    /// </summary>
    ParallelQuery<T> GetAllPararel();
    ParallelQuery<T> IncludeAsParallel(string name);
    T GetById(int id);
    void Add(T entity);
    void Delete(T entity);
    void DeleteRange(IEnumerable<T> entity);
}
