using System;
using System.IO;
using System.Reflection;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.Tests
{
    /// <summary>
    /// A DataLib over a new in-memory database with schema.sql applied, and calls on a
    /// business-logic class by method name.
    /// </summary>
    internal static class TestDatabase
    {
        /// <summary>
        /// Opens a new in-memory database and applies the schema that ships with the library.
        /// </summary>
        public static DataLib Create()
        {
            DataLib dataLib = new DataLib("Data Source=:memory:");
            dataLib.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")), null);
            return dataLib;
        }

        /// <summary>
        /// The class's public method of that name and argument count, or null where it has none.
        /// </summary>
        public static MethodInfo FindMethod(Type type, string name, int argumentCount)
        {
            foreach (MethodInfo method in type.GetMethods())
            {
                if (method.Name == name && method.GetParameters().Length == argumentCount)
                {
                    return method;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls the method of that name that takes these arguments.
        /// </summary>
        public static object Call(object target, string name, params object[] arguments)
        {
            try
            {
                return FindMethod(target.GetType(), name, arguments.Length).Invoke(target, arguments);
            }
            catch (TargetInvocationException exception)
            {
                throw exception.InnerException;
            }
        }
    }
}
