/*
 * Goes through Convert.ToInt32: null gives 0 and DBNull throws.
 */
using System;

namespace ExamFSFR.My
{
    public static class Extensions
    {
        // значение ячейки как целое
        public static int ToInt(this object value)
        {
            return Convert.ToInt32(value);
        }
    }
}
