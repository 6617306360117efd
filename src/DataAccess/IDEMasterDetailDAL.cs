using System.Data;

namespace Bralerio.AppServices.DataAccess.IDAL.VMGold
{
    /// <summary>
    /// The data-access component of one master/detail record type.
    /// </summary>
    public interface IDEMasterDetailDAL
    {
        /// <summary>
        /// Returns the stored master rows, ordered by the given column.
        /// </summary>
        DataTable GetMasterKeyData(string sortColumn);

        /// <summary>
        /// Returns a new master row for a null key, the stored row for a key, or the first stored
        /// row that matches DBParameters; null where none is stored.
        /// </summary>
        DataRow GetMasterRow(object key);

        /// <summary>
        /// Returns the detail tables, empty for a null key, with the rows linked to a key or the
        /// rows that match DBParameters.
        /// </summary>
        DataSet GetDetailData(object key);

        /// <summary>
        /// Inserts or updates the master row and stores the detail tables' changes in one
        /// transaction.
        /// </summary>
        bool SaveMasterDetail(DataRow masterRow, DataSet detailData);

        /// <summary>
        /// Deletes a key's detail rows and master row, or the detail rows that match
        /// DBParameters; returns whether any row was deleted.
        /// </summary>
        bool DeleteMasterDetail(object key);

        /// <summary>
        /// Returns true when another stored master row holds the same value in the unique column.
        /// </summary>
        bool ValidateMasterDetail(DataRow masterRow);
    }
}
