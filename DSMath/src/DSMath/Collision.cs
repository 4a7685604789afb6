/*
 * Tests whether a line segment, given as two endpoints, passes through a four-vertex polygon.
 * IntersectedPolygon first asks IntersectedPlane whether the endpoints lie on opposite sides of
 * the polygon's plane, which also hands back the plane's unit normal and offset. IntersectionPoint
 * then uses these to find where the line meets the plane. InsidePolygon decides whether that point
 * falls within the polygon by summing angles. All members are private.
 */
using System;


namespace DSMath
{
    public static class collision
    {
        private static bool InsideFOV(Vector vPoint)
        {
            return true;
        }
        private static bool IntersectedPolygon(Vector[] vPoly, Vector[] vLine)
        {
            Vector normal = new Vector(0.0f, 0.0f, 0.0f);
            float originDistance = 0.0f;

            if (!IntersectedPlane(vPoly, vLine, ref normal, ref originDistance))
            {
                return false;
            }
            Vector intersectionPoint = IntersectionPoint(normal, vLine, originDistance);
            normal.Print();
            vLine[0].Print();
            vLine[1].Print();
            // The vertex count is fixed at 4, so vPoly must hold at least four points.
            if (InsidePolygon(intersectionPoint, vPoly, 4))
            {
                return true;
            }
            return false;

        }
        private static bool IntersectedPlane(Vector[] vPoly, Vector[] vLine, ref Vector vNormal, ref float originDistance)
        {
            float distance1 = 0.0f;
            float distance2 = 0.0f;

            Vector A = vPoly[2] - vPoly[0];
            Vector B = vPoly[1] - vPoly[0];
            // The normal is (p2 - p0) x (p1 - p0), so the vertex order decides which side of the
            // polygon it faces.
            vNormal = A.CrossProd(B);		// calculates the normal
            vNormal.NormaliseThis();

            // With d = -n·p0 the plane is n·x + d = 0, so n·x + d gives any point's signed
            // distance from it.
            originDistance = PlaneDistance(vNormal, vPoly[0]);

            // calculate the distance from the POINTS, not the line
            distance1 = (((vNormal.X * vLine[0].X)  +
                          (vNormal.Y * vLine[0].Y)  +
                          (vNormal.Z * vLine[0].Z)) + originDistance);
            distance2 = (((vNormal.X * vLine[1].X)  +
                          (vNormal.Y * vLine[1].Y)  +
                          (vNormal.Z * vLine[1].Z)) + originDistance);

            // check the line is not intersecting the plane
            if (distance1 * distance2 >= 0)
            {
                // A product of zero or more means both ends are on the same side or one touches
                // the plane; for plane y = 1, ends at y = 0 and y = 2 give -1 and 1, product -1,
                // so the segment crosses.
                return false;
            }
            return true;
        }
        private static float PlaneDistance(Vector Normal, Vector Point)
        {
            return -((Normal.X * Point.X) + (Normal.Y * Point.Y) + (Normal.Z * Point.Z));

        }
        private static Vector IntersectionPoint(Vector vNormal, Vector[] vLine, double distance)
        {
            Vector vPoint = new Vector(0.0f, 0.0f, 0.0f);	// where Plane meets the Line
            Vector vLineDir = new Vector(0.0f, 0.0f, 0.0f);	// direction of the line
            double Numerator = 0.0, Denominator = 0.0, dist = 0.0;

            vLineDir = vLine[1] - vLine[0];		// direction of the line i.e. the 2 points given to us
            vLineDir.NormaliseThis();

            Numerator = -((vNormal.X * vLine[0].X)
                        + (vNormal.Y * vLine[0].Y)
                        + (vNormal.Z * vLine[0].Z) + distance);
            // Numerator is minus the start point's signed distance and Denominator the cosine
            // between normal and unit direction, so their ratio is the travel along the line to
            // the plane; plane y = 1, start y = 0, direction (0,1,0) gives 1 / 1 = 1, point y = 1.
            Denominator = vNormal.DotProd(vLineDir);

            // A line parallel to the plane gives zero, and the start point is returned instead of
            // dividing.
            if (Denominator == 0.0f)
            {
                return vLine[0];
            }
            dist = Numerator / Denominator;

            vPoint.X = (float)(vLine[0].X + (vLineDir.X * dist));
            vPoint.Y = (float)(vLine[0].Y + (vLineDir.Y * dist));
            vPoint.Z = (float)(vLine[0].Z + (vLineDir.Z * dist));

            return vPoint;		// i.e. where the Plane meets the Line
        }
        private static bool InsidePolygon(Vector vIntersection, Vector[] Poly, long verticeCount)
        {
            const double MATCH_FACTOR = 0.9999;  // using 2pi is inaccurate.
            double Angle = 0.0;
            Vector vA, vB;

            for (int i = 0; i < verticeCount; i++)
            {
                vA = Poly[i] - vIntersection;
                // The modulo pairs the last vertex with the first to close the polygon.
                vB = Poly[(i + 1) % verticeCount] - vIntersection;

                Angle += vA.AngleBetween(vB);
            }
            // A point inside a convex polygon sees angles totalling 2π, while outside the total is
            // smaller; the bound sits just under 2π to absorb rounding.
            if (Angle >= (MATCH_FACTOR * (2 * Math.PI)))
                return true;
            return false;

        }
    }
}
