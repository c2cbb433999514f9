/*
 * These tests check CollisionHelper.IsHit on circles, rects, segments and shapes chained through
 * next. Each shape takes its place from an owner Object whose position the helpers At and Circle
 * set. Each case checks whether the pair hits.
 */
using System.Windows;
using GameHelper.Collisions;
using Xunit;

namespace LiftSkirts.Tests
{
    // Circle/circle, rect/rect, circle/segment and chained shapes.
    public class CollisionTests
    {
        private static GameHelper.Model.Object At(double x, double y)
        {
            return new GameHelper.Model.Object { position = new Point(x, y) };
        }

        private static CollisionCircle Circle(double x, double y, double radius)
        {
            return new CollisionCircle(At(x, y)) { radius = radius };
        }

        [Theory]
        [InlineData(7, 0, true)]     // radii 3 and 4 touching
        [InlineData(7.1, 0, false)]
        [InlineData(-4, -5, true)]
        [InlineData(-8, 0, false)]
        public void CirclesHitWhenTheirDistanceIsAtMostTheRadii(double x, double y, bool hit)
        {
            // The radii 3 and 4 add up to 7. The point (-4, -5) lies about 6.4 away, so it hits.
            // The point (-8, 0) lies 8 away, so it misses.
            Assert.Equal(hit, CollisionHelper.IsHit(Circle(0, 0, 3), Circle(x, y, 4)));
        }

        [Theory]
        [InlineData(9, 0, true)]
        [InlineData(10, 0, false)]   // a shared edge is no hit
        [InlineData(0, 10, false)]
        public void RectsHitOnlyWhenTheyOverlap(double x, double y, bool hit)
        {
            var a = new CollisionRect(At(0, 0)) { width = 10, height = 10 };
            // A rect at x 9 overlaps the first rect by 1. At 10 they only share an edge.
            var b = new CollisionRect(At(x, y)) { width = 10, height = 10 };
            Assert.Equal(hit, CollisionHelper.IsHit(a, b));
        }

        [Theory]
        [InlineData(0, 4, 6, true)]    // over the middle, touching
        [InlineData(7, 0, 6, true)]    // beyond the end, touching
        [InlineData(7.5, 0, 6, false)]
        [InlineData(0, 4, 0, true)]    // a zero-length segment is a point
        [InlineData(0, 4.5, 0, false)]
        public void CircleAndSegmentHitWithinRadiusPlusWidth(double x, double y, double length, bool hit)
        {
            // The data fit a segment centred on its owner. With a length of 6 the end sits at x 3,
            // so (7, 0) is 4 away, which is exactly radius 2 plus width 2.
            var segment = new CollisionSegment(At(0, 0)) { length = length, width = 2 };
            Assert.Equal(hit, CollisionHelper.IsHit(Circle(x, y, 2), segment));
            // Both argument orders are checked, and each must give the same result.
            Assert.Equal(hit, CollisionHelper.IsHit(segment, Circle(x, y, 2)));
        }

        [Fact]
        public void AHitIsFoundThroughAChainedShapeAndNotWhenOff()
        {
            CollisionCircle far = Circle(100, 100, 1);
            // The chained rect is offset by -100, -100 from the circle's owner at (100, 100). That
            // puts it at (0, 0), on top of near, while the circle itself is far away.
            far.next = new CollisionRect(far.Owner) { indexX = -100, indexY = -100, width = 5, height = 5 };
            var near = new CollisionRect(At(0, 0)) { width = 5, height = 5 };
            Assert.True(CollisionHelper.IsHit(far, near));
            Assert.True(CollisionHelper.IsHit(near, far));

            // With IsToCheck off, the chained rect is skipped. The circle at (100, 100) cannot
            // reach near on its own.
            far.next.IsToCheck = false;
            Assert.False(CollisionHelper.IsHit(far, near));
        }
    }
}
