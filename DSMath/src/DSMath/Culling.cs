/*
 * Splits a wall map into a grid of two-unit cells and, each frame, draws only the walls stored for
 * the camera's cell. InitAbstractMap must run first. It stores the walls and camera in static
 * fields and fills every cell with the walls having a corner within the camera's sphere radius of
 * the cell centre, as tested by InsideSphere. DrawMap then updates the camera and uses FindMapPart
 * to turn its position into a cell index. SortPrimitives refreshes distances and orders that cell,
 * and DrawMap then draws it.
 */
namespace DSMath
{
    /// <summary>
    /// Port File For Culling Data in a Simple Map
    /// </summary>
    public static class Culling
    {
        private static Primitive[,][] abstractMap = null;
        private static Camera fpsCamera = null;
        private static Primitive[] map = null;  // the map
        private static Primitive[] toDraw = null;
        private static int mapWidth,
                           mapHeight;

        private static int extraWidth,
                            extraHeight;

        public static void InitAbstractMap(Camera camera, Primitive[] walls, int width, int depth)
        {
            map = walls;
            fpsCamera = camera;

            // The padding is always even: radius 3 gives 3 + 1 = 4 and radius 4 gives 4 + 2 = 6,
            // so halving it in FindMapPart is exact.
            if ((((int)fpsCamera.SphereRadius + 1) % 2) == 0)
            {
                extraWidth = (int)fpsCamera.SphereRadius + 1;
                extraHeight = (int)fpsCamera.SphereRadius + 1;
            }
            else
            {
                extraWidth = (int)fpsCamera.SphereRadius + 2;
                extraHeight = (int)fpsCamera.SphereRadius + 2;
            }
            mapWidth = width + extraWidth;
            mapHeight = depth + extraHeight;

            abstractMap = new Primitive[mapWidth, mapHeight][];	// instance our paretitioned map


            for (int i = 0; i < mapHeight; i++)
            {
                for (int j = 0; j < mapWidth; j++)
                {
                    System.Collections.ArrayList w = new System.Collections.ArrayList();	// create a dynamic array list for this block
                    // Cell (j, i) is centred at x = 2j - (extraWidth - 1), z = 2i - (extraHeight -
                    // 1), y = 1; with padding 4, cell 0 sits at -3 and cell 4 at 5.
                    Vector v = new Vector((j * 2) - (extraWidth - 1), 1, (i * 2) - (extraHeight - 1));

                    // The foreach casts each element to WallPart, so a primitive of another type
                    // throws here; one wall can land in several cells.
                    foreach (WallPart wp in walls)
                    {
                        if (InsideSphere(wp.WPoints, v))
                        {
                            w.Add(wp);
                        }
                    }

                    Primitive[] b = new Primitive[w.Count];	// create a stable blox from the array list

                    for (int k = 0; k < w.Count; k++)
                    {
                        b[k] = (Primitive)w[k];	// fill the block with the irregular shaped array list
                    }
                    abstractMap[j, i] = b;	// add the block to our partition
                    w.Clear();	// lose the array list
                }
            }
        }
        public static void DrawMap(float timePassed)
        {
            fpsCamera.Update(timePassed);
            toDraw = FindMapPart();	// Find where we are froma  map array 
            SortPrimitives(ref toDraw);
            // draw the map block
            for (int z = toDraw.Length - 1; z >= 0; z--)
            {
                toDraw[z].WorldToScreen();
                toDraw[z].Draw();
            }

        }
        private static Primitive[] FindMapPart()
        {
            // Halving the position and adding half the padding gives the cell, so padding 4 and X
            // = 5 give (int)2.5 + 2 = 4. The cast truncates, and a camera outside the grid throws
            // IndexOutOfRangeException.
            return abstractMap[(int)(fpsCamera.Center.X / 2.0f) + (extraWidth / 2), (int)(fpsCamera.Center.Z / 2.0f) + (extraHeight / 2)];
        }
        private static void SortPrimitives(ref Primitive[] wallArray)
        {
            for (int i = 0; i < map.Length; i++)
            {
                // Distances are recomputed for the whole map, not only this cell, so every wall in
                // wallArray has a current value before sorting.
                map[i].CalculateDistance(fpsCamera.Position);
            }
            // sort the walls of this cell nearest first, for DrawMap to draw back to front
            Sort.InsertSort(ref wallArray);
        }

        private static bool InsideSphere(Vector[] vPoints, Vector center)
        {
            // Checks the first four points in turn and stops at the first one strictly inside the
            // radius, so vPoints needs at least four entries.
            Vector diff = center - vPoints[0];

            if (diff.Magnitude() < fpsCamera.SphereRadius)
            {
                return true;
            }
            else
            {
                diff = center - vPoints[1];
                if (diff.Magnitude() < fpsCamera.SphereRadius)
                {
                    return true;
                }
                else
                {
                    diff = center - vPoints[2];

                    if (diff.Magnitude() < fpsCamera.SphereRadius)
                    {
                        return true;
                    }
                    else
                    {
                        diff = center - vPoints[3];

                        if (diff.Magnitude() < fpsCamera.SphereRadius)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

    }
}
