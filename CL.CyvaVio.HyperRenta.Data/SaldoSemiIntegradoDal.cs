/*
 * Keeps one saldo row, the one with Sim_IdSemiInte = 1, in Shrt_SaldoSemiIntegrado through the
 * static SqlZ helper. Saving deletes that row and inserts a new one from the DTO, with null
 * amounts stored as 0. Reading loads the table's values back into a new DTO. Parameters are staged
 * in SqlZ's shared dictionary, so the delete has to run before any of them are added.
 */
namespace CL.CyvaVio.HyperRenta.Data
{
    using CL.CyvaVio.HyperRenta.CrossCutting;
    using CL.CyvaVio.HyperRenta.Entity;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

    public class SaldoSemiIntegradoDal
    {
        public static void EliminarSaldoSemiIntegrado()
        {
            // Failures go to the "DAL" policy and are rethrown as SelnoRixException, which keeps
            // the original exception as its cause and reuses its message.
            try
            {
                var sql = ""
                           + " Delete"
                           + " from "
                           + "  [Shrt_SaldoSemiIntegrado]"
                           + " where "
                           + " [Sim_IdSemiInte] = 1";

                SqlZ.ExcQry(sql);

            }
            catch (System.Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
        public static void GuardarSaldoSemiIntegrado(SaldoSemiIntegradoDto ent)
        {
            try
            {
                // This runs before AddPar because the delete's ExcQry clears the shared parameter
                // dictionary; adding parameters first would leave Insert with no columns.
                EliminarSaldoSemiIntegrado();
                if (ent.Sim_RAI == null) ent.Sim_RAI = 0;

                if (ent.Sim_Excesosretiros == null) ent.Sim_Excesosretiros = 0;
                if (ent.Sim_SACIDPCCRes == null) ent.Sim_SACIDPCCRes = 0;
                if (ent.Sim_SACIDPCSRes == null) ent.Sim_SACIDPCSRes = 0;

                // The id is always 1, the row the delete just removed, so repeated saves replace
                // that row instead of adding another.
                SqlZ.AddPar("Sim_IdSemiInte", 1);
                SqlZ.AddPar("Sim_RAI", ent.Sim_RAI);
                SqlZ.AddPar("Sim_Excesosretiros", ent.Sim_Excesosretiros);
                SqlZ.AddPar("Sim_SACIDPCCRes", ent.Sim_SACIDPCCRes);
                SqlZ.AddPar("Sim_SACIDPCSRes", ent.Sim_SACIDPCSRes);

                SqlZ.Insert("Shrt_SaldoSemiIntegrado");
            }
            catch (System.Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }
        
        /// <summary>
        /// This method has no try/catch, so SqlZ errors reach the caller unwrapped. Without a WHERE
        /// clause every row is read and each overwrites the fields, so the last row read wins; an
        /// empty table gives a DTO with default values.
        /// </summary>
        public static SaldoSemiIntegradoDto ObtenerSaldoSemiIntegrado()
        {
            var entFinal = new SaldoSemiIntegradoDto();
            var sql = ""
                       + " Select "
                       + " [Sim_IdSemiInte], "
                       + " [Sim_RAI], "
                       + " [Sim_Excesosretiros], "
                       + " [Sim_SACIDPCCRes], "
                       + " [Sim_SACIDPCSRes] "
                       + " from [Shrt_SaldoSemiIntegrado]";

            var rows = SqlZ.ExcQry(sql);

            if (rows.Count != 0)
            {
                foreach (SqlRow row in rows)
                {
                    // GetLngN returns null for DBNull or a value that can't convert to long, so
                    // such a column keeps the DTO's default.
                    if (row.GetLngN("Sim_IdSemiInte") != null)
                    {
                        entFinal.Sim_IdSemiInte = row.GetLngN("Sim_IdSemiInte").Value;
                    }
                    if (row.GetLngN("Sim_RAI") != null)
                    {
                        entFinal.Sim_RAI = row.GetLngN("Sim_RAI").Value;
                    }
                    if (row.GetLngN("Sim_Excesosretiros") != null)
                    {
                        entFinal.Sim_Excesosretiros = row.GetLngN("Sim_Excesosretiros").Value;
                    }
                    if (row.GetLngN("Sim_SACIDPCCRes") != null)
                    {
                        entFinal.Sim_SACIDPCCRes = row.GetLngN("Sim_SACIDPCCRes").Value;
                    }
                    if (row.GetLngN("Sim_SACIDPCSRes") != null)
                    {
                        entFinal.Sim_SACIDPCSRes = row.GetLngN("Sim_SACIDPCSRes").Value;
                    }
                }
            }

            return entFinal;
        }
    }
}
