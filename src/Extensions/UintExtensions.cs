/*
 * Converts terminal cent counts to money amounts and back.
 */
using System;

namespace Resto.Front.Api.ECRCommXPlugin.Extensions
{
    static class UintExtensions
    {
        internal static decimal? ToMoneyDecimal(this uint value)
        {
            return value == 0 ? decimal.Zero : (decimal)value / 100;
        }

        internal static uint ToCentsUint(this decimal sum)
        {
            // Rounds half to even, so 12.345 gives 1234; a negative sum throws OverflowException.
            return (uint)(Math.Round(sum * 100));
        }
    }
}
