using System;
using Helpers;
using Parameters;
using Xunit;

namespace Backend.Tests.ElvoTia
{
    // Loads are kept in lbf and shown in the operator's unit; a reference cell's A coefficients give its
    // response (mV/V) from a load, its B coefficients the load back. The reference editor stores a cell
    // entered in another unit by rescaling both sets to lbf (SaveReference) and shows it again by the reverse.
    public class CalibrationMathTests
    {
        [Fact]
        public void Loads_convert_between_units_and_unknown_units_are_refused()
        {
            Assert.Equal(2248.08943, UnitsHelpers.ConvertUnits(10, "kN", "lbf"), 5);
            Assert.Equal(10, 2248.08943.ConvertUnits("lbf", "kN"), 6);
            Assert.Throws<ArgumentException>(() => UnitsHelpers.ConvertUnits(1, "lbf", "psi"));
        }

        private static LoadCellParameters Cell(double[] b) =>
            new LoadCellParameters("Ref", "S1", "lbf", new[] { 0.0, 2e-4, 0, 0, 0, 0 }, b, 10000);

        [Fact]
        public void A_cell_gives_its_response_at_each_tenth_of_capacity_when_its_coefficients_agree()
        {
            var cell = Cell(new[] { 0.0, 5000, 0, 0, 0, 0 });

            Assert.Equal(1.0, ParameterCalculations.ConvertToMVV(5000, cell), 12);
            var points = ParameterCalculations.CheckReferenceParas(cell);
            Assert.Equal(10, points.Count);
            Assert.Equal((10000.0, 2.0), (points[9].load, Math.Round(points[9].resp, 12)));
        }

        [Fact]
        public void Coefficients_that_describe_different_cells_are_refused()
        {
            var cell = Cell(new[] { 0.0, 5100, 0, 0, 0, 0 });

            Assert.Throws<ArgumentException>(() => ParameterCalculations.CheckReferenceParas(cell));
        }

        [Fact]
        public void A_cell_entered_in_kN_keeps_its_response_when_stored_in_lbf_and_shown_again()
        {
            // 50 kN cell: 2 mV/V at capacity, with a small second-order term, and its inverse.
            double[] a = { 0.001, 0.04, -1e-5, 0, 0, 0 };
            double[] b = { -0.025, 25.0, 0.16, 0, 0, 0 };
            double lbfPerKn = UnitsHelpers.ConvertUnits(1.0, "kN", "lbf");

            var stored = new LoadCellParameters("Ref", "S1", "kN",
                LoadCellParameters.ConvertACoefficientUnits(lbfPerKn, a),
                LoadCellParameters.ConvertBCoefficientUnits(lbfPerKn, b), 50 * lbfPerKn);
            var entered = new LoadCellParameters("Ref", "S1", "kN", a, b, 50);

            Assert.Equal(ParameterCalculations.ConvertToMVV(30, entered), ParameterCalculations.ConvertToMVV(30 * lbfPerKn, stored), 12);
            Assert.Equal(ParameterCalculations.ConvertToLoad(1.2, entered) * lbfPerKn, ParameterCalculations.ConvertToLoad(1.2, stored), 9);

            double knPerLbf = UnitsHelpers.ConvertUnits(1.0, "lbf", "kN");
            var shown = LoadCellParameters.ConvertACoefficientUnits(knPerLbf, stored.ACoefficients);
            for (int i = 0; i < a.Length; i++) Assert.Equal(a[i], shown[i], 12);
        }
    }
}
