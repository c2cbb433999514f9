/*
 * Decides whether two collision shapes overlap. IsHit picks a pair test from the runtime types of
 * both shapes. When that pair misses, it recurses along each shape's next chain, so every shape
 * chained behind one argument is tried against every shape chained behind the other. Pair tests
 * place a shape by adding its offset to its owner's position; segment ends come from the owner's
 * position alone.
 */
using System;
using System.Windows;

namespace GameHelper.Collisions {
  public class CollisionHelper {
    public static bool IsHit(Collision a, Collision b) {
      bool ishit = false;
      if(a == null || b == null) {
        return false;
      }
      // A shape with IsToCheck false returns here before its next link is followed, so it switches
      // off the whole chain behind it.
      if(!a.IsToCheck || !b.IsToCheck) {
        return false;
      }
      if(a is CollisionCircle && b is CollisionCircle) {
        ishit = IsHitCircles((CollisionCircle)a, (CollisionCircle)b);
      }
      if(a is CollisionRect && b is CollisionRect) {
        ishit = IsHitRect((CollisionRect)a, (CollisionRect)b);
      }

      if(a is CollisionCircle && b is CollisionSegment) {
        ishit = IsHitSegmentCircle((CollisionCircle)a, (CollisionSegment)b);
      }

      if(b is CollisionCircle && a is CollisionSegment) {
        ishit = IsHitSegmentCircle((CollisionCircle)b, (CollisionSegment)a);
      }

      // Pairs with no test here, such as circle with rectangle, leave ishit false and fall through
      // to the chain search.
      if(b.next != null && !ishit) {
        ishit = IsHit(a, b.next);
      }

      if(!ishit && a.next != null) {
        ishit = IsHit(a.next, b);
      }

      return ishit;
    }
    public static bool IsHitCircles(CollisionCircle a, CollisionCircle b) {
      double distanceSum = a.radius + b.radius;
      double xDist = (a.position.X + a.Owner.position.X) - (b.position.X + b.Owner.position.X);
      double yDist = (a.position.Y + a.Owner.position.Y) - (b.position.Y + b.Owner.position.Y);
      // Returns early when either signed difference exceeds the radius sum. Otherwise it compares
      // the squared centre distance with the squared sum, so no square root is needed.
      if((xDist > distanceSum || yDist > distanceSum)) {
        return false;
      }
      if((Math.Pow(xDist, 2) + Math.Pow(yDist, 2)) <= Math.Pow(distanceSum, 2)) {
        return true;
      }
      return false;
    }
    public static bool IsHitRect(CollisionRect a, CollisionRect b) {
      double leftA, leftB;
      double rightA, rightB;
      double topA, topB;
      double bottomA, bottomB;

      leftA = a.Owner.position.X + a.position.X;
      leftB = b.Owner.position.X + b.position.X;
      topA = a.Owner.position.Y + a.position.Y;
      topB = b.Owner.position.Y + b.position.Y;

      rightA = leftA + a.indexX + a.width;
      rightB = leftB + b.indexX + b.width;
      bottomA = topA + a.indexY + a.height;
      bottomB = topB + b.indexY + b.height;

      leftA += a.indexX;
      leftB += b.indexX;
      topA += a.indexY;
      topB += b.indexY;

      // The comparisons are strict, so edges that only touch do not count: with A spanning x 0 to
      // 10 and B spanning 10 to 20, the test rightA > leftB fails.
      if(((leftA < rightB) &&
        (rightA > leftB)) &&
        ((topA < bottomB) &&
        (bottomA > topB))) {
        return true;
      }
      return false;
    }
    public static bool IsHitSegmentCircle(CollisionCircle cir, CollisionSegment seg) {
      double px = (cir.Owner.position.X + cir.position.X);
      double py = (cir.Owner.position.Y + cir.position.Y);
      Point fromPoint, toPoint;
      seg.GetEdgePoints(out fromPoint, out toPoint);
      double x1 = toPoint.X - fromPoint.X;
      double y1 = toPoint.Y - fromPoint.Y;
      double x2 = fromPoint.X - px;
      double y2 = fromPoint.Y - py;
      double lenSquare = Math.Pow(x1, 2) + Math.Pow(y1, 2);
      double distance;
      if(lenSquare == 0) {
        distance = Math.Sqrt(Math.Pow(x2, 2) + Math.Pow(y2, 2));
      } else {
        // t1 is the circle centre's projection onto the segment as a fraction of its length,
        // clamped to 0..1. From (0,0) to (10,0) with centre (5,3), t1 is 0.5, the nearest point is
        // (5,0) and the distance is 3, which is then compared with radius plus width.
        double t = x1 * x2 + y1 * y2;
        double t1 = -(t / lenSquare);
        if(t1 < 0) {
          t1 = 0;
        }
        if(t1 > 1) {
          t1 = 1;
        }
        double xx = t1 * x1 + fromPoint.X;
        double yy = t1 * y1 + fromPoint.Y;
        distance = Math.Sqrt((xx - px) * (xx - px) + (yy - py) * (yy - py));
      }

      if(distance <= cir.radius + seg.width) {
        return true;
      }
      return false;
    }
  }
}
