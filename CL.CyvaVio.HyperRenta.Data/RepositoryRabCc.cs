/*
 * Generic base repository: the constructor takes the entity set from the given context once, and
 * every method forwards to that set. Writes stay pending until the context's SaveChanges runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;

namespace CL.CyvaVio.HyperRenta.Data
{
	public abstract class RepositoryRabCc<TEntity> : IRepositoryRabCc<TEntity> where TEntity : class
	{
		private readonly DbSet<TEntity> _entities;
        protected RepositoryRabCc(CL.CyvaVio.HyperRenta.Data.ModeloCrossCutting.HrRabCcBdEntities context)
		{
			_entities = context.Set<TEntity>();
		}

        public IEnumerable<TEntity> GetAll()
		{
			// Typed as IEnumerable, so a caller's LINQ runs in memory after the whole set loads.
			return _entities.AsQueryable();
		}

		public TEntity GetById(int id)
		{
			return _entities.Find(id);
		}

        public void Add(TEntity entity)
		{
			_entities.Add(entity);
		}

        public void Delete(TEntity entity)
		{
			_entities.Remove(entity);
		}

        public void DeleteRange(IEnumerable<TEntity> entity)
        {
            _entities.RemoveRange(entity);
        }

	}
}
