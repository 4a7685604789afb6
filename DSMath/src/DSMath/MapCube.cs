/*
 * Describes one grid cell as a cube with a south-west-bottom corner, a side length and a texture
 * index for each face, where -1 means the face is absent. GetWalls derives the eight corners and
 * fills a corner table for each face that has a texture. It turns each such face into a WallPart
 * and flags floor and ceiling. Map calls RectifyDeletedTextureIndices on every cube after removing
 * a texture, so the indices keep matching the texture list. Clone copies a cube by serializing it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;

namespace DSMath
{
    /// <summary>
    /// Defines a visual and wall-making block.  Each map is made
    /// of a grid of these cubes.  The cube has a reference to a
    /// texture for each side, but has the option to not allow a
    /// texture for one or more side.  In the case that the side
    /// does have a texture, it is made into a wall upon
    /// the request of a call to GetWalls function.
    /// </summary>
    [Serializable()]
    public class MapCube : ICloneable
    {
        public MapCube(Vector SWBCorner, float lengthOnASide)
        {
            this.swbCorner = SWBCorner;
            this.sideLength = lengthOnASide;
        }
        private float sideLength = 0;

        /// <summary>
        /// Used when points are calculated.
        /// </summary>
        private Vector swbCorner = null;

        /// <summary>
        /// Calculated array of all corners of the six sides.
        /// First parameter is indexed by side number, the second
        /// parameter is indexed by corner, as follows:
        /// 3 | 2
        /// -----
        /// 0 | 1
        /// </summary>
        private Vector[,] points = null;

        /// <summary>
        /// Face numbers index both TexIndex and the points table.
        /// </summary>
        public const int PANEL_ABSENT = -1;
        public const int SIDE_FLOOR = 0;
        public const int SIDE_CEILING = 1;
        public const int SIDE_NORTH = 2;
        public const int SIDE_EAST = 3;
        public const int SIDE_SOUTH = 4;
        public const int SIDE_WEST = 5;

        public const float DEFAULT_CUBE_WIDTH = 2;

        /// <summary>
        /// Indexed by above constants, these indicate
        /// which texture index to use on the side.
        /// A value of -1 (PANEL_ABSENT) indicates that
        /// no side should be visible at all.
        /// </summary>
        public int[] TexIndex = new int[] { -1, -1, -1, -1, -1, -1 };

        private Vector GetVector(int sideNum, int corner)
        {
            return points[sideNum, corner];
        }

        /// <summary>
        /// Arrays Wall objects to show this cube (per each visible side)
        /// based on the given corner configuration.
        /// </summary>
        /// <returns></returns>
        public List<WallPart> GetWalls()
        {
            // +X is east, +Y is up and +Z is north, since the corner names below come from adding
            // these offsets to the south-west-bottom corner.
            Vector Xlen = new Vector(sideLength, 0, 0), Ylen = new Vector(0, sideLength, 0),
                Zlen = new Vector(0, 0, sideLength);
            Vector Yoffset = swbCorner + Ylen;
            Vector YZoffset = Yoffset + Zlen;
            Vector Zoffset = swbCorner + Zlen;
            Vector swBottom = swbCorner, swTop = Yoffset,
                nwTop = YZoffset, nwBottom = Zoffset, seTop = swTop + Xlen, neTop = nwTop + Xlen,
                neBottom = Zoffset + Xlen, seBottom = swBottom + Xlen;
            // Rebuilt on every call, so a changed corner or side length takes effect the next
            // time; rows for absent faces stay null.
            points = new Vector[6, 4];
            if (this.TexIndex[0] > PANEL_ABSENT)
            {
                //floor
                this.points[0, 0] = swBottom;
                this.points[0, 1] = nwBottom;
                this.points[0, 2] = neBottom;
                this.points[0, 3] = seBottom;

            }
            // The ceiling lists its corners in the opposite turning order to the floor when both
            // are seen from the same side.
            if (this.TexIndex[1] > PANEL_ABSENT)
            {
                //ceiling
                this.points[1, 0] = seTop;
                this.points[1, 1] = neTop;
                this.points[1, 2] = nwTop;
                this.points[1, 3] = swTop;
            }
            if (this.TexIndex[2] > PANEL_ABSENT)
            {
                //north
                this.points[2, 0] = nwTop;
                this.points[2, 1] = neTop;
                this.points[2, 2] = neBottom;
                this.points[2, 3] = nwBottom;
            }
            if (this.TexIndex[3] > PANEL_ABSENT)
            {
                //east
                this.points[3, 0] = neTop;
                this.points[3, 1] = seTop;
                this.points[3, 2] = seBottom;
                this.points[3, 3] = neBottom;
            }
            if (this.TexIndex[4] > PANEL_ABSENT)
            {
                //south
                this.points[4, 0] = seTop;
                this.points[4, 1] = swTop;
                this.points[4, 2] = swBottom;
                this.points[4, 3] = seBottom;
            }
            if (this.TexIndex[5] > PANEL_ABSENT)
            {
                //west
                this.points[5, 0] = swTop;
                this.points[5, 1] = nwTop;
                this.points[5, 2] = nwBottom;
                this.points[5, 3] = swBottom;
            }

            // The last argument marks faces 0 and 1 as floor or ceiling.
            List<WallPart> parts = new List<WallPart>();
            for (int i = 0; i < 6; i++)
                if (this.TexIndex[i] != PANEL_ABSENT)
                    parts.Add(new WallPart(GetVector(i, 0), GetVector(i, 1),
                        GetVector(i, 2), GetVector(i, 3), this.TexIndex[i],
                        (i == 0 || i == 1)));
            // Returns null instead of an empty list when every face is absent; Map.GetWalls checks
            // for this.
            if (parts.Count == 0) return null;
            return parts;
        }

        public Vector SWBCorner
        {
            get { return this.swbCorner; }
            set { this.swbCorner = value; }
        }

        /// <summary>
        /// This method is vitle when a map texture at the given index
        /// within the containing map is deleted by the user.  In such a
        /// case, a new index must be calculated, since there is one less
        /// texture.  The logic for this is not trivial, but should work
        /// in all cases.
        /// </summary>
        /// <param name="deletedIndex">The index that is deleted.</param>
        public void RectifyDeletedTextureIndices(int deletedIndex)
        {
            for (int i = 0; i < 6; i++)
            {
                // Example with index 2 deleted: faces holding 2, 3, 1 and -1 become -1, 2, 1 and
                // -1; -1 is never above a non-negative index, so absent faces stay absent.
                if (this.TexIndex[i] == deletedIndex)
                    this.TexIndex[i] = PANEL_ABSENT;
                else if (this.TexIndex[i] > deletedIndex) this.TexIndex[i]--;
            }
        }

        /// <summary>
        /// Creates an identical, but separate object.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            MapCube copy;
            // A serialize and deserialize round trip gives a deep copy, so the corner vector and
            // the TexIndex array are not shared with the original.
            MemoryStream ms = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter(null,
                new StreamingContext(StreamingContextStates.Clone));
            bf.Serialize(ms, this);
            ms.Flush();
            // Rewinds the stream so that reading starts at the written data.
            ms.Position = 0;
            copy = (MapCube)bf.Deserialize(ms);
            ms.Close();
            return copy;
        }
    }
}
