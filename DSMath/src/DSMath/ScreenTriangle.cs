/*
 * A triangle already in pixel coordinates that carries its depth value, its texture index and
 * which half of a quad it is, and hands itself to the shared renderer when drawn.
 */
using System.Drawing;

namespace DSMath
{
    public class ScreenTriangle : Primitive
    {
        public Point A, B, C;
        public float Distance;
        public int TextureNum;

        public bool IsUpper;
        public bool IsClockwise;

        public ScreenTriangle(Point a, Point b, Point c, float distance, int texIndex, bool isUpper)
        {
            this.A = a;
            this.B = b;
            this.C = c;
            this.Distance = distance;
            this.TextureNum = texIndex;
            this.IsUpper = isUpper;

            int AB_x = B.X - A.X;
            int AC_x = C.X - A.X;
            int AB_y = B.Y - A.Y;
            int AC_y = C.Y - A.Y;
            // The sign of the 2D cross product of AB and AC records winding: A(0,0), B(10,0),
            // C(0,10) gives 100 > 0, so true; a zero-area triangle gives false.
            this.IsClockwise = (AB_x * AC_y) > (AC_x * AB_y);
        }

        public override void Draw()
        {
            Renderer.DrawPrimitive(this);
        }

        public override void WorldToScreen()
        {
            //empty
        }

        public override void CalculateDistance(Vector camCenterPos)
        {
            //empty
        }
    }
}
