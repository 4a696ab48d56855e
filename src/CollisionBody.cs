/*
 * Tests a circle against a shape made of axis-aligned rectangles, each stored as an offset from a
 * position that is passed in on every call. CollidesWith first rejects circles whose bounding
 * square misses the overall bounding rectangle, then checks each rectangle in turn.
 * CollidesWithSlow checks only the slowing rectangle. Both report a contact point through the ref
 * argument. Initialize must run with a CollisionBodyInfo before any test, since the rectangles
 * come from it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class CollisionBody
    {
        private List<Rectangle> rects_;
        private Rectangle boundingRect_;
        private Rectangle slowingRect_;

        public CollisionBody()
        {
            
        }

        public void Initialize(CollisionBodyInfo info)
        {
            // Stores the info's list object itself, so both refer to the same list.
            rects_ = info.Rects;
            boundingRect_ = info.BoundingRect;
            slowingRect_ = info.SlowingRect;
        }

        public bool CollidesWithSlow(Vector2 position, Vector2 circlePosition, float circleRadius, ref Vector2 collisionPosition)
        {
            // Square around the circle, truncated to ints, used as a cheap pre-test.
            Rectangle cBoundingRect = new Rectangle(
                (int)(circlePosition.X - circleRadius),
                (int)(circlePosition.Y - circleRadius),
                (int)(2.0f * circleRadius), (int)(2.0f * circleRadius));

            Rectangle pBoundingRect = new Rectangle((int)(position.X + slowingRect_.X), (int)(position.Y + slowingRect_.Y),
                slowingRect_.Width, slowingRect_.Height);

            return RectCollidesWithCircle(pBoundingRect, cBoundingRect, circlePosition, circleRadius, ref collisionPosition);
        }

        public bool CollidesWith(Vector2 position, Vector2 circlePosition, float circleRadius, ref Vector2 collisionPosition)
        {
            Rectangle cBoundingRect = new Rectangle(
                (int)(circlePosition.X - circleRadius),
                (int)(circlePosition.Y - circleRadius),
                (int)(2.0f * circleRadius), (int)(2.0f * circleRadius));

            Rectangle pBoundingRect = new Rectangle((int)(position.X + boundingRect_.X), (int)(position.Y + boundingRect_.Y),
                boundingRect_.Width, boundingRect_.Height);

            // Broad test: if the circle's square misses the union rectangle, none of the parts can
            // collide.
            if (cBoundingRect.Intersects(pBoundingRect))
            {
                foreach (Rectangle rect in rects_)
                {
                    pBoundingRect = new Rectangle((int)(position.X + rect.X), (int)(position.Y + rect.Y),
                        rect.Width, rect.Height);

                    // Stops at the first rectangle that touches, so collisionPosition comes from
                    // that rectangle.
                    if (RectCollidesWithCircle(pBoundingRect, cBoundingRect, circlePosition, circleRadius, ref collisionPosition))
                    {
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Returns true when the circle's centre lies inside the rectangle (contact at the centre)
        /// or the circle reaches any of the four edges (contact at the nearest point on that edge).
        /// The square-against-rectangle test runs first and skips far-away rectangles.
        /// </summary>
        private bool RectCollidesWithCircle(Rectangle rect, Rectangle circleRect, Vector2 circlePosition, float circleRadius, ref Vector2 collisionPosition)
        {
            if (circleRect.Intersects(rect))
            {
                // A 1x1 rectangle at the truncated centre stands for the centre point; this
                // catches circles lying wholly inside the rectangle, which touch no edge.
                if (rect.Intersects(new Rectangle((int)circlePosition.X, (int)circlePosition.Y, 1, 1))) {
                    collisionPosition = circlePosition;
                    return true;
                }
                if (EdgeCollidesWithCircle(new Vector2(rect.Left, rect.Top), new Vector2(rect.Right, rect.Top), circlePosition, circleRadius, ref collisionPosition) || // top
                    EdgeCollidesWithCircle(new Vector2(rect.Right, rect.Top), new Vector2(rect.Right, rect.Bottom), circlePosition, circleRadius, ref collisionPosition) || // right
                    EdgeCollidesWithCircle(new Vector2(rect.Right, rect.Bottom), new Vector2(rect.Left, rect.Bottom), circlePosition, circleRadius, ref collisionPosition) ||// bot
                    EdgeCollidesWithCircle(new Vector2(rect.Left, rect.Bottom), new Vector2(rect.Left, rect.Top), circlePosition, circleRadius, ref collisionPosition ))   // left
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the point on segment a-b nearest to c by projecting c onto the line and clamping
        /// to the segment's length. Example: a (0,0), b (10,0), c (15,3): the projection 15 clamps
        /// to 10, the nearest point is (10,0), the distance is about 5.83, so it is a hit only if r
        /// is at least that.
        /// </summary>
        private bool EdgeCollidesWithCircle(Vector2 a, Vector2 b, Vector2 c, float r, ref Vector2 collisionPosition)
        {
            Vector2 unitVector = Vector2.Normalize(b - a);
            float proj = MathHelper.Clamp(Vector2.Dot(unitVector, c - a), 0.0f, (b - a).Length());
            Vector2 abProj = proj * unitVector + a;
            float dist = (abProj - c).Length();
            if (dist <= r)
            {
                collisionPosition = abProj;
                return true;
            }

            return false;
        }

        public Vector2 GetCenter()
        {
            // Centre of the bounding rectangle in body-local coordinates; add the body's position
            // to get world space.
            return new Vector2(boundingRect_.Center.X, boundingRect_.Center.Y);
        }

        public void DrawDebug(SpriteBatch spriteBatch, Vector2 position)
        {
            foreach (Rectangle rect in rects_)
            {
                DrawHelper.DrawRect(spriteBatch,
                    position.X + rect.X, position.Y + rect.Y,
                    rect.Width, rect.Height);
            }
        }
    }
}
