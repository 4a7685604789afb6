/*
 * A mutable three-component float vector with the arithmetic that the camera and walls use. The
 * operators return new vectors, while the X, Y and Z setters and NormaliseThis change the
 * instance, so every holder of a shared reference sees such edits. Equality compares components
 * exactly and handles null. Cross product, dot product and normalisation support building the
 * camera basis.
 */
using System;
using System.Drawing;

/// <summary>
/// A vector class used to store data items.
/// </summary>
[Serializable()]
public class Vector
{
    public Vector()
    {
        // The default is the zero vector; Camera and WallPart use it for scratch and screen
        // points.
        this.fX = 0;
        this.fY = 0;
        this.fZ = 0;
    }
    public Vector(float x, float y, float z)
    {
        this.fX = x;
        this.fY = y;
        this.fZ = z;
    }

    private float fX;
    private float fY;
    private float fZ;

    public float X
    { get { return fX; } set { fX = value; } }
    public float Y
    { get { return fY; } set { fY = value; } }
    public float Z
    { get { return fZ; } set { fZ = value; } }

    /// <summary>
    /// Tests whether two vectors are equal.
    /// </summary>
    /// <param name="v1">Vector one.</param>
    /// <param name="v2">Vector two.</param>
    /// <returns>Whether or not the vectors are equal.</returns>
    public static bool operator ==(Vector v1, Vector v2)
    {
        // Two nulls are equal and one null is unequal; otherwise every component must match
        // exactly, with no tolerance applied.
        if ((object)v1 == null || (object)v2 == null) return (object)v1 == (object)v2;
        return v1.X == v2.X && v1.Y == v2.Y && v1.Z == v2.Z;
    }

    /// <summary>
    /// Tests whether two vectors are unequal.
    /// </summary>
    /// <param name="v1">Vector one.</param>
    /// <param name="v2">Vector two.</param>
    /// <returns>Whether or not the vectors are unequal.</returns>
    public static bool operator !=(Vector v1, Vector v2)
    {
        // Mirrors the == operator, so the two operators always give opposite results.
        if ((object)v1 == null || (object)v2 == null) return (object)v1 != (object)v2;
        return v1.X != v2.X || v1.Y != v2.Y || v1.Z != v2.Z;
    }

    /// <summary>
    /// Adds a Vector to another Vector
    /// </summary>
    /// <param name="v1">The first vector.</param>
    /// <param name="v2">The second vector.</param>
    /// <returns>The combined vector.</returns>
    public static Vector operator +(Vector v1, Vector v2)
    {
        return new Vector(v1.X + v2.X, v1.Y + v2.Y, v1.Z + v2.Z);
    }
    /// <summary>
    /// Subtracts a Vector from another Vector
    /// </summary>
    /// <param name="v1">The first vector.</param>
    /// <param name="v2">The second vector.</param>
    /// <returns>The resulting vector.</returns>
    public static Vector operator -(Vector v1, Vector v2)
    {

        return new Vector(v1.X - v2.X, v1.Y - v2.Y, v1.Z - v2.Z);
    }

    /// <summary>
    /// Negates a vector.
    /// </summary>
    /// <param name="v1">The vector supplied.</param>
    /// <returns>The inverted vector.</returns>
    public static Vector operator -(Vector v1)
    {
        return new Vector(-v1.X, -v1.Y, -v1.Z);
    }

    /// <summary>
    /// Multiplies a vector by a float.
    /// </summary>
    /// <param name="v1">The vector to multiply. </param>
    /// <param name="fTimes">The float to multiply it by.</param>
    /// <returns>The resulting vector.</returns>
    public static Vector operator *(Vector v1, float fTimes)
    {
        // Both operand orders are defined, so the scalar may sit on either side.
        return new Vector(v1.X * fTimes, v1.Y * fTimes, v1.Z * fTimes);
    }
    /// <summary>
    /// Multiply a float by a vector.
    /// </summary>
    /// <param name="fTimes">The float to multiply it by.</param>
    /// <param name="v1">The vector to multiply. </param>
    /// <returns>The resulting vector.</returns>
    public static Vector operator *(float fTimes, Vector v1)
    {
        return new Vector(v1.X * fTimes, v1.Y * fTimes, v1.Z * fTimes);
    }

    /// <summary>
    /// Divides a vector by a float.
    /// </summary>
    /// <param name="v1">The vector to divide. </param>
    /// <param name="fTimes">The float to multiply it by.</param>
    /// <returns>The resulting vector.</returns>
    public static Vector operator /(Vector v1, float fTimes)
    {
        // Division by zero follows float rules and gives infinities or NaN, not an exception.
        return new Vector(v1.X / fTimes, v1.Y / fTimes, v1.Z / fTimes);
    }
    /// <summary>
    /// Divides a float by a vector.
    /// </summary>
    /// <param name="fTimes">The float to divide.</param>
    /// <param name="v1">The vector whose components divide it.</param>
    /// <returns>The resulting Vector</returns>
    public static Vector operator /(float fTimes, Vector v1)
    {
        // Each component divides the scalar, so a zero component gives an infinity, or NaN when
        // the scalar is also zero.
        return new Vector(fTimes / v1.X, fTimes / v1.Y, fTimes / v1.Z);
    }


    /// <summary>
    /// Gets the magnitude of a vector.
    /// It doesn't modify the vector.
    /// </summary>
    /// <returns>Magnitude of vector</returns>
    public float Magnitude()
    {
        // Example: (3, 4, 0) has magnitude 5.
        return (float)Math.Sqrt(fX * fX + fY * fY + fZ * fZ);
    }

    /// <summary>
    /// Normalises a vector.  This doesn't alter the vector itself.
    /// </summary>
    /// <returns>Returns the normalised vector.</returns>
    public Vector Normalise()
    {
        //just return (0,0,0)
        if (fX == 0 && fY == 0 && fZ == 0)
        {
            return new Vector(0, 0, 0);
        }
        // Example: (3, 4, 0) has magnitude 5 and becomes (0.6, 0.8, 0).
        float m = this.Magnitude();

        return new Vector(fX / m, fY / m, fZ / m);
    }
    /// <summary>
    /// Normalises the vector.  Thus, the vector values are 
    /// modified.  A zero vector stays as it is, as in Normalise.
    /// </summary>
    public void NormaliseThis()
    {
        float m = this.Magnitude();
        // A zero length returns early and leaves the vector unchanged instead of making it NaN.
        if (m == 0) return;

        fX = fX / m;
        fY = fY / m;
        fZ = fZ / m;
    }

    /// <summary>
    /// Returns the scalar dot product of the current vector and 
    /// the vector given as a parameter.
    /// </summary>
    /// <param name="v2">The vector for which to use dot product on.
    /// </param>
    /// <returns>The dot product value.
    /// </returns>
    public float DotProd(Vector v2)
    {
        // Example: (1, 2, 3) · (4, 5, 6) = 32; Camera uses it for the matrix translation.
        return (fX * v2.X + fY * v2.Y + fZ * v2.Z);
    }


    /// <summary>
    /// Returns a floating point number that describes the angle
    /// between the current vector and the given parameter 
    /// vector.
    /// </summary>
    /// <param name="v2">The second vector.</param>
    /// <returns>The float angle between the vectors.</returns>
    public float AngleBetween(Vector v2)
    {
        // The result is in radians, from 0 to π.
        float mag1 = Magnitude();
        float mag2 = v2.Magnitude();

        // rounding can take the cosine just past 1 or -1, where Acos gives NaN
        return (float)Math.Acos(Math.Max(-1.0f, Math.Min(1.0f, (fX * v2.X + fY * v2.Y + fZ * v2.Z) / (mag1 * mag2))));
    }

    /// <summary>
    /// Returns the normal vector of the current vector and the 
    /// parameter vector (the cross-product).
    /// </summary>
    /// <param name="v2">The second vector.</param>
    /// <returns>A vector normal to the two vectors.</returns>
    public Vector Normal(Vector v2)
    {
        // Right-handed formula: (1,0,0) with (0,1,0) gives (0,0,1), and swapping the operands
        // flips the sign; Camera uses both orders.
        return new Vector(fY * v2.Z - fZ * v2.Y, fZ * v2.X - fX * v2.Z, fX * v2.Y - fY * v2.X);
    }

    /// <summary>
    /// All this function does is call Normal, it's just here
    /// for those who want a function name more familiar with
    /// the mathematics at hand.
    /// </summary>
    /// <param name="v2"></param>
    /// <returns></returns>
    public Vector CrossProd(Vector v2)
    {
        return Normal(v2);
    }

    /// <summary>
    /// Converts the x and y values into a single point.
    /// </summary>
    /// <returns></returns>
    public Point To2DPointFromXY()
    {
        // Casting truncates toward zero, so 207.8 becomes 207 and -0.5 becomes 0.
        return new Point((int)this.fX, (int)this.fY);
    }

    public void Print()
    {
        // Writes each component on its own console line.
        System.Console.WriteLine("X: " + fX);
        System.Console.WriteLine("Y: " + fY);
        System.Console.WriteLine("Z: " + fZ);
    }
}
