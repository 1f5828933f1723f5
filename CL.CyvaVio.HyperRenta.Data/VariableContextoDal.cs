/*
 * Stores and reads context variables kept in ShrT_VariableContexto. Each row is identified by
 * Vcx_Id and carries an amount, a decimal, a date, a context number and a flag.
 * CrearVariableContexto inserts only when the id is new, and GuardarVariableContexto inserts or
 * updates. ObtenerVariableContexto reads one row, either through a UnitOfWork or, for the previous
 * year, through a raw query via SqlZ. The UnitOfWork paths each open and dispose their own unit,
 * and all three methods pass failures to the "DAL" exception policy.
 */
using System;
using System.Linq;
using CL.CyvaVio.HyperRenta.CrossCutting;
using CL.CyvaVio.HyperRenta.Data.Modelo;
using CL.CyvaVio.HyperRenta.Entity;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace CL.CyvaVio.HyperRenta.Data
{
    /// <summary>
    /// Variable de contexto como correccion monetaria y A/A
    /// </summary>
    public class VariableContextoDal
    {
        /// <summary>
        /// Crea el registro de variable de contexto
        /// </summary>
        /// <param name="dto">variable de contexto Dto</param>
        public static void CrearVariableContexto(VarContextoDto dto)
        {
            try
            {
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    // SingleOrDefault gives null when the id is absent and throws when more than
                    // one row shares it, so ids are expected to be unique.
                    ShrT_VariableContexto variable =
                        unitOfWork.ShrT_VariableContexto.GetAll().Where(p => p.Vcx_Id == dto.Id).SingleOrDefault();
                    // An existing row with this id is left unchanged and nothing is saved.
                    // GuardarVariableContexto is the method that overwrites values.
                    if (variable == null)
                    {
                        ShrT_VariableContexto nuevaVariable = new ShrT_VariableContexto();
                            nuevaVariable.Vcx_Id = dto.Id;
                            // Only the date part of the current local time is stored, so a call at
                            // 15:40 on a given day records midnight of that day. The value is set
                            // only on insert.
                            nuevaVariable.Vcx_FechaCreacion = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day); 
                            nuevaVariable.Vcx_ValorMonto = dto.ValorMonto;
                            nuevaVariable.Vcx_ValorDecimal = dto.ValorDecimal;
                            nuevaVariable.Vcx_ValorFecha = dto.ValorFecha;
                            nuevaVariable.Vcx_Contexto = dto.Contexto;
                            nuevaVariable.Vcx_Flag = dto.Flag;

                        unitOfWork.ShrT_VariableContexto.Add(nuevaVariable);
                        unitOfWork.Save();
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception policy runs first, then the error is rethrown wrapped, so callers
                // always receive a SelnoRixException.
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Guear el registro de variable
        /// </summary>
        /// <param name="dto">variable de contexto Dto</param>
        public static void GuardarVariableContexto(VarContextoDto dto)
        {
            try
            {
                using (UnitOfWork unitOfWork = new UnitOfWork())
                {
                    ShrT_VariableContexto variable =
                        unitOfWork.ShrT_VariableContexto.GetAll().Where(p => p.Vcx_Id == dto.Id).SingleOrDefault();
                    // An existing row keeps its Vcx_Id and Vcx_FechaCreacion; only the five value
                    // columns are overwritten.
                    if (variable != null)
                    {
                        variable.Vcx_ValorMonto = dto.ValorMonto;
                        variable.Vcx_ValorDecimal = dto.ValorDecimal;
                        variable.Vcx_ValorFecha = dto.ValorFecha;
                        variable.Vcx_Contexto = dto.Contexto;
                        variable.Vcx_Flag = dto.Flag;

                        unitOfWork.Save();
                    }
                    else
                    {
                        // This insert branch repeats the mapping in CrearVariableContexto, so a
                        // new field must be added in both places.
                        ShrT_VariableContexto nuevaVariable = new ShrT_VariableContexto();
                            nuevaVariable.Vcx_Id = dto.Id;
                            nuevaVariable.Vcx_FechaCreacion = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);  
                            nuevaVariable.Vcx_ValorMonto = dto.ValorMonto;
                            nuevaVariable.Vcx_ValorDecimal = dto.ValorDecimal;
                            nuevaVariable.Vcx_ValorFecha = dto.ValorFecha;
                            nuevaVariable.Vcx_Contexto = dto.Contexto;
                            nuevaVariable.Vcx_Flag = dto.Flag;


                        unitOfWork.ShrT_VariableContexto.Add(nuevaVariable);
                        unitOfWork.Save();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }
        }

        /// <summary>
        /// Returns the context variable with the given id, or null when none is found. When
        /// anioAnterior is true, the row is read from the previous-year source instead of the
        /// current UnitOfWork.
        /// </summary>
        public static VarContextoDto ObtenerVariableContexto(int id, bool anioAnterior = false)
        {
            try
            {
                VarContextoDto dto = null;
                if (!anioAnterior)
                {
                    using (UnitOfWork unitOfWork = new UnitOfWork())
                    {
                        ShrT_VariableContexto variable =
                            unitOfWork.ShrT_VariableContexto.GetAll().Where(p => p.Vcx_Id == id).SingleOrDefault();
                        if (variable != null)
                        {
                            dto = new VarContextoDto
                            {
                                Id = variable.Vcx_Id,
                                ValorMonto = variable.Vcx_ValorMonto,
                                ValorDecimal = variable.Vcx_ValorDecimal,
                                ValorFecha = variable.Vcx_ValorFecha,
                                FechaCreacion = variable.Vcx_FechaCreacion,
                                Contexto = variable.Vcx_Contexto,
                                Flag = variable.Vcx_Flag
                            };
                        }
                    }
                }
                else
                {
                    // The id is an int, so the concatenated SQL text holds only its digits, and
                    // the first result row is taken with GetRow(0).
                    SqlRow variable = SqlZ.ExcQryAnioAnt(@"SELECT * FROM ShrT_VariableContexto WHERE Vcx_Id = "+ id.ToString(), true).GetRow(0);
                    // This branch maps through SqlRow accessors using column-name strings, so a
                    // renamed column must change here as well as in the entity mapping above.
                    if (variable != null)
                    {
                        dto = new VarContextoDto
                        {
                            Id = variable.GetInt("Vcx_Id"),
                            ValorMonto = variable.GetLngN("Vcx_ValorMonto"),
                            ValorDecimal = variable.GetDecN("Vcx_ValorDecimal"),
                            ValorFecha = variable.GetDate("Vcx_ValorFecha"),
                            FechaCreacion = variable.GetDate("Vcx_FechaCreacion"),
                            Contexto = variable.GetIntN("Vcx_Contexto"),
                            Flag = variable.GetBln("Vcx_Flag")
                        };
                    }
                }            
                return dto;
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "DAL");
                throw new SelnoRixException(ex.Message, ex, "DAL");
            }        
        }
    }
}
