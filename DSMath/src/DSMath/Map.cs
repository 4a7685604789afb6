/*
 * Holds a fixed 50 by 50 grid of optional cubes, a list of texture images that the cubes refer to
 * by index, and a start camera. It reads and writes the whole object graph with BinaryFormatter.
 * GetWalls walks the grid and gathers every cube's wall quads for rendering. DeleteTexture removes
 * an image and has each cube renumber its indices, so the list and the indices stay in step.
 * FromFile limits which types a file may name through a nested binder before any object is built.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace DSMath
{
    /// <summary>
    /// The actual game map, containing walls and a start position.
    /// </summary>
    [Serializable()]
    public class Map
    {
        /// <summary>
        /// Building the start camera runs Camera.InitCamera, which also moves the mouse cursor;
        /// BinaryFormatter does not call this constructor when loading.
        /// </summary>
        public Map()
        {
            startCam = Camera.CreateDefaultStartCamera();
        }

        /// <summary>
        /// The extension is stored without a leading dot.
        /// </summary>
        public const string MAP_FILENAME_EXTENSION = "dsm";
        
        // Defines the level of the floors, which is constant.
        public const float MAP_FLOOR_LEVEL = 0;
        // Defines the default height to put the camera on map start.
        public const float DEFAULT_CAMERA_Y = 1;
        /// <summary>
        /// The grid's first index is depth and its second is width, as in the array below.
        /// </summary>
        public const int MAP_DEPTH_IN_CUBES = 50;
        public const int MAP_WIDTH_IN_CUBES = 50;

        private Camera startCam;
        /// <summary>
        /// Cells start null, meaning no cube, and every loop over the grid skips nulls.
        /// </summary>
        private MapCube[,] cubes = new MapCube[MAP_DEPTH_IN_CUBES, MAP_WIDTH_IN_CUBES];

        /// <summary>
        /// These are Images, the textures that the walls can use.
        /// </summary>
        private List<Image> mapTextures = new List<Image>();

        /// <summary>
        /// Static method for loading a map from file using serialization.
        /// </summary>
        /// <exception cref="FileNotFoundException">If the file does not exist.</exception>
        /// <param name="path">The path to the file containing the data.</param>
        /// <returns>The deserialized Map instance, or null for any failure.</returns>
        public static Map FromFile(string path)
        {
            // A missing file throws instead of returning null, so callers can tell a missing file
            // from an unreadable one.
            if (!File.Exists(path)) throw new FileNotFoundException();
            Map result = null;
            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // The binder is consulted for each type name in the stream, so an unlisted type
                // raises SerializationException, which the catch below turns into null.
                formatter.Binder = new MapFileBinder();
                using (FileStream stream = new FileStream(path, FileMode.Open,
                    FileAccess.Read, FileShare.None))
                {
                    result = (Map)formatter.Deserialize(stream);
                    stream.Close();
                }
                return result;
            }
            catch
            {
                // Any failure, including a rejected type or a stream whose root is not a Map,
                // comes back as null.
                return null;
            }
        }

        /// <summary>
        /// Lets a map file name only the types that a saved Map is made of: this library's own,
        /// the texture list and its bitmaps, and the camera's screen size. Any other type stops
        /// the reading before an instance of it is made.
        /// </summary>
        private sealed class MapFileBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // The name is resolved together with its assembly, and a name that cannot be
                // resolved yields null and is rejected as well. The test is an exact type
                // comparison, so a List of Bitmap, for example, would not pass.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || (type.Assembly != typeof(Map).Assembly && type != typeof(List<Image>) &&
                    type != typeof(Image) && type != typeof(Bitmap) && type != typeof(Size)))
                    throw new SerializationException(typeName + " is not part of a map.");
                return type;
            }
        }

        /// <summary>
        /// Clears the list of internal textures.
        /// This is useful for the game because textures in memory
        /// will have already been converted to textures and thus
        /// their source images are no longer needed.
        /// </summary>
        public void DiscardInternalTextures_GAME_ONLY()
        {
            // Afterwards MapTextures is empty, so saving this map would write no images.
            mapTextures.Clear();
            // Forces a collection so that the dropped images can be reclaimed now and not later.
            GC.Collect();
        }

        /// <summary>
        /// Saves this Map instance to file.
        /// </summary>
        /// <param name="path">The file path to save to.</param>
        /// <returns>Whether the saving operation was successful.</returns>
        public bool Save(string path)
        {
            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // FileMode.Create replaces an existing file; the whole graph, including the start
                // camera and texture images, is written.
                using (FileStream stream = new FileStream(path, FileMode.Create,
                    FileAccess.Write, FileShare.None))
                {
                    formatter.Serialize(stream, this);

                    stream.Flush();
                    stream.Close();
                }

                return true;
            }
            catch
            {
                // Any exception, such as a path that cannot be written, is reported only as false.
                return false;
            }
        }

        /// <summary>
        /// Transforms current cube/panel configuration into
        /// an array of WallPart objects.
        /// </summary>
        /// <returns></returns>
        public WallPart[] GetWalls()
        {
            List<WallPart> walls = new List<WallPart>();

            // Outer loop over width, inner over depth, so walls come out column by column.
            for (int i = 0; i < MAP_WIDTH_IN_CUBES; i++)
            {
                for (int j = 0; j < MAP_DEPTH_IN_CUBES; j++)
                {
                    if (cubes[j, i] != null)
                    {
                        List<WallPart> cubeWalls = cubes[j, i].GetWalls();
                        if (cubeWalls != null)
                            walls.AddRange(cubeWalls);
                    }
                }
            }

            // Returns null, not an empty array, when no cube has a visible side.
            if (walls.Count == 0) return null;

            return walls.ToArray();
        }

        /// <summary>
        /// Visual map cube representation of game map.
        /// </summary>
        public MapCube[,] Cubes
        {
            // Returns the live array, so assigning cells through it changes this map.
            get { return cubes; }
        }

        /// <summary>
        /// A list of textures internal to the map - they are
        /// used by the cubes within the internal cube map.
        /// </summary>
        /// <value></value>
        public List<Image> MapTextures
        {
            get { return mapTextures; }
            set { mapTextures = value; }
        }

        /// <summary>
        /// The starting position and orientation of the player.
        /// </summary>
        /// <value></value>
        public Camera StartCam
        {
            get { return startCam; }
            set { startCam = value; }
        }

        /// <summary>
        /// Removes a texture from the map and rectifies the indices
        /// of the other textures and the wall panels pointing to them.
        /// </summary>
        /// <param name="index">The index of the texture to delete.</param>
        public void DeleteTexture(int index)
        {
            if (index < 0 || index > mapTextures.Count) throw new 
                ArgumentOutOfRangeException();
            
            // first, simply remove the image - it won't change any indices
            mapTextures.RemoveAt(index);
            
            // now, iterate through the map cubes, and any cube whose
            // texture indices are at all affected, need to be rectified.
            for (int i = 0; i < MAP_WIDTH_IN_CUBES; i++)
            {
                for (int j = 0; j < MAP_DEPTH_IN_CUBES; j++)
                {
                    // Each cube drops the sides that used the deleted index and shifts higher ones
                    // down by one; deleting index 1 turns 0, 1 and 3 into 0, absent and 2.
                    if (cubes[j, i] != null)
                        cubes[j, i].RectifyDeletedTextureIndices(index);
                }
            }
        }

        /// <summary>
        /// Gets the width (x) and depth (z) of the occupied portion of the map
        /// in cube-grid units.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="z"></param>
        public void GetMapExtents(out int x, out int z)
        {
            // Starting at -1 makes an empty grid report 0 by 0.
            int xpos = -1;
            int zpos = -1;

            for (int row = 0; row < cubes.GetLength(0); row++)
            {
                for (int col = 0; col < cubes.GetLength(1); col++)
                {
                    if (cubes[row, col] != null)
                    {
                        // x comes from the first array index and z from the second.
                        if (row > xpos) xpos = row;
                        if (col > zpos) zpos = col;
                    }
                }
            }
            // Cells count from zero, so a single cube at [3, 7] gives x = 4 and z = 8.
            x = xpos + 1;
            z = zpos + 1;
        }
    }
}
