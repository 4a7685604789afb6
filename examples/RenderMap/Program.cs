using System;
using System.Drawing;
using System.Drawing.Imaging;
using DSMath;

namespace RenderMap
{
    /// <summary>
    /// Renders one frame of a map saved by the editor, seen from its start camera, into a PNG file.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// RenderMap map.dsm frame.png [wireframe]
        /// </summary>
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: RenderMap map.dsm frame.png [wireframe]");
                return 1;
            }

            Map map = Map.FromFile(args[0]);
            if (map == null)
            {
                Console.Error.WriteLine("RenderMap: " + args[0] + " holds no map");
                return 1;
            }
            Camera cam = map.StartCam;
            // centres the mouse, so that the frame's update reads no turn of the view from it
            cam.InitCamera();

            Bitmap frame = new Bitmap(Camera.DEFAULT_SCREEN_WIDTH, Camera.DEFAULT_SCREEN_HEIGHT);
            using (Graphics screen = Graphics.FromImage(frame))
            using (TexEng engine = new TexEng(frame.Size, PixelFormat.Format32bppArgb, screen, 10, 0.9f))
            {
                engine.LoadTextures(map.MapTextures);
                engine.RenderMode = args.Length > 2 && args[2] == "wireframe" ?
                    TexEng.SceneRenderingMode.Wireframe : TexEng.SceneRenderingMode.Textured;
                Primitive.Cam = cam;
                Primitive.Renderer = engine;

                int width, depth;
                map.GetMapExtents(out width, out depth);
                // a map with no textured side has no walls, and so an empty frame
                Culling.InitAbstractMap(cam, map.GetWalls() ?? new WallPart[0], width, depth);

                GameTimer timer = new GameTimer();
                engine.Clear(Color.Black);
                Culling.DrawMap(timer.GetElapsedTime());
                engine.Present();
            }
            frame.Save(args[1], ImageFormat.Png);
            return 0;
        }
    }
}
