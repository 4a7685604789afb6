/*
 * Keeps a first-person view of the map. Each Update turns mouse offsets from the screen center
 * into pitch and yaw, and arrow keys into level movement. It then rebuilds the world-view matrix
 * and the sphere used for distance sorting. Direction is held as a target point one unit ahead of
 * the position, and lookAt, up and strafe are derived again from it at the start of every Update,
 * so rotations and moves only edit position and target. Callers transform points with WorldView,
 * which reflects the last Update, and pass four view-space corners to ViewScreen for perspective
 * projection into pixels.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// Camera supplies the view to the game map.  It behaves like a FPS camera.
/// </summary>
[Serializable()]
public class Camera
{
    /// <summary>
    /// Setting the defaults also moves the system mouse cursor, because InitCamera puts it at the
    /// center.
    /// </summary>
    public Camera()
    {
        InitCamera();
    }

    public const int DEFAULT_SCREEN_WIDTH = 800;
    public const int DEFAULT_SCREEN_HEIGHT = 600;

    // Holds the size of the screen
    private Size m_screenSize;
    // Holds the speed of the camera
    private float m_cameraSpeed;
    /// <summary>
    /// Distance to move this frame, speed times elapsed time; for example 4 × 0.05 gives 0.2 units.
    /// </summary>
    private float m_cameraMovement;
    // Holds the sensitivity of the mouse
    private float m_sensitivity;
    /// <summary>
    /// Accumulated pitch in radians, kept between -1 and 1 by MouseMovement, so the view cannot tip
    /// past roughly 57 degrees up or down.
    /// </summary>
    private float m_upDownTot;

    private Vector m_position;
    private Vector m_lookAt;
    private Vector m_up;
    private Vector m_strafe;
    /// <summary>
    /// Point one unit ahead of the position along the view; rotations and moves edit it, and Update
    /// derives lookAt from it.
    /// </summary>
    private Vector m_target;
    /// <summary>
    /// Scratch vector reused by RotateView to hold the rotated direction.
    /// </summary>
    private Vector newTarget;

    private Matrix m_worldView;

    private int m_centerWidth;   // Holds the center width of the viewport
    private int m_centerHeight;  // Holds the center height of the viewport
    private float m_farPlane;    // Holds the far clipping plane
    private float m_nearPlane;   // Holds the near clipping plane
    /// <summary>
    /// Tangent of half the field of view, the divisor that maps view-space x/z ratios onto the
    /// half-screen; about 0.414 for the default 45 degrees.
    /// </summary>
    private float m_effectiveFOV;
    private float m_fov;         // Holds the field of view

    // The center of the camera sphere.  Used for calculating drawing order.
    private Vector m_center;
    private float m_sphereRadius;  // The radius of the sphere defining the camera.

    public Matrix WorldView
    { get { return m_worldView; } }
    public Vector Position
    { get { return m_position; } }
    public Vector LookAt
    { get { return m_lookAt; } }
    public Vector Up
    { get { return m_up; } }
    public Vector Strafe
    { get { return m_strafe; } }
    public float FarPlane
    { get { return m_farPlane; } set { m_farPlane = value; } }
    public float NearPlane
    { get { return m_nearPlane; } set { m_nearPlane = value; } }
    public float Fov
    { get { return m_fov; } set { m_fov = value; } }
    public Vector Center
    { get { return m_center; } set { m_center = value; } }
    public float SphereRadius
    { get { return m_sphereRadius; } set { m_sphereRadius = value; } }
    public Size ScreenSize
    { get { return m_screenSize; } }

    /// <summary>
    /// Gets a vanilla, default camera with predefined starting position
    /// and orientation.
    /// </summary>
    /// <returns></returns>
    public static Camera CreateDefaultStartCamera()
    {
        Camera ret = new Camera();
        // Starts at (1, 1, -2) looking along +Z with world up; the height 1 matches the map's
        // default camera Y.
        ret.PositionCamera(new Vector(1, 1, -2), new Vector(0, 0, 1), new Vector(0, 1, 0));
        return ret;
    }

    /// <summary>
    /// Inits and sets values for the camera
    /// </summary>
    public void InitCamera()
    {
        m_worldView = new Matrix(4);
        m_screenSize = new Size(DEFAULT_SCREEN_WIDTH, DEFAULT_SCREEN_HEIGHT);

        // Fixed halves of the default 800 x 600 size; they are not computed from m_screenSize.
        m_centerWidth = 400;
        m_centerHeight = 300;
        m_farPlane = 18;
        m_nearPlane = 1;
        m_fov = (float)(Math.PI / 4);
        m_effectiveFOV = (float)Math.Tan(m_fov / 2);

        // Must follow the far plane and FOV assignments because the radius is computed from them;
        // later changes to FarPlane or Fov do not recompute it or m_effectiveFOV.
        m_sphereRadius = CalcSphereRadius();
        m_center = new Vector();
        newTarget = new Vector();
        m_cameraSpeed = 4;
        m_sensitivity = 300;

        // Starting the cursor at the center means the first MouseMovement sees no offset.
        Cursor.Position = new Point(m_centerWidth, m_centerHeight);
    }

    /// <summary>
    /// Sets the position and the view point
    /// </summary>
    /// <param name="position">The position to set the camera</param>
    /// <param name="lookAt">The direction the camera is looking</param>
    /// <param name="up">The up vector of the camera, used to set camera height</param>
    public void PositionCamera(Vector position, Vector lookAt, Vector up)
    {
        // The given vectors are stored by reference, so movement that edits m_position in place
        // also changes the caller's position vector.
        m_position = position;
        m_lookAt = lookAt.Normalise();
        // The target is built from the normalised direction, so it sits exactly one unit ahead.
        m_target = m_position + m_lookAt;
        m_up = up;
    }

    /// <summary>
    /// This handles the mouse movement and which direction it is looking
    /// </summary>
    private void MouseMovement()
    {
        float mYDiff = Cursor.Position.Y - m_centerHeight;
        float mXDiff = Cursor.Position.X - m_centerWidth;

        // Putting the cursor back at the center each frame means the next read measures only new
        // movement.
        Cursor.Position = new Point(m_centerWidth, m_centerHeight);

        if (mYDiff != 0)
        {
            // Pixels become radians: with sensitivity 300, a 30-pixel offset is 0.1 rad.
            mYDiff = mYDiff / this.m_sensitivity;
            m_upDownTot -= mYDiff;
            // past the limit of one radian up or down, only the part that reaches it is turned
            if (m_upDownTot > 1)
            {
                // Example: a total of 0.9 and a step of -0.3 give 1.2, so the step becomes -0.1
                // and only the remaining 0.1 up to the limit is applied.
                mYDiff += m_upDownTot - 1;
                m_upDownTot = 1;
            }
            else if (m_upDownTot < -1)
            {
                mYDiff += m_upDownTot + 1;
                m_upDownTot = -1;
            }
            // Pitch turns about the strafe axis, which Update made horizontal and unit length.
            RotateView(mYDiff, m_strafe.X, m_strafe.Y, m_strafe.Z);
            // The pitched direction is read back before the yaw below, so the yaw rotates the new
            // direction and not the old one.
            this.m_lookAt = (this.m_target - this.m_position).Normalise();
        }

        if (mXDiff != 0)
        {
            mXDiff = mXDiff / this.m_sensitivity;
            // Yaw always turns about world Y, so sideways turning never rolls the view.
            RotateView(mXDiff, 0, 1, 0);
        }
    }

    /// <summary>
    /// Rotates the camera
    /// </summary>
    /// <param name="angle">How much to rotate</param>
    /// <param name="x">X position to rotate</param>
    /// <param name="y">Y position to rotate</param>
    /// <param name="z">Z position to rotate</param>
    private void RotateView(float angle, float x, float y, float z)
    {
        // Rotates m_lookAt by angle radians about the axis (x, y, z) using the axis-angle rotation
        // matrix; the axis must be unit length for the result to stay unit length, and only
        // m_target changes here.
        float cosTheta = (float)Math.Cos(angle);
        float sinTheta = (float)Math.Sin(angle);

        newTarget.X = (cosTheta + (1 - cosTheta) * x * x) * m_lookAt.X;
        newTarget.X += ((1 - cosTheta) * x * y - z * sinTheta) * m_lookAt.Y;
        newTarget.X += ((1 - cosTheta) * x * z + y * sinTheta) * m_lookAt.Z;

        newTarget.Y = ((1 - cosTheta) * x * y + z * sinTheta) * m_lookAt.X;
        newTarget.Y += (cosTheta + (1 - cosTheta) * y * y) * m_lookAt.Y;
        newTarget.Y += ((1 - cosTheta) * y * z - x * sinTheta) * m_lookAt.Z;

        newTarget.Z = ((1 - cosTheta) * x * z - y * sinTheta) * m_lookAt.X;
        newTarget.Z += ((1 - cosTheta) * y * z + x * sinTheta) * m_lookAt.Y;
        newTarget.Z += (cosTheta + (1 - cosTheta) * z * z) * m_lookAt.Z;

        this.m_target = m_position + newTarget;
    }

    private void KeyboardMovement()
    {
        // Move the camera forward
        if (KeyTester.KeyIsDownNow(KeyTester.Key.UP))
        {
            // Only X and Z change, so moving while looking up or down keeps the height; the step
            // is shorter when pitched because lookAt's horizontal part is below one.
            m_position.X += m_lookAt.X * m_cameraMovement;
            m_position.Z += m_lookAt.Z * m_cameraMovement;

            // The target moves by the same amount, so the viewing direction is unchanged.
            m_target.X += m_lookAt.X * m_cameraMovement;
            m_target.Z += m_lookAt.Z * m_cameraMovement;
        }
        // Move the camera back
        else if (KeyTester.KeyIsDownNow(KeyTester.Key.DOWN))
        {
            // With up and down both held only forward applies because of the else, and the same
            // holds for left over right.
            m_position.X += m_lookAt.X * -m_cameraMovement;
            m_position.Z += m_lookAt.Z * -m_cameraMovement;

            m_target.X += m_lookAt.X * -m_cameraMovement;
            m_target.Z += m_lookAt.Z * -m_cameraMovement;
        }

        // Move the camera left
        if (KeyTester.KeyIsDownNow(KeyTester.Key.LEFT))
        {
            // Strafe comes from world up and is therefore level, so sideways moves also keep the
            // height.
            m_position.X += m_strafe.X * -m_cameraMovement;
            m_position.Z += m_strafe.Z * -m_cameraMovement;

            m_target.X += m_strafe.X * -m_cameraMovement;
            m_target.Z += m_strafe.Z * -m_cameraMovement;
        }
        // Move the camera right
        else if (KeyTester.KeyIsDownNow(KeyTester.Key.RIGHT))
        {
            m_position.X += m_strafe.X * m_cameraMovement;
            m_position.Z += m_strafe.Z * m_cameraMovement;

            m_target.X += m_strafe.X * m_cameraMovement;
            m_target.Z += m_strafe.Z * m_cameraMovement;
        }
    }

    /// <summary>
    /// Updates the camera using vectors
    /// </summary>
    /// <param name="timePassed">The time between updates</param>
    public void Update(float timePassed)
    {

        m_cameraMovement = m_cameraSpeed * timePassed;
        // lookAt, up and strafe are rebuilt before input is read, because MouseMovement pitches
        // about strafe and the key moves use both.
        m_lookAt = (m_target - m_position).Normalise();
        m_up = new Vector(0, 1, 0);
        // up × lookAt: for lookAt (0, 0, 1) this gives (1, 0, 0), so RIGHT moves toward +X.
        m_strafe = m_up.CrossProd(m_lookAt);
        m_strafe = m_strafe.Normalise();


        MouseMovement();
        KeyboardMovement();


        // Runs after the moves, so the sphere and matrix follow this frame's position.
        UpdateCenter();
        // Last of all, update the projection matrix
        UpdateProjMatrix();
    }

    /// <summary>
    /// Updates the center of the sphere containing the camera, necessary for view culling
    /// </summary>
    private void UpdateCenter()
    {
        // The sphere sits its own radius ahead of the eye along the view, so with the defaults its
        // center is about 10.5 units in front.
        m_center = this.m_position + (this.m_lookAt.Normalise() * this.m_sphereRadius);
    }

    /// <summary>
    /// Calculates the radius of the sphere containing the camera.  This allows view culling
    /// because the sphere radius never changes.
    /// </summary>
    private float CalcSphereRadius()
    {
        float ret;
        if (m_fov < Math.PI / 2)
        {
            // Calculate the length of the second triangle side.
            // The second triangle side is also the third triangle side,
            // so we can use that to find another triangle side length
            // using the mid-point, which can be used in our radius calc.
            float halfAngle = this.m_fov / 2;
            // Worked example for the default 45-degree FOV and far plane 18: the half angle is
            // 0.393 rad with cos ≈ 0.924, so l2 ≈ 19.48, half of it is 9.74, and the radius is ≈
            // 10.54.
            float l2 = this.m_farPlane / (float)Math.Cos(halfAngle);
            float l3_2 = l2 / 2;
            float r = l3_2 / (float)Math.Cos(halfAngle);
            ret = r;
        }
        else
            //just return a valid value, we have no easy way of calculating
            //the radius without these trig functions.
            ret = this.m_farPlane;
        return ret;
    }

    /// <summary>
    /// Updates the projection m_worldView.  This determines the current camera angle,
    /// which defines how the game map around it will look on screen.
    /// </summary>
    private void UpdateProjMatrix()
    {
        Vector lookat = m_lookAt.Normalise();
        // Here strafe is lookat × up, the reverse of Update's order, so for lookat (0, 0, 1) it is
        // (-1, 0, 0); up is then rebuilt as strafe × lookat, (0, 1, 0), which makes the three axes
        // orthonormal.
        Vector strafe = lookat.CrossProd(m_up).Normalise();

        // This overwrites m_up until the next Update resets it to world up.
        m_up = strafe.CrossProd(lookat);

        // Each camera axis fills entries [0..2, k], with k = 0 for strafe, 1 for up and 2 for
        // lookat.
        this.m_worldView[0, 0] = strafe.X; // X 
        this.m_worldView[1, 0] = strafe.Y;
        this.m_worldView[2, 0] = strafe.Z;

        this.m_worldView[0, 1] = m_up.X; // Y 
        this.m_worldView[1, 1] = m_up.Y;
        this.m_worldView[2, 1] = m_up.Z;

        this.m_worldView[0, 2] = lookat.X; // Z
        this.m_worldView[1, 2] = lookat.Y;
        this.m_worldView[2, 2] = lookat.Z;

        Vector invPos = -m_position;


        // Entries [3, 0..2] hold each axis dotted with the negated position, so the camera's own
        // position maps to the view-space origin; for position (1, 1, -2) and axes (-1,0,0),
        // (0,1,0), (0,0,1) they are 1, -1 and 2.
        this.m_worldView[3, 0] = strafe.DotProd(invPos); // X 
        this.m_worldView[3, 1] = m_up.DotProd(invPos); // Y 
        this.m_worldView[3, 2] = lookat.DotProd(invPos); // Z
    }

    /// <summary>
    /// Determines whether object (x, y, z) can be seen by the camera.
    /// </summary>
    /// <param name="objectView">The points of an object</param>
    /// <param name="thisPoint">The screen points of the object</param>
    /// <returns>Returns whether the point is visible or not</returns>
    public bool ViewScreen(Vector[] objectView, ref Vector[] thisPoint)
    {
        // A corner with view-space Z at or below zero lies on or behind the eye plane, where
        // dividing by Z flips or blows up the projection, so the whole quad is dropped.
        if (objectView[0].Z <= 0 || objectView[1].Z <= 0 ||
            objectView[2].Z <= 0 || objectView[3].Z <= 0)
            return false;

        // x/z divided by tan(fov/2) spans -1 to 1 across the view; it is scaled by the half-width
        // and subtracted from the center, so a larger view X lands further left. View point (1, 0,
        // 5) gives 0.2 / 0.414 × 400 ≈ 193, so X ≈ 207. Y uses the same half-width scale, and the
        // entries of thisPoint must already exist because they are written in place.
        thisPoint[0].X = this.m_centerWidth - ((objectView[0].X / objectView[0].Z) / this.m_effectiveFOV * this.m_centerWidth);
        thisPoint[0].Y = this.m_centerHeight - ((objectView[0].Y / objectView[0].Z) / this.m_effectiveFOV * this.m_centerWidth);

        thisPoint[1].X = this.m_centerWidth - ((objectView[1].X / objectView[1].Z) / this.m_effectiveFOV * this.m_centerWidth);
        thisPoint[1].Y = this.m_centerHeight - ((objectView[1].Y / objectView[1].Z) / this.m_effectiveFOV * this.m_centerWidth);

        thisPoint[2].X = this.m_centerWidth - ((objectView[2].X / objectView[2].Z) / this.m_effectiveFOV * this.m_centerWidth);
        thisPoint[2].Y = this.m_centerHeight - ((objectView[2].Y / objectView[2].Z) / this.m_effectiveFOV * this.m_centerWidth);

        thisPoint[3].X = this.m_centerWidth - ((objectView[3].X / objectView[3].Z) / this.m_effectiveFOV * this.m_centerWidth);
        thisPoint[3].Y = this.m_centerHeight - ((objectView[3].Y / objectView[3].Z) / this.m_effectiveFOV * this.m_centerWidth);
        return true;
    }
}
