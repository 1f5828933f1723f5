using System.Collections.Generic;
using System.Data.Entity;

// Aqui se crean los metodos que se usaran sobre la BD, todos son genericos
// " T " se reemplaza por la clase que se diseño en BaseDatosRabCC.cs

namespace CL.CyvaVio.HyperRenta.Data
{
    public partial interface IRepositoryRabCc<TEntity> where TEntity : class
    {
    }
}
