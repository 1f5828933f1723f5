/*
 * Reports, as two flags filled from one UnitOfWork, whether any withdrawal distribution rows and
 * any general dividend rows exist. Each check is table-wide, with no taxpayer filter.
 */
using CL.CyvaVio.HyperRenta.CrossCutting;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Linq;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;

namespace CL.CyvaVio.HyperRenta.Data
{
	public static class RreeDal
	{
		/// <summary>
        /// Indica si existen registros en las tablas de retiros y de dividendos
		/// </summary>
		/// <returns></returns>
		public static RreeDependenciasDto CheckDependencias()
		{
			RreeDependenciasDto dto = new RreeDependenciasDto();

			try
			{
				using (UnitOfWork unidadTrabajo = new UnitOfWork())
				{
					dto.ChkRetiro = unidadTrabajo.ShrT_DistribucionRetiro.GetAll().Any();
					dto.ChkDividendo = unidadTrabajo.ShrT_DividendoGeneral.GetAll().Any();

					return dto;
				}
			}
			catch (Exception ex)
			{
				ExceptionPolicy.HandleException(ex, "DAL");
				throw new SelnoRixException(ex.Message, ex, "DAL");
			}
		}
	}
}
