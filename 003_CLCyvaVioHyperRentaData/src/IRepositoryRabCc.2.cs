using System.Collections.Generic;
using System.Data.Entity;

// Aqui se crean los metodos que se usaran sobre la BD, todos son genericos
// " T " se reemplaza por la clase que se diseño en BaseDatosRabCC.cs

public interface IRepositoryRabCc<T> where T : class
{
    IEnumerable<T> GetAll();
    T GetById(int id);
    void Add(T entity);
    void Delete(T entity);
    void DeleteRange(IEnumerable<T> entity);
}
