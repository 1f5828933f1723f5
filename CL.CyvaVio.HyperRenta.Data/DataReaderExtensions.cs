/*
 * Reads a named column from an IDataReader and converts it to T with Convert.ChangeType. The
 * overload with a default returns that default when no column matches the name in a
 * case-insensitive ordinal scan or when the value is database null; a value already of type T is
 * returned without conversion.
 */
using System;
using System.Data;

namespace CL.CyvaVio.HyperRenta.Data
{
	public static class DataReaderExtensions
	{
		private const string PoliticaErrores = "ErrorDatos";
		public static T GetField<T>(this IDataReader reader, string name)
		{
			return (T)Convert.ChangeType(reader.GetValue(reader.GetOrdinal(name)), typeof(T));
		}

		public static T GetField<T>(this IDataReader reader, string name, T defaultValue)
		{
			if (!HasColumn(reader, name))
				return defaultValue;
			int fieldOrdinal = reader.GetOrdinal(name);
			if (reader.IsDBNull(fieldOrdinal))
				return defaultValue;
			object obj = reader.GetValue(fieldOrdinal);
			if (obj is T)
				return (T)obj;
			return (T)Convert.ChangeType(obj, typeof(T));
		}

		private static bool HasColumn(IDataReader reader, string fieldName)
		{
			var columnCount = reader.FieldCount;
			for (int i = 0; i < columnCount; i++)
			{
				if (String.Compare(reader.GetName(i), fieldName, StringComparison.OrdinalIgnoreCase) == 0)
				{
					return true;
				}
			}
			return false;
		}
	}
}
