/*
 * Forwards product cash flow master and detail operations to a DAL that MIDEMasterDetailDALFactory
 * returns for MIDEMasterDetail.MIProductCashFlow. The DAL is built once, on first use, and kept in
 * a field for every later call. The class also remembers the last blank master row it returned.
 * After the first blank row comes from the DAL, further blank rows are made locally from that
 * row's table. Saves run the DAL's ValidateMasterDetail first and stop with false when it returns
 * true.
 */
using System.Data;

using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MF;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    public class ProductCashFlowBLMI
    {
        private IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;
        private DataLib dataLibrary = null;
        /// <summary>
        /// The last row handed out by GetMasterRow(); its Table supplies the schema for later blank
        /// rows.
        /// </summary>
        private DataRow productCashFlowRow = null;

        public ProductCashFlowBLMI() { }
        public ProductCashFlowBLMI(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }

        public DataTable GetMasterKeyData(string sortColumn)
        {
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.GetMasterKeyData(sortColumn);
            }
            catch
            {
                throw;
            }
        }

        public DataRow GetMasterRow(object productID)
        {
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.GetMasterRow(productID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// On the first call, the DAL supplies a blank row for a null key. On later calls, NewRow
        /// on that row's table returns a fresh detached row with the same columns and their default
        /// values, replacing the field, with no DAL call. For example, three calls make one DAL
        /// request and two NewRow calls.
        /// </summary>
        public DataRow GetMasterRow()
        {
            DataTable dataTable = null;
            try
            {
                if (productCashFlowRow == null)
                {
                    this.CreateDALInstance();
                    productCashFlowRow = iDEMasterDetailDALExtended.GetMasterRow(null);
                }
                else
                {
                    dataTable = productCashFlowRow.Table;
                    productCashFlowRow = dataTable.NewRow();
                }

                return productCashFlowRow;
            }
            catch
            {
                throw;
            }            
        }

        public DataSet GetDetailData(object productID)
        {
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.GetDetailData(productID);
            }
            catch
            {
                throw;
            }
        }

        public DataSet GetDetailData()
        {
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.GetDetailData(null);
            }
            catch
            {
                throw;
            }
        }

        public bool SaveMasterDetail(DataRow ProductCashFlowRow, DataSet ProductCashFlowData)
        {
            try
            {
                this.CreateDALInstance();

                //Call the Validation
                //If duplicate records found
                if (iDEMasterDetailDALExtended.ValidateMasterDetail(ProductCashFlowRow))
                    return false;
                else
                    return iDEMasterDetailDALExtended.SaveMasterDetail(ProductCashFlowRow, ProductCashFlowData);
            }
            catch
            {
                throw;
            }
        }

        public bool DeleteMasterDetail(object productID)
        {
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.DeleteMasterDetail(productID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the factory and DAL on first use only. If the parameterless constructor was used,
        /// dataLibrary is null at this point.
        /// </summary>
        private void CreateDALInstance()
        {
            try
            {
                if (iDEMasterDetailDALExtended == null)
                {
                    MIDEMasterDetailDALFactory mifactory = new MIDEMasterDetailDALFactory();
                    iDEMasterDetailDALExtended = mifactory.GetDEMasterDetailDALExtended(dataLibrary, MIDEMasterDetail.MIProductCashFlow);
                }
            }
            catch
            {
                throw;
            }
        }

    }

}
