using System.Data;
using Bralerio.Shared;

namespace Bralerio.AppServices.DataAccess.IDAL.VMGold
{
    /// <summary>
    /// The data-access component of one record type, with its lookup view.
    /// </summary>
    public interface IDEMasterDetailDALExtended : IDEMasterDetailDAL
    {
        /// <summary>
        /// Returns one table, named as the master table, of the stored master rows that match the
        /// parameters; all of them for no parameters.
        /// </summary>
        DataSet GetLookUpViewData(DBParameters parameters);
    }
}
