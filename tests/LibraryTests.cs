/*
 * Tests the engine and map library on their own, without the editor: the game timer, camera
 * movement, mouse pitch and projection, wall building from a map's cubes, map loading, vector
 * operators, and the software renderer drawing whole maps and single triangles. Room builds a
 * walled, floored 5x5 map whose cells span two units each, so it covers 0 to 10 on both x and z.
 * Rendering tests read pixels from frames returned by Helpers.Render, whose screen centre is (400,
 * 300), as the projection test confirms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DSMath;
using Xunit;

public class LibraryTests
{
    /// <summary>
    /// A 5x5 room: red walls (texture 0) round a blue floor (texture 1), its start camera placed.
    /// </summary>
    static Map Room(Vector camera, Vector lookAt)
    {
        Map map = new Map();
        map.MapTextures.Add(Helpers.Texture(Color.Red));
        map.MapTextures.Add(Helpers.Texture(Color.Blue));
        for (int x = 0; x < 5; x++)
        {
            for (int z = 0; z < 5; z++)
            {
                MapCube cube = Helpers.PutCube(map, x, z, 1, MapCube.SIDE_FLOOR);
                // Only edge cells get wall sides: x 0 and x 4 take west and east, and z 0 and z 4
                // take south and north.
                if (x == 0) cube.TexIndex[MapCube.SIDE_WEST] = 0;
                if (x == 4) cube.TexIndex[MapCube.SIDE_EAST] = 0;
                if (z == 0) cube.TexIndex[MapCube.SIDE_SOUTH] = 0;
                if (z == 4) cube.TexIndex[MapCube.SIDE_NORTH] = 0;
            }
        }
        // lookAt is used as a direction here, with y as up. The tests below treat it that way, for
        // example a wall at z 10 being 9 units ahead of z 1.
        map.StartCam.PositionCamera(camera, lookAt, new Vector(0, 1, 0));
        return map;
    }

    [Fact]
    public void GameTimer_CountsTheSecondsSinceItsLastMark()
    {
        GameTimer timer = new GameTimer();
        // Elapsed time is in seconds, so 200 ms of sleep reads about 0.2, with room allowed for a
        // slow scheduler.
        Thread.Sleep(200);
        Assert.InRange(timer.GetElapsedTime(), 0.19f, 0.5f);

        // Mark restarts the count from the current moment.
        timer.Mark();
        Assert.InRange(timer.GetElapsedTime(), 0f, 0.05f);
    }

    [Fact]
    public void Camera_MovesAlongItsLookDirectionOnlyWhileUpIsHeld()
    {
        using (Form window = new Form())
        {
            // A shown, focused window receives the Up key that WhileTyping types.
            window.Show();
            Helpers.Focus(window);
            Camera cam = new Camera();
            cam.PositionCamera(new Vector(5, 1, 5), new Vector(0, 0, 1), new Vector(0, 1, 0));

            // With no key held, Update moves nothing.
            cam.Update(0.5f);
            Assert.Equal(5f, cam.Position.Z, 3);

            // Half a second with Up held moves 2 units along the look direction, +z, which is 4
            // units per second, and nothing sideways.
            Helpers.WhileTyping(window, "{UP}", Keys.Up, () => cam.Update(0.5f));
            // speed 4 for half a second
            Assert.Equal(7f, cam.Position.Z, 3);
            Assert.Equal(5f, cam.Position.X, 3);

            // Once Up is released, the camera stays where it is.
            cam.Update(0.5f);
            Assert.Equal(7f, cam.Position.Z, 3);
        }
    }

    [Fact]
    public void RenderMap_DrawsTheRoomTexturedAndShadedByDistance_OrItsTrianglesInWireframe()
    {
        // The camera stands near the south wall at z 1 and looks north toward the wall at z 10.
        Map map = Room(new Vector(5, 1, 1), new Vector(0, 0, 1));

        Bitmap frame = Helpers.Render(map);
        Color wall = frame.GetPixel(400, 300);       // the north wall, 9 units ahead
        Color farFloor = frame.GetPixel(400, 420);
        Color nearFloor = frame.GetPixel(400, 590);
        Assert.True(wall.R > 60 && wall.G < 30 && wall.B < 30, wall.ToString());
        Assert.True(farFloor.B > 60 && farFloor.R < 30, farFloor.ToString());
        // The floor just below the view must be more than 40 brighter in blue than the floor
        // farther away, which shows shading by distance.
        Assert.True(nearFloor.B > farFloor.B + 40, nearFloor + " " + farFloor);

        // In wireframe mode every pixel is either black background or a DarkGreen edge, and the
        // room's triangles give more than a thousand edge pixels.
        Bitmap wires = Helpers.Render(map, "wireframe");
        int green = 0;
        for (int y = 0; y < wires.Height; y++)
        {
            for (int x = 0; x < wires.Width; x++)
            {
                Color c = wires.GetPixel(x, y);
                if (c.ToArgb() == Color.DarkGreen.ToArgb())
                    green++;
                else
                    Assert.Equal(Color.Black.ToArgb(), c.ToArgb());
            }
        }
        Assert.True(green > 1000, green.ToString());

        // a map with no textured side draws nothing
        Assert.Equal(Color.Black.ToArgb(), Helpers.Render(new Map()).GetPixel(400, 300).ToArgb());
    }

    [Fact]
    public void DrawMap_PaintsANearerWallOverAFartherOne()
    {
        // The room with a solid pillar at cell (2, 3): its four faces are blue walls of the cells round it.
        Map map = Room(new Vector(9, 1, 7), new Vector(-1, 0, 0));
        // Emptying cell (2, 3) leaves a hole spanning x 4 to 6 and z 6 to 8. The four neighbouring
        // cells face it with blue sides, so it appears as a solid blue pillar.
        map.Cubes[2, 3] = null;
        map.Cubes[3, 3].TexIndex[MapCube.SIDE_WEST] = 1;
        map.Cubes[1, 3].TexIndex[MapCube.SIDE_EAST] = 1;
        map.Cubes[2, 2].TexIndex[MapCube.SIDE_NORTH] = 1;
        map.Cubes[2, 4].TexIndex[MapCube.SIDE_SOUTH] = 1;

        // straight ahead, the pillar's east face stands 3 units away, the room's west wall 9
        Color ahead = Helpers.Render(map).GetPixel(400, 310);
        // Looking along -x from (9, 1, 7), the view passes z 7, the pillar's middle, and meets its
        // east face at x 6 before the red west wall at x 0. Blue there shows that the nearer face
        // covers the farther wall.
        Assert.True(ahead.B > 60 && ahead.R < 30, ahead.ToString());
    }

    /// <summary>
    /// A type that no map holds; counts the instances that deserializing makes.
    /// </summary>
    [Serializable]
    public class NotAMapPart
    {
        public static int Made;

        /// <summary>
        /// Runs after an instance is deserialized, so Made counts only the instances fully built
        /// from a stream.
        /// </summary>
        [System.Runtime.Serialization.OnDeserialized]
        void Counted(System.Runtime.Serialization.StreamingContext context)
        {
            Made++;
        }
    }

    [Fact]
    public void MapFromFile_ThrowsForAMissingFile_AndGivesNullForOneThatIsNoMap()
    {
        string path = Helpers.TempFile("nomap.dsm");
        File.WriteAllText(path, "not a map");
        // Text that is not a serialized map gives null, but a missing file throws
        // FileNotFoundException instead of giving null.
        Assert.Null(Map.FromFile(path));
        Assert.Throws<FileNotFoundException>(() => Map.FromFile(Helpers.TempFile("missing.dsm")));

        // a file holding another type: nothing of it is made
        using (FileStream file = File.Create(path))
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(file, new NotAMapPart());
        // A stream holding a valid object of a different type also gives null. Made staying at 0
        // shows that deserialization never completed that object.
        Assert.Null(Map.FromFile(path));
        Assert.Equal(0, NotAMapPart.Made);
    }

    [Fact]
    public void Vector_DividesAFloatByEachComponent_ComparesWithNull_AndNormalisesZeroToZero()
    {
        // Dividing a float by a vector divides it by each component in turn: 1 / 2, 1 / 4 and 1 /
        // 8.
        Assert.True(1 / new Vector(2, 4, 8) == new Vector(0.5f, 0.25f, 0.125f));

        // == and != work with null on either side: a null vector equals null, and a real vector
        // does not.
        Vector none = null;
        Assert.True(none == null);
        Assert.False(new Vector() == null);
        Assert.True(new Vector() != none);

        Vector zero = new Vector();
        // Normalising a zero-length vector leaves all three components at zero.
        zero.NormaliseThis();
        Assert.True(zero == new Vector(0, 0, 0));
    }

    [Fact]
    public void Camera_PitchesWithTheMouseAboutItsSideways_NoFurtherThanOneRadian()
    {
        Camera cam = new Camera();
        cam.PositionCamera(new Vector(5, 1, 5), new Vector(1, 0, 1), new Vector(0, 1, 0));
        cam.Update(0);

        // 30 pixels down from the screen's centre turn the look a tenth of a radian down, still midway between x and z
        Cursor.Position = new Point(400, 330);
        // Update(0) adds no movement, so only the mouse turns the view. 30 pixels at 300 pixels
        // per radian give 0.1 radian downward, and Y becomes -sin(0.1) for a unit look direction.
        // X stays equal to Z because the pitch turns about the sideways axis.
        cam.Update(0);
        Assert.Equal(cam.LookAt.X, cam.LookAt.Z, 4);
        Assert.Equal(-Math.Sin(0.1), cam.LookAt.Y, 4);

        // a third of a radian up each frame stops at one radian
        for (int i = 0; i < 6; i++)
        {
            // Each frame the cursor is placed 100 pixels above the centre, a third of a radian up.
            // Six frames would add up to two radians, but the pitch stops at one, so Y is sin(1)
            // and Z stays positive instead of the view tipping over backward.
            Cursor.Position = new Point(400, 200);
            cam.Update(0);
        }
        Assert.Equal(Math.Sin(1), cam.LookAt.Y, 3);
        Assert.Equal(cam.LookAt.X, cam.LookAt.Z, 4);
        Assert.True(cam.LookAt.Z > 0);
    }

    [Fact]
    public void GetWalls_MakesOneWallForEachTexturedSide_AndNoneForAnEmptyMap()
    {
        Map map = new Map();
        // An empty map gives null, not an empty array.
        Assert.Null(map.GetWalls());

        // The cube at cell (1, 2) gets texture 0 on its floor and texture 3 on its north side, so
        // two walls are made, with the floor first.
        Helpers.PutCube(map, 1, 2, 0, MapCube.SIDE_FLOOR).TexIndex[MapCube.SIDE_NORTH] = 3;
        WallPart[] walls = map.GetWalls();
        Assert.Equal(2, walls.Length);

        Assert.True(walls[0].IsFloorOrCeiling);
        Assert.Equal(0, walls[0].TextureNum);
        Assert.All(walls[0].WPoints, p => Assert.Equal(0f, p.Y));
        // Cell 1 spans x 2 to 4 because each cell is two units wide, and the floor lies at y 0.
        Assert.All(walls[0].WPoints, p => Assert.InRange(p.X, 2f, 4f));

        Assert.False(walls[1].IsFloorOrCeiling);
        Assert.Equal(3, walls[1].TextureNum);
        // Cell 2 spans z 4 to 6, so the north wall stands on the plane z 6.
        Assert.All(walls[1].WPoints, p => Assert.Equal(6f, p.Z));
    }

    [Fact]
    public void Camera_ProjectsAPointStraightAheadOntoTheScreenCentre_AndRefusesACornerBehindIt()
    {
        Camera cam = new Camera();
        cam.PositionCamera(new Vector(2, 1, 3), new Vector(0, 0, 1), new Vector(0, 1, 0));
        cam.Update(0);

        // A world point 5 units straight ahead of the camera at (2, 1, 3) has view depth 5.
        Vector ahead = cam.WorldView * new Vector(2, 1, 8);
        Assert.Equal(5f, ahead.Z, 3);
        Vector[] screen = { new Vector(), new Vector(), new Vector(), new Vector() };
        // ViewScreen takes four view-space points and fills screen, and the point straight ahead
        // lands on the screen centre (400, 300).
        Assert.True(cam.ViewScreen(new[] { ahead, ahead, ahead, ahead }, ref screen));
        Assert.Equal(new Point(400, 300), screen[0].To2DPointFromXY());

        // A point one unit behind the camera makes ViewScreen refuse the whole quad and return
        // false.
        Vector behind = cam.WorldView * new Vector(2, 1, 2);
        Assert.False(cam.ViewScreen(new[] { ahead, ahead, ahead, behind }, ref screen));
    }

    [Fact]
    public void DrawPrimitive_SkipsBackFaces_TexturesNearTriangles_AndFillsFarOnesWithTheDarkestFog()
    {
        Bitmap screen = new Bitmap(100, 100);
        using (Graphics g = Graphics.FromImage(screen))
        using (TexEng engine = new TexEng(screen.Size, PixelFormat.Format32bppArgb, g, 4, 0.5f))
        {
            // The engine's only texture is solid red, at index 0.
            engine.LoadTextures(new List<Image> { Helpers.Texture(Color.Red) });
            engine.RenderMode = TexEng.SceneRenderingMode.Textured;
            // The triangles below are drawn through the renderer set here.
            Primitive.Renderer = engine;
            // The blue clear marks every pixel that no triangle covers.
            engine.Clear(Color.Blue);

            // the upper half of the square wound the other way round is turned away
            new ScreenTriangle(new Point(0, 0), new Point(0, 99), new Point(99, 0), 0.1f, 0, true).Draw();
            engine.Present();
            // After Present, the untouched blue at (10, 10) shows that the reversed triangle was
            // not drawn.
            Assert.Equal(Color.Blue.ToArgb(), screen.GetPixel(10, 10).ToArgb());

            // The same three corners in the other winding cover (10, 10) with the red texture at
            // distance 0.1.
            new ScreenTriangle(new Point(0, 0), new Point(99, 0), new Point(0, 99), 0.1f, 0, true).Draw();
            // beyond the fog's range: held at distance 1, past the substitution distance
            new ScreenTriangle(new Point(99, 99), new Point(99, 0), new Point(0, 99), 3f, 0, false).Draw();
            engine.Present();
            Assert.Equal(Color.Red.ToArgb(), screen.GetPixel(10, 10).ToArgb());
            // The far triangle covers (90, 90) in black, the darkest fog colour.
            Assert.Equal(Color.Black.ToArgb(), screen.GetPixel(90, 90).ToArgb());
        }
    }
}
