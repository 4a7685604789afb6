/*
 * Square float matrix with element access, an identity reset, element-wise addition and
 * subtraction, matrix product, and a transform of a Vector as a point. Every operator takes its
 * size from the left operand, so the right one must be at least as large.
 */
using System;
using DSMath;

[Serializable]
public class Matrix
{
    float[,] m_matrix = null;
    int m_length = 0;

    public Matrix(int noRows)
    {
        m_length = noRows;
        m_matrix = new float[m_length, m_length];
    }
    public Matrix(float[,] Mat)
    {
        // The array is cloned, so later changes to Mat do not reach this matrix; the size comes
        // from the first dimension only.
        m_matrix = (float[,])Mat.Clone();
        m_length = m_matrix.GetLength(0);
    }
    public float this[int Row, int Col]
    {
        get
        {
            return m_matrix[Row, Col];
        }
        set
        {
            m_matrix[Row, Col] = value;
        }
    }
    public void Identity()
    {
        for (int i = 0; i < m_length; i++)
            for (int j = 0; j < m_length; j++)
            {
                if (i == j)
                {
                    m_matrix[i, j] = 1.0f;
                }

                else
                {
                    m_matrix[i, j] = 0.0f;
                }
            }

    }
    public static Matrix operator +(Matrix m1, Matrix m2)
    {
        Matrix m = new Matrix(m1.m_length);

        for (int i = 0; i < m1.m_length; i++)
        {
            for (int j = 0; j < m1.m_length; j++)
            {
                m[i, j] = m1[i, j] + m2[i, j];
            }
        }

        return m;
    }
    public static Matrix operator -(Matrix m1, Matrix m2)
    {
        Matrix m = new Matrix(m1.m_length);

        for (int i = 0; i < m1.m_length; i++)
        {
            for (int j = 0; j < m1.m_length; j++)
            {
                m[i, j] = m1[i, j] - m2[i, j];
            }
        }

        return m;
    }
    public static Matrix operator *(Matrix m1, Matrix m2)
    {
        Matrix m = new Matrix(m1.m_length);

        for (int i = 0; i < m1.m_length; i++)
        {
            for (int j = 0; j < m1.m_length; j++)
            {
                float sum = 0.0f;
                for (int k = 0; k < m1.m_length; k++)
                    sum += m1[i, k] * m2[k, j];
                m[i, j] = sum;
            }
        }

        return m;
    }
    public static Vector operator *(Matrix m1, Vector v1)
    {
        // The vector is treated as a row vector with an implied fourth component of 1, so row 3
        // adds a translation: identity with [3,0] = 5 maps (1,2,3) to (6,2,3). Only the first four
        // rows and three columns are read, so the matrix must be at least 4 by 4.
        Vector v = new Vector();

        // LINE = POINT * MATRIX
        v.X = (v1.X * m1[0, 0]) + (v1.Y * m1[1, 0]) + (v1.Z * m1[2, 0]) + (1.0f * m1[3, 0]);
        v.Y = (v1.X * m1[0, 1]) + (v1.Y * m1[1, 1]) + (v1.Z * m1[2, 1]) + (1.0f * m1[3, 1]);
        v.Z = (v1.X * m1[0, 2]) + (v1.Y * m1[1, 2]) + (v1.Z * m1[2, 2]) + (1.0f * m1[3, 2]);

        return v;
    }

}
