using System.Collections.Generic;

namespace Bralerio.Shared
{
    /// <summary>
    /// Named values for the data access; each name is a column name and each value is the value
    /// that column must hold.
    /// </summary>
    public class DBParameters : Dictionary<string, object>
    {
    }
}
