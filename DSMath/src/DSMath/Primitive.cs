/*
 * Base for drawable items that share one static renderer and camera and carry a distance for
 * sorting.
 */
namespace DSMath
{
    public abstract class Primitive
    {
        public static TexEng Renderer = null;
        public static Camera Cam = null;

        public float SphereDistance;

        public abstract void Draw();
        public abstract void WorldToScreen();
        public abstract void CalculateDistance(Vector camCenterPos);
    }
}
