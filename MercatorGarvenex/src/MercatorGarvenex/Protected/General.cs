/*
 * Helpers that check whether required database fields exist and whether a card number is well
 * formed.
 */
using System.Collections.Generic;
using MercatorApi;
using com.garvenex.eu;

namespace MercatorGarvenex.Protected
{
    internal static class General
    {
        /// <summary>
        /// Stops at the first missing field and returns false. An empty list returns true.
        /// </summary>
        internal static bool TestFieldsInTable(List<FieldInTable> lstFieldsInTable)
        {
            foreach (FieldInTable fieldInTable in lstFieldsInTable)
            {
                if (!Api.FieldExists(fieldInTable.Table, fieldInTable.Field))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Rejects an empty string, then rejects any character outside ASCII '0'–'9' before
        /// GarvenexReader.isValid is called. For example, "12a4" or " 1234" returns false at once.
        /// Other Unicode digits are rejected too.
        /// </summary>
        internal static bool CheckCardNo(string cardno)
        {
            if (cardno == "")
            {
                return false;
            }
            foreach (char c in cardno)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return GarvenexReader.isValid(cardno);
        }
    }
}
