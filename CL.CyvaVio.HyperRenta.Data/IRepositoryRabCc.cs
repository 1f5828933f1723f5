/*
 * Contract for data access per entity type: read all rows or one row by integer id, and queue
 * additions and removals, one at a time or in bulk.
 */
using System.Collections.Generic;
using CL.CyvaVio.HyperRenta.Data.Modelo;

namespace CL.CyvaVio.HyperRenta.Data
{
	public interface IRepositoryRabCc<TEntity> where TEntity : class
	{
        IEnumerable<TEntity> GetAll();
		TEntity GetById(int id);
        void Add(TEntity entity);
		void Delete(TEntity entity);
        void DeleteRange(IEnumerable<TEntity> enitity);
	}
}
