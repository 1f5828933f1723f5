using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using CL.CyvaVio.HyperRenta.Data.Modelo;

namespace CL.CyvaVio.HyperRenta.Data.Repository
{
	/// <summary>
	/// Generic operations of IRepository over one set of the Hr14BdEntities context. Like
	/// RepositoryRabCc, the set is taken once in the constructor and nothing here writes to the
	/// database; the owning unit of work's Save does.
	/// </summary>
	public abstract class Repository<TEntity> : IRepository<TEntity> where TEntity : class
	{
		private readonly DbSet<TEntity> _entities;
		protected Repository(Hr14BdEntities context)
		{
			_entities = context.Set<TEntity>();
		}

		public IEnumerable<TEntity> GetAll()
		{
			return _entities.AsQueryable();
		}

		/// <summary>
		/// Loads the navigation property named by name together with each row.
		/// </summary>
		public IEnumerable<TEntity> IncludeGetAll(string name)
		{
			return _entities.Include(name);
		}

		public ParallelQuery<TEntity> GetAllPararel()
		{
			return _entities.AsParallel();
		}

		/// <summary>
		/// Loads the navigation property named by name together with each row, then hands the rows
		/// on as a parallel query.
		/// </summary>
		public ParallelQuery<TEntity> IncludeAsParallel(string name)
		{
			return _entities.Include(name).AsParallel();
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
