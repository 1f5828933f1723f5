/*
 * Saves and loads taxpayer records in ShrT_Contribuyente, mapping them to and from
 * ContribuyenteDto. An insert goes through a UnitOfWork that adds the entity and saves. A read
 * uses the UnitOfWork for the current data or, when anioAnterior is set, a raw SqlZ.ExcQryAnioAnt
 * query. Both methods pass failures to the "DAL" exception policy and rethrow them wrapped in
 * SelnoRixException.
 */
using System.Linq;

namespace CL.CyvaVio.HyperRenta.Data
{
  public class ContribuyenteDal
  {
    public static void InsertarContribuyente(Entity.ContribuyenteDto dto)
    {
      try
      {
        // The using block disposes the unit of work after Save, even when Save throws.
        using (UnitOfWork uow = new UnitOfWork())
        {
          var contribuyente = new Modelo.ShrT_Contribuyente();
          contribuyente.Cnt_Id = dto.Id;
          contribuyente.Cnt_IdUsuario = dto.IdUsuario;
          contribuyente.Cnt_TipoContrib = dto.IdTipoContrib_Aux;
          contribuyente.Cnt_Regimen = dto.TipoRegimen;
          contribuyente.Cnt_FranquiciaRebaja = dto.FranquiciaRebaja;
          // The start month is saved as the DTO holds it; the record has no user id
          // or franchise fields when read back.
          contribuyente.Cnt_MesInicioActividad = dto.MesInicioActividad;
          contribuyente.Cnt_MesTerminoActividad = dto.MesTerminoActividad;

          uow.ShrT_Contribuyente.Add(contribuyente);
          uow.Save();
        }

      }
      catch (System.Exception ex)
      {
        // The policy runs first; then the original message and exception are wrapped, so callers
        // receive SelnoRixException rather than the raw error.
        Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "DAL");
        throw new CrossCutting.SelnoRixException(ex.Message, ex, "DAL");
      }
    }

    public static Entity.ContribuyenteDto ObtenerContribuyente(int idContrib, bool anioAnterior = false)
    {
      try
      {
        // Stays null when no record matches, so a missing taxpayer yields null on either path, not
        // an exception.
        Entity.ContribuyenteDto cnt = null;
        if (!anioAnterior)
        {
          using (UnitOfWork uow = new UnitOfWork())
          {
            var result = uow.ShrT_Contribuyente.GetAll().Where(p => p.Cnt_Id == idContrib);
            // Any() checks for a row before SingleOrDefault reads it. Two rows with the same
            // Cnt_Id would make SingleOrDefault throw, which the catch then wraps.
            if (result.Any())
            {
              var contribuyente = (result).SingleOrDefault();
              cnt = new Entity.ContribuyenteDto()
              {
                Id = contribuyente.Cnt_Id,
                TipoRegimen = contribuyente.Cnt_Regimen,
                IdTipoContrib_Aux = contribuyente.Cnt_TipoContrib,
                MesInicioActividad = contribuyente.Cnt_MesInicioActividad,
                MesTerminoActividad = contribuyente.Cnt_MesTerminoActividad
              };
            }
          }
        }
        else
        {
          // The id is an int concatenated into the SQL text, and only the first row returned is
          // mapped.
          SqlRow row = SqlZ.ExcQryAnioAnt(@"SELECT * FROM ShrT_Contribuyente WHERE Cnt_Id = " + idContrib, true).GetRow(0);
          if (row != null)
          {
            // Maps the same five fields as the current-year path, so both paths return DTOs of the
            // same shape.
            cnt = new Entity.ContribuyenteDto()
            {
              Id = row.GetInt("Cnt_Id"),
              TipoRegimen = row.GetStr("Cnt_Regimen"),
              IdTipoContrib_Aux = row.GetInt("Cnt_TipoContrib"),
              MesInicioActividad = row.GetInt("Cnt_MesInicioActividad"),
              MesTerminoActividad = row.GetInt("Cnt_MesTerminoActividad")
            };
          }
        }

        return cnt;
      }
      catch (System.Exception ex)
      {
        Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "DAL");
        throw new CrossCutting.SelnoRixException(ex.Message, ex, "DAL");
      }
    }
  }
}
