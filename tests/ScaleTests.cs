/*
 * Checks how a Scale's grid step, end values and end swap react to property changes, with each
 * test building a fresh scale on a throwaway form through NewScale. The grid is found either from
 * a minimum number of lines or from a step that is set directly. With adjustment on, an end value
 * moves outward to the nearest grid line. A swap of the two ends can be blocked by the
 * ImmutableParams flags.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MoveGraphLibrary;
using Xunit;

namespace Tests
{
    public class ScaleTests
    {
        private static Scale NewScale(Form form, double lt, double rb)
        {
            // Both rectangles are the same in every test; only the two end values differ, and they
            // are set after construction.
            Scale scale = new Scale(form, new Rectangle(100, 40, 250, 200), new Rectangle(99, 40, 1, 200));
            scale.ValueLT = lt;
            scale.ValueRB = rb;
            return scale;
        }

        [Fact]
        public void GridByStepOrByTheLeastNumberOfLines()
        {
            using (Form form = new Form())
            {
                Scale scale = NewScale(form, 0, 150);
                Assert.Equal(GridOrigin.ByMinLines, scale.GridOrigin);
                scale.MinGridLines = 5;
                // For ends 0 and 150, the expected step is 20 when at least 5 lines are asked for
                // and 50 when only 3 are, each checked to 9 decimal places.
                Assert.Equal(20, scale.GridStep, 9);
                scale.MinGridLines = 3;
                Assert.Equal(50, scale.GridStep, 9);
                // The step follows the range: with ends 0 and -0.7, a downward range, the expected
                // step becomes 0.2.
                scale.ValueRB = -0.7;
                Assert.Equal(0.2, scale.GridStep, 9);

                // Under ByStep the step is taken as given rather than derived from the range, so
                // 0.3 reads back unchanged.
                scale.GridOrigin = GridOrigin.ByStep;
                scale.GridStep = 0.3;
                Assert.Equal(0.3, scale.GridStep, 9);
            }
        }

        [Fact]
        public void AdjustedEndsGoOutToTheGrid()
        {
            using (Form form = new Form())
            {
                Scale scale = NewScale(form, 13, 87);
                scale.GridOrigin = GridOrigin.ByStep;
                scale.GridStep = 10;
                scale.AdjustLT = true;
                // Only the adjusted end moves: 13 goes outward to 10, while 87 stays until
                // AdjustRB is set and then becomes 90.
                Assert.Equal(10, scale.ValueLT, 9);
                Assert.Equal(87, scale.ValueRB, 9);
                scale.AdjustRB = true;
                Assert.Equal(90, scale.ValueRB, 9);

                // a new step moves them again; from the top down they go the other way
                scale.GridStep = 25;
                Assert.Equal(0, scale.ValueLT, 9);
                Assert.Equal(100, scale.ValueRB, 9);
                scale.ValueRB = -12;
                scale.ValueLT = 61;
                // With LT above RB, outward means LT rounds up and RB rounds down, so 61 becomes
                // 75 and -12 becomes -25 for a step of 25.
                Assert.Equal(75, scale.ValueLT, 9);
                Assert.Equal(-25, scale.ValueRB, 9);

                // a value on the grid stays
                scale.ValueLT = 50;
                Assert.Equal(50, scale.ValueLT, 9);
            }
        }

        [Fact]
        public void SwapUnlessImmutable()
        {
            using (Form form = new Form())
            {
                Scale scale = NewScale(form, 0, 100);
                // The swap reports success and exchanges the two end values.
                Assert.True(scale.SwapEndValues());
                Assert.Equal(100, scale.ValueLT);
                Assert.Equal(0, scale.ValueRB);

                // ImmutableParams is a flag set; once ValuesSwap is included, the swap returns
                // false and leaves the values as they were.
                scale.ImmutableParams = Immutable.ValueLT | Immutable.ValuesSwap;
                Assert.False(scale.SwapEndValues());
                Assert.Equal(100, scale.ValueLT);
            }
        }
    }
}
