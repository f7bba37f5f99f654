using System;
using System.Collections.Generic;
using System.Linq;

namespace Helpers
{
    /// <summary>
    /// Force units the program shows and enters loads in. Loads are kept in lbf everywhere else;
    /// each unit carries how many lbf one of it makes.
    /// </summary>
    public static class UnitsHelpers
    {
        public static readonly List<(string UnitName, double LbfPerUnit)> Units = new List<(string UnitName, double LbfPerUnit)>
        {
            ("lbf", 1.0),
            ("klbf", 1000.0),
            ("N", 0.224808943),
            ("kN", 224.808943),
            ("kgf", 2.20462262),
            ("tf", 2204.62262),
        };

        /// <summary>Converts a load from one unit to another, e.g. 1 kN to 224.81 lbf.</summary>
        public static double ConvertUnits(double value, string fromUnits, string toUnits)
        {
            return value * LbfPerUnit(fromUnits) / LbfPerUnit(toUnits);
        }

        private static double LbfPerUnit(string units)
        {
            foreach (var unit in Units)
            {
                if (unit.UnitName == units) return unit.LbfPerUnit;
            }
            throw new ArgumentException("Unknown unit: " + units);
        }
    }

    /// <summary>ConvertUnits called on the value itself, e.g. capacity.ConvertUnits("lbf", "kN").</summary>
    public static class UnitsExtensions
    {
        public static double ConvertUnits(this double value, string fromUnits, string toUnits) => UnitsHelpers.ConvertUnits(value, fromUnits, toUnits);
    }
}
