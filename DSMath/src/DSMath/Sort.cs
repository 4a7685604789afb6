/*
 * Sorts primitives in place by ascending SphereDistance, so nearer ones come first, and leaves the
 * array in the shared wallArray field.
 */
namespace DSMath
{
    public static class Sort
    {
        public static Primitive[] wallArray = null;

        /// <summary>
        /// A basic version sorting algorithm.
        /// </summary>
        /// <param name="array">The array of primitives to sort.</param>
        public static void ShellSort(ref Primitive[] array)
        {
            wallArray = array;
            // Gaps run 3, then 1, then stop: 3/2 is 1, and then 1/2 is 0 with h equal to 1, which
            // sets 0, so one 3-gap pass is followed by an insertion pass.
            int i, j, h = 3;
            while (h > 0)
            {
                for (i = 0; i < wallArray.Length; i++)
                {
                    j = i;
                    Primitive tmp = wallArray[i];

                    while ((j >= h) && (wallArray[j - h].SphereDistance >
                        tmp.SphereDistance))
                    {
                        wallArray[j] = wallArray[j - h];
                        j = j - h;
                    }
                    wallArray[j] = tmp;
                }
                if ((h / 2) != 0)
                {
                    h = h / 2;
                }
                else if (h == 1)
                {
                    h = 0;
                }
                else
                {
                    h = 1;
                }
            }
        }

        public static void InsertSort(ref Primitive[] array)
        {
            wallArray = array;

            // Plain insertion sort; items with equal distances keep their order because only
            // strictly greater items shift.
            for (int i = 1; i < wallArray.Length; i++)
            {
                int j;
                Primitive tmp = wallArray[i];
                for (j = i;
                    j > 0 && wallArray[j - 1].SphereDistance > tmp.SphereDistance;
                    j--)
                {
                    wallArray[j] = wallArray[j - 1];
                }
                wallArray[j] = tmp;
            }
        }
    }
}
