using System;
using System.Collections.Generic;

namespace Parameters
{
    public static class ParameterCalculations
    {
        /// <summary>Steps of the capacity at which a cell's coefficients are checked and shown.</summary>
        private static readonly double[] CheckFractions = { 0.1, 0.2, 0.3, 0.4, 0.5, 0.6, 0.7, 0.8, 0.9, 1.0 };

        /// <summary>Largest difference, as a fraction of capacity, between a load and the load the B coefficients give back.</summary>
        private const double MatchTolerance = 0.001;

        /// <summary>Response of the cell (mV/V) at a load, from its A coefficients; the load is in the cell's stored unit (lbf).</summary>
        public static double ConvertToMVV(double load, LoadCellParameters cell)
        {
            return Polynomial(cell.ACoefficients, load);
        }

        /// <summary>Load at a response (mV/V), from the cell's B coefficients.</summary>
        public static double ConvertToLoad(double mvv, LoadCellParameters cell)
        {
            return Polynomial(cell.BCoefficients, mvv);
        }

        /// <summary>
        /// Works out the response at each tenth of the capacity and checks that the B coefficients
        /// give each load back; throws ArgumentException where the two sets of coefficients do
        /// not describe the same cell. Returns the (load, response) pairs for the operator to confirm.
        /// </summary>
        public static List<(double load, double resp)> CheckReferenceParas(LoadCellParameters cell)
        {
            var response = new List<(double load, double resp)>();
            foreach (var fraction in CheckFractions)
            {
                double load = cell.Capacity * fraction;
                double resp = ConvertToMVV(load, cell);
                double loadBack = ConvertToLoad(resp, cell);
                if (double.IsNaN(loadBack) || Math.Abs(loadBack - load) > Math.Abs(cell.Capacity) * MatchTolerance)
                    throw new ArgumentException("A and B Coefficients do not match");
                response.Add((load, resp));
            }
            return response;
        }

        private static double Polynomial(double[] coefficients, double x)
        {
            double sum = 0;
            for (int i = coefficients.Length - 1; i >= 0; i--) sum = sum * x + coefficients[i];
            return sum;
        }
    }
}
