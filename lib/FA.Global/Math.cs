// Rounding half away from zero.
namespace FA.Global
{
    public static class Math
    {
        /// <summary>
        /// Digits are held to 0 through 28, decimal's limit; 2.5 with 0 digits gives 3, and -1.25
        /// with 1 digit gives -1.3.
        /// </summary>
        public static decimal Round(decimal value, int digits)
        {
            int decimals = System.Math.Max(0, System.Math.Min(28, digits));
            return System.Math.Round(value, decimals, System.MidpointRounding.AwayFromZero);
        }
    }
}
