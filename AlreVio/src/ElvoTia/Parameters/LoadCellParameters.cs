using System;

namespace Parameters
{
    /// <summary>
    /// A reference load cell as its calibration certificate gives it: the A coefficients give the
    /// response (mV/V) from a load, R = A0 + A1·L + ... + A5·L⁵, and the B coefficients give the
    /// load back from a response, L = B0 + B1·R + ... + B5·R⁵. Saved cells hold loads in lbf;
    /// Units is the unit the operator entered them in.
    /// </summary>
    public class LoadCellParameters
    {
        public string Name { get; set; }
        public string SerialNum { get; set; }
        public string Units { get; set; }
        public double[] ACoefficients { get; set; }
        public double[] BCoefficients { get; set; }
        public double Capacity { get; set; }

        public LoadCellParameters(string name, string serialNum, string units, double[] aCoefficients, double[] bCoefficients, double capacity)
        {
            Name = name;
            SerialNum = serialNum;
            Units = units;
            ACoefficients = aCoefficients;
            BCoefficients = bCoefficients;
            Capacity = capacity;
        }

        /// <summary>
        /// Rewrites the A coefficients for loads in another unit. conversion is how many of the new
        /// unit make one of the old (1 kN is 224.8 lbf, so kN to lbf is 224.8): a load L in the old
        /// unit is L·conversion in the new, so Aᵢ becomes Aᵢ / conversionⁱ.
        /// </summary>
        public static double[] ConvertACoefficientUnits(double conversion, double[] aCoefficients)
        {
            var converted = new double[aCoefficients.Length];
            for (int i = 0; i < aCoefficients.Length; i++) converted[i] = aCoefficients[i] / Math.Pow(conversion, i);
            return converted;
        }

        /// <summary>
        /// Rewrites the B coefficients for loads in another unit: the load they give is scaled,
        /// so every Bᵢ is multiplied by conversion.
        /// </summary>
        public static double[] ConvertBCoefficientUnits(double conversion, double[] bCoefficients)
        {
            var converted = new double[bCoefficients.Length];
            for (int i = 0; i < bCoefficients.Length; i++) converted[i] = bCoefficients[i] * conversion;
            return converted;
        }
    }
}
