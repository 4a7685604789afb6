using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System;
using System.Collections.Generic;

namespace DSMath
{
    /// <summary>
    /// Texture Engine for Direct Software Renderer (DSmath3D)
    /// </summary>
    public class TexEng : IDisposable
    {
        public enum PlainImageAlignment
        {
            TopLeft, TopCenter, TopRight, MiddleLeft,
            MiddleCenter, MiddleRight, BottomLeft, BottomCentre, BottomRight
        }

        public enum SceneRenderingMode
        {
            Textured, Wireframe
        }

        /// <summary>
        /// Rendering goes into this off-screen bitmap and reaches the screen only when Present
        /// copies it.
        /// </summary>
        private Bitmap buffer = null;                 /// 3D rendering buffer
        private Graphics grBuffer = null;             /// A wrapper for INTERNAL rendering operations
        private Graphics output = null;               /// A wrapper for OUTPUT to Client coords (the Client coords are treated as the Monitor)
        private Bitmap[,] textures = null;            /// Matrix of texture bitmaps along with their shaded copies
        private ImageAttributes[] fog = null;         /// A buffer of ready-made color matrix structures to give us a fading fog effect
        private PixelFormat depth;                    /// The color depth (PixelFormat.* preferably)
        private Rectangle bufferRect;                  /// A rectangle used for several routines
        private Rectangle[] texRects;                 /// Array of Actual (non-rotated) texture dimensions
        private int numTextures = 0;                  /// Cached number of available textures

        private SceneRenderingMode renderMode = SceneRenderingMode.Wireframe;
        /// <summary>
        /// Distances are expected in 0..1; DrawPrimitive clamps anything above 1.
        /// </summary>
        private float polygonSubstitutionDistance;    /// The distance from which a plain fogged polygon is drawn instead of the textured image (closer triangles are drawn textured)

        private const int FOG_LEVELS_MAX = 100;       /// The maximum number of fogging levels 
        private const int FOG_LEVELS_MIN = 1;         /// The minimum number of fogging levels

        public const int IMAGE_COMPATIBLE_DPI = 96;   /// The DPI supposed by Windows image subsystem.

        public TexEng(Size bufSize, PixelFormat pixFormat, Graphics screen, int fogLevels, float polyDistance)
        {
            depth = pixFormat;

            buffer = new Bitmap(bufSize.Width, bufSize.Height, depth);
            grBuffer = Graphics.FromImage(buffer);
            output = screen;

            bufferRect = new Rectangle(new Point(), bufSize);
            grBuffer.SetClip(bufferRect);
            output.SetClip(bufferRect);

            grBuffer.SmoothingMode = output.SmoothingMode = SmoothingMode.None;
            grBuffer.CompositingQuality = output.CompositingQuality = CompositingQuality.AssumeLinear;
            grBuffer.InterpolationMode = output.InterpolationMode = InterpolationMode.NearestNeighbor;
            grBuffer.PixelOffsetMode = PixelOffsetMode.None;

            polygonSubstitutionDistance = polyDistance;

            // Clamps the fog level count to 1..100, so the fog array is never empty.
            if (fogLevels < FOG_LEVELS_MIN)
                fogLevels = FOG_LEVELS_MIN;
            else if (fogLevels > FOG_LEVELS_MAX)
                fogLevels = FOG_LEVELS_MAX;

            fog = CreateFogAttribsBuffer(fogLevels);
        }

        /// <summary>
        /// Returns pre-created ColorMatrix image attributes structure using a specific distance value (selects a nearest ColorMatrix).
        /// </summary>
        private ImageAttributes GetFogAttrib(float distance)
        {
            // Maps a 0..1 distance onto a fog level; e.g. 0.37 with 10 levels gives index 3. A
            // distance of 1 would index past the end and is held to the last level.
            int t = (int)(distance * fog.Length);
            return fog[t < fog.Length ? t : fog.Length - 1];
        }
        /// <summary>
        /// Returns simple gray brush with an intensity value proportional to the specified distance.
        /// </summary>
        private Brush GetFogBrush(float distance)
        {
            // Nearer is brighter: distance 0 gives white (255) and distance 1 gives black (0); a
            // negative distance would give a value above 255, which Color.FromArgb rejects.
            int c = (int)(255 - (distance * 255));
            return new SolidBrush(Color.FromArgb(c, c, c));
        }
        private ImageAttributes[] CreateFogAttribsBuffer(int fogLevels)
        {
            ImageAttributes[] attribs = new ImageAttributes[fogLevels];
            float intensity = 0;
            for (int i = 0; i < fogLevels; i++)
            {
                // Level i scales RGB by 1 - i/levels while alpha stays at 1; e.g. with 4 levels
                // the intensities are 1, 0.75, 0.5, 0.25.
                intensity = 1 - (i * (1.0f / fogLevels));
                attribs[i] = new ImageAttributes();
                attribs[i].SetColorMatrix(new ColorMatrix(new float[5][]{new float[]{intensity,0,0,0,0},
                                                                         new float[]{0,intensity,0,0,0},
                                                                         new float[]{0,0,intensity,0,0},
                                                                         new float[]{0,0,0,1,0},
                                                                         new float[]{0,0,0,0,1}}));
            }
            return attribs;
        }

        /// <summary>
        /// Clears the buffer for the Graphical buffer with the specified color.
        /// </summary>
        public void Clear(Color background)
        {
            using (Brush brush = new SolidBrush(background))
                grBuffer.FillRectangle(brush, 0, 0, buffer.Width, buffer.Height);
        }
        /// <summary>
        /// Displays the rendered scene.
        /// </summary>
        public void Present()
        {
            output.DrawImageUnscaled(buffer, 0, 0);
        }

        public void DrawPrimitive(Primitive thing)
        {
            #region Draw Primitive
            if (!(thing is ScreenTriangle))
            {
                thing.Draw();
                return;
            }


            ScreenTriangle t = (ScreenTriangle)thing;

            // Clamped so GetFogAttrib and GetFogBrush stay within their range.
            if (t.Distance > 1.0f)
                t.Distance = 1.0f;
            switch (renderMode)
            {
                case SceneRenderingMode.Textured:
                    #region Textured
                    // Triangles whose winding disagrees with their half of the square are skipped,
                    // culling the faces turned away.
                    if (t.IsClockwise == t.IsUpper)
                    {
                        // Triangles at or beyond the substitution distance get a flat gray fill
                        // instead of a texture, which is cheaper to draw.
                        if (t.Distance >= polygonSubstitutionDistance)
                            using (Brush fogBrush = GetFogBrush(t.Distance))
                                grBuffer.FillPolygon(fogBrush, new PointF[]{t.A,t.B,t.C});
                        else
                        {
                            Point p;
                            if (t.IsUpper)
                                p = t.A;
                            else
                                p = new Point(t.A.X + (t.B.X - t.A.X) + (t.C.X - t.A.X), t.A.Y + (t.B.Y - t.A.Y) + (t.C.Y - t.A.Y));
                            // DrawImage with three points maps the texture's top-left, top-right
                            // and bottom-left onto p, B and C, so each half shows the matching
                            // part of the texture.
                            grBuffer.DrawImage(textures[t.TextureNum, t.IsUpper ? 0 : 1], new PointF[]{p,t.B,t.C}, texRects[t.TextureNum], GraphicsUnit.Pixel, GetFogAttrib(t.Distance));
                        }
                    }
                    #endregion
                    break;

                case SceneRenderingMode.Wireframe:

                    grBuffer.DrawPolygon(Pens.DarkGreen, new PointF[] { t.A, t.B, t.C });
                    break;
            }
            #endregion
        }

        public void DrawPlainImage(Image img, PlainImageAlignment align)
        {
            int x = 0;
            int y = 0;
            switch (align)
            {
                case PlainImageAlignment.TopCenter:
                    // Integer division; an odd width difference leaves the extra pixel on the
                    // right, and an image bigger than the buffer gives a negative offset.
                    x = (bufferRect.Width - img.Width) / 2;
                    break;
                case PlainImageAlignment.TopRight:
                    x = bufferRect.Width - img.Width;
                    break;
                case PlainImageAlignment.MiddleLeft:
                    y = (bufferRect.Height - img.Height) / 2;
                    break;
                case PlainImageAlignment.MiddleCenter:
                    x = (bufferRect.Width - img.Width) / 2;
                    y = (bufferRect.Height - img.Height) / 2;
                    break;
                case PlainImageAlignment.MiddleRight:
                    x = bufferRect.Width - img.Width;
                    y = (bufferRect.Height - img.Height) / 2;
                    break;
                case PlainImageAlignment.BottomLeft:
                    y = bufferRect.Height - img.Height;
                    break;
                case PlainImageAlignment.BottomCentre:
                    x = (bufferRect.Width - img.Width) / 2;
                    y = bufferRect.Height - img.Height;
                    break;
                case PlainImageAlignment.BottomRight:
                    x = bufferRect.Width - img.Width;
                    y = bufferRect.Height - img.Height;
                    break;
            }
            // Drawn at its size in pixels, with no scaling from the image's DPI.
            grBuffer.DrawImage(img, x, y, new RectangleF(new PointF(), img.Size), GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Splits a texture image (the image should have equal or nearly equal height and width) into two triangular regions ignoring the color specified. Both returned bitmaps are created here and need to be disposed by the caller routine.
        /// </summary>
        /// <param name="texture">Input texture image.</param>
        /// <param name="upper">Output shader/upper handle part.</param>
        /// <param name="lower">Output texture/lower handle part.</param>
        private void SplitSquareTexture(ref Image texture, out Bitmap upper, out Bitmap lower)
        {
            Bitmap btUpper = new Bitmap(texture);
            Bitmap btLower = new Bitmap(texture);
            Graphics gr = null;

            int x1 = 0;
            int x2 = btUpper.Width;
            int y1 = 0;
            int y2 = btUpper.Height;

            // This colour paints over the unwanted half and is then made transparent, so texture
            // pixels of exactly this colour also become transparent.
            Color killColor = Color.FromArgb(190, 140, 135);
            Brush killBrush = new SolidBrush(killColor);

            gr = Graphics.FromImage(btUpper);
            gr.CompositingMode = CompositingMode.SourceCopy;
            gr.DrawImageUnscaled(texture, 0, 0);
            // Blanks the lower-right triangle of the upper copy; ending the diagonal two pixels in
            // overlaps the two halves slightly so no gap shows along the seam.
            gr.FillPolygon(killBrush, new Point[] { new Point(x1, y2), new Point(x2, y1 + 2), new Point(x2, y2) });
            gr.Dispose();

            gr = Graphics.FromImage(btLower);
            gr.CompositingMode = CompositingMode.SourceCopy;
            gr.DrawImageUnscaled(texture, 0, 0);
            // Blanks the upper-left triangle of the lower copy, again with a two-pixel overlap on
            // the diagonal.
            gr.FillPolygon(killBrush, new Point[] { new Point(x1, y1), new Point(x2, y1), new Point(x1, y2 - 2) });

            gr.Dispose();
            killBrush.Dispose();

            btUpper.MakeTransparent(killColor);
            btLower.MakeTransparent(killColor);

            upper = btUpper;
            lower = btLower;
        }

        /// <summary>
        /// Takes the map's textures and splits each into the upper and lower halves that textured drawing uses.
        /// </summary>
        /// <param name="mapTextures">The textures, indexed as the walls' texture numbers.</param>
        public void LoadTextures(List<Image> mapTextures)
        {
            numTextures = mapTextures.Count;
            textures = new Bitmap[numTextures, 2];
            texRects = new Rectangle[numTextures];
            for (int i = 0; i < numTextures; i++)
            {
                Image texture = mapTextures[i];
                SplitSquareTexture(ref texture, out textures[i, 0], out textures[i, 1]);
                texRects[i] = new Rectangle(0, 0, texture.Width, texture.Height);
            }
        }

        public SceneRenderingMode RenderMode
        {
            get
            {
                return renderMode;
            }
            set
            {
                renderMode = value;
            }
        }
        /// <summary>
        /// Close the current Texture Engine session and release the Class resources back to the system, including Bitmaps and Graphics Objects.
        /// </summary>
        public void Dispose()
        {
            buffer.Dispose();
            buffer = null;
            grBuffer.Dispose();
            // Both halves of each texture slot are released, since the engine owns every split
            // bitmap.
            for (int i = 0; i < numTextures; i++)
            {
                if (textures[i, 0] != null) textures[i, 0].Dispose();
                if (textures[i, 1] != null) textures[i, 1].Dispose();
            }
            if (fog != null)
            {
                for (int i = 0; i < fog.Length; i++)
                {
                    if (fog[i] != null) fog[i].Dispose();
                }
            }
            textures = null;
            fog = null;
            texRects = null;
            numTextures = 0;
        }

    }
}
