using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Business rules shared by the mutual-fund classes.
    /// </summary>
    public class CommonLibBL
    {
        private DataLib dataLib = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataLibrary"> DataLib </param>
        public CommonLibBL(DataLib dataLibrary)
        {
            dataLib = dataLibrary;
        }

        /// <summary>
        /// Steps the date forward one instalment ('M' one month, 'Q' three months), then forward to
        /// the first day whose day of month the fund marks as a SIP day; where the fund marks
        /// none, the stepped date stands.
        /// </summary>
        /// <param name="fundID">The fund of the SIP</param>
        /// <param name="startDate">The date to step from</param>
        /// <param name="frequency">'M' or 'Q'</param>
        /// <returns>DateTime</returns>
        public DateTime GetSIPNextDate(int fundID, DateTime startDate, char frequency)
        {
            DateTime nextDate = startDate;
            List<int> sipDays = null;
            FundBL fundBL = null;

            try
            {
                if (frequency == 'M')
                {
                    nextDate = startDate.AddMonths(1);
                }
                else if (frequency == 'Q')
                {
                    nextDate = startDate.AddMonths(3);
                }
                else
                {
                    throw new ArgumentException("Unknown SIP frequency: " + frequency, "frequency");
                }

                sipDays = new List<int>();
                fundBL = new FundBL(dataLib);
                foreach (DataRow dateRow in fundBL.GetDetailData(fundID).Tables["TransactionDateData"].Rows)
                {
                    // IsSIP is an INTEGER column, so its values are Int64; a DBNull flag marks no day.
                    if (dateRow["IsSIP"].Equals(1L))
                    {
                        sipDays.Add(Convert.ToInt32(dateRow["DateOfMont"]));
                    }
                }

                while (sipDays.Count > 0 && !sipDays.Contains(nextDate.Day))
                {
                    nextDate = nextDate.AddDays(1);
                }
                return nextDate;
            }
            catch
            {
                throw;
            }
            finally
            {
                sipDays = null;
                fundBL = null;
            }
        }
    }
}
