/*
 * A four-cornered quad in world space. Each frame the shared camera transforms and projects it
 * into screen corners, and it is drawn as two textured triangles when all corners are in front.
 * CalculateDistance supplies the sort key and a scaled depth. WorldToScreen must run before Draw
 * so that the screen corners and ToDraw are current.
 */
using System.Drawing;

namespace DSMath
{
    /// <summary>
    /// A quad (a two-sided rectangle) that contains 
    /// wall panel specifications (namely texture index).
    /// </summary>
    public class WallPart : Primitive
    {
        private Vector[] wPoints, sPoints;
        public float Distance;
        public int TextureNum;
        public Vector Position;
        public bool ToDraw;
        public bool IsFloorOrCeiling;

        /// <summary>
        /// Leaves every corner entry null and Position unset.
        /// </summary>
        public WallPart()
        {
            // wall points
            this.wPoints = new Vector[4];
            // screen points
            this.sPoints = new Vector[4];
            this.Distance = 0;
            this.TextureNum = 0;
        }

        public WallPart(Vector TL, Vector TR, Vector BR, Vector BL, int texture,
            bool floorOrCeiling)
        {
            this.wPoints = new Vector[4];
            // Corners are copied, so later changes to the cube's vectors do not move this quad.
            this.wPoints[0] = new Vector(TL.X, TL.Y, TL.Z);
            this.wPoints[1] = new Vector(TR.X, TR.Y, TR.Z);
            this.wPoints[2] = new Vector(BR.X, BR.Y, BR.Z);
            this.wPoints[3] = new Vector(BL.X, BL.Y, BL.Z);

            this.sPoints = new Vector[4];
            this.sPoints[0] = new Vector();
            this.sPoints[1] = new Vector();
            this.sPoints[2] = new Vector();
            this.sPoints[3] = new Vector();

            this.Distance = 0;
            this.TextureNum = texture;
            this.IsFloorOrCeiling = floorOrCeiling;

            float centerX = (this.wPoints[0].X + this.wPoints[1].X +
                this.wPoints[2].X + this.wPoints[3].X) / 4;

            float centerZ = (this.wPoints[0].Z + this.wPoints[1].Z +
                this.wPoints[2].Z + this.wPoints[3].Z) / 4;

            // Position is the average of the corners in X and Z at a fixed height of 1.5, and
            // serves only for distance.
            Position = new Vector(centerX, 1.5f, centerZ);
        }

        public Vector WTL
        { get { return wPoints[0]; } }
        public Vector WTR
        { get { return wPoints[1]; } }
        public Vector WBR
        { get { return wPoints[2]; } }
        public Vector WBL
        { get { return wPoints[3]; } }

        public Vector STL
        { get { return sPoints[0]; } }
        public Vector STR
        { get { return sPoints[1]; } }
        public Vector SBR
        { get { return sPoints[2]; } }
        public Vector SBL
        { get { return sPoints[3]; } }

        public Vector[] WPoints
        { get { return wPoints; } }
        public Vector[] SPoints
        { get { return sPoints; } }

        /// <summary>
        /// Take the world coordinates transform current camera view, which
        /// can then be used for rendering on the screen.
        /// </summary>
        public override void WorldToScreen()
        {
            Matrix view = Cam.WorldView;
            Vector[] temp = new Vector[4];

            temp[0] = view * wPoints[0];
            temp[1] = view * wPoints[1];
            temp[2] = view * wPoints[2];
            temp[3] = view * wPoints[3];

            // ToDraw is false when any corner lies on or behind the camera, and sPoints is filled
            // in place only when it is true.
            this.ToDraw = Cam.ViewScreen(temp, ref sPoints);
        }

        /// <summary>
        /// Draws the quad onto the screen as two triangles.
        /// </summary>
        public override void Draw()
        {
            // Corners 1 and 3 form the shared diagonal: the upper triangle is 0-1-3 and the lower
            // one is 2-1-3.
            Point A = sPoints[1].To2DPointFromXY();
            Point C = sPoints[3].To2DPointFromXY();
            if (this.ToDraw)
            {
                new ScreenTriangle(sPoints[0].To2DPointFromXY(), A, C, this.Distance, this.TextureNum, true).Draw();
                new ScreenTriangle(sPoints[2].To2DPointFromXY(), A, C, this.Distance, this.TextureNum, false).Draw();
            }
        }

        public override void CalculateDistance(Vector camCenterPos)
        {
            // SphereDistance, the sort key, is measured from the camera sphere's center; Distance
            // is measured from the eye and divided by far plane plus 2.6, so 10.3 units with far
            // plane 18 gives 0.5.
            this.SphereDistance = (this.Position - camCenterPos).Magnitude();
            this.Distance = (Position - Cam.Position).Magnitude() / (Cam.FarPlane + 2.6f);
        }
    }
}
