/*
 * Given a list of rectangles, it computes the smallest rectangle that contains them all, and
 * CollisionBody reads that rectangle as both its bounding and its slowing rectangle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class CollisionBodyInfo
    {
        private List<Rectangle> rects_;
        private Rectangle boundingRect_;
        private Rectangle slowingRect_;

        public List<Rectangle> Rects { get { return rects_; } }
        public Rectangle BoundingRect { get { return boundingRect_; } }
        public Rectangle SlowingRect { get { return slowingRect_; } }

        public CollisionBodyInfo(List<Rectangle> rects)
        {
            rects_ = rects;

            // Starts from the first rectangle and grows to cover each one, so the list must hold
            // at least one. Example: (0,0,10,10) and (5,5,10,10) give (0,0,15,15).
            boundingRect_ = rects[0];
            for (int i = 0; i < rects.Count; i++)
            {
                int pMinX = Math.Min(boundingRect_.Left, rects[i].Left);
                int pMaxX = Math.Max(boundingRect_.Right, rects[i].Right);
                int pMinY = Math.Min(boundingRect_.Top, rects[i].Top);
                int pMaxY = Math.Max(boundingRect_.Bottom, rects[i].Bottom);

                boundingRect_.X = pMinX;
                boundingRect_.Y = pMinY;
                boundingRect_.Width = pMaxX - pMinX;
                boundingRect_.Height = pMaxY - pMinY;
            }

            slowingRect_ = boundingRect_;
        }
    }
}
