using UnityEngine;

// 3D Free Camera Controller
// orbit with left alt & middle mouse
// pan with middle mouse & mouse
// move with WASD, down and up with Q & E
// rotate with right mouse & mouse

public class FlyCamera : MonoBehaviour
{
    public Transform target;

    private float xDeg = 0.0f;
    private float yDeg = 0.0f;

    private float currentDistance = 0.0f;
    private float desiredDistance = 0.0f;

    private Quaternion currentRotation;
    private Quaternion desiredRotation;
    private Quaternion rotation;
    private Vector3 position;

    public Quaternion targetRotation;

    private float targetRotationY = 0.0f;
    private float targetRotationX = 0.0f;

    private Vector3 targetPosition;

    #region settings

    public float distance = 5.0f;
    public float maxDistance = 20.0f;
    public float minDistance = 0.6f;

    public float xSpeed = 200.0f;
    public float ySpeed = 200.0f;

    public int yMinLimit = -80;
    public int yMaxLimit = 80;

    public int zoomRate = 40;

    public float panSpeed = 0.3f;
    public float zoomDampening = 5.0f;

    public float movementSpeed = 0.2f;
    public float rotationSpeed = 4.0f;
    public float smoothness = 0.4f;

    #endregion

    void Start() { Init(); }
    void OnEnable() { Init(); }

    /// <summary>
    /// Runs from both Start and OnEnable, so re-enabling resets every angle and target back to the
    /// current transform. Without a target, one is created `distance` units ahead, and `distance`
    /// is then measured back to it.
    /// </summary>
    public void Init()
    {
        // init target
        if (!target)
        {
            GameObject go = new GameObject("Cam Target");
            go.transform.position = transform.position + (transform.forward * distance);

            target = go.transform;
        }

        distance = Vector3.Distance(transform.position, target.position);
        currentDistance = distance;
        desiredDistance = distance;

        //be sure to grab the current rotations as starting points.
        position = transform.position;
        rotation = transform.rotation;
        targetRotation = rotation;
        targetPosition = position;

        currentRotation = transform.rotation;
        desiredRotation = transform.rotation;

        // Right-drag look starts from these fixed angles, not from the current rotation, so the
        // first right-drag turns the view toward Euler(10, 180, 0).
        targetRotationY = 180.0f;
        targetRotationX = 10.0f;

        // Vector3.Angle is unsigned (0..180), so orbit starts from these magnitudes whatever the
        // side.
        xDeg = Vector3.Angle(Vector3.right, transform.right);
        yDeg = Vector3.Angle(Vector3.up, transform.up);
    }

    /*
     * Camera logic on LateUpdate to only update after all character movement logic has been handled.
     */
    void LateUpdate()
    {
        // If middle mouse, left alt and left control are selected, change the distance
        if (Input.GetMouseButton(2) && Input.GetKey(KeyCode.LeftAlt) && Input.GetKey(KeyCode.LeftControl))
        {
            // The step scales with the current distance, so zoom feels even near and far: at 10
            // units, zoomRate 40 and 0.125, it is 50 * axis * deltaTime.
            desiredDistance -= Input.GetAxis("Mouse Y") * Time.deltaTime * zoomRate * 0.125f * Mathf.Abs(desiredDistance);
        }
        // If middle mouse and left alt are selected? ORBIT
        else if (Input.GetMouseButton(2) && Input.GetKey(KeyCode.LeftAlt))
        {
            xDeg += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
            yDeg -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;

            // Pitch is held within yMinLimit..yMaxLimit so the orbit cannot flip over the poles.
            yDeg = ClampAngle(yDeg, yMinLimit, yMaxLimit);
            // set camera rotation
            desiredRotation = Quaternion.Euler(yDeg, xDeg, 0);
            currentRotation = transform.rotation;

            // The blend factor is deltaTime * zoomDampening, about 0.083 per frame at 60 fps.
            rotation = Quaternion.Lerp(currentRotation, desiredRotation, Time.deltaTime * zoomDampening);
            transform.rotation = rotation;
        }
        // otherwise if middle mouse is selected, we pan by way of transforming the target in screenspace
        else if (Input.GetMouseButton(2))
        {
            //grab the rotation of the camera so we can move in a psuedo local XY space
            target.rotation = transform.rotation;
            // The target's rotation was just copied from the camera, so this local X move and the
            // world move along camera up both pan in screen space.
            target.Translate(Vector3.right * -Input.GetAxis("Mouse X") * panSpeed);
            target.Translate(transform.up * -Input.GetAxis("Mouse Y") * panSpeed, Space.World);
            // The camera pans with its target.
            targetPosition += (transform.right * -Input.GetAxis("Mouse X") + transform.up * -Input.GetAxis("Mouse Y")) * panSpeed;
        }

        // analog zoom
        desiredDistance -= Input.GetAxis("Mouse ScrollWheel") * Time.deltaTime * zoomRate * Mathf.Abs(desiredDistance);
        // minDistance..maxDistance bounds every zoom path above, including the alt+ctrl drag.
        desiredDistance = Mathf.Clamp(desiredDistance, minDistance, maxDistance);
        currentDistance = Mathf.Lerp(currentDistance, desiredDistance, Time.deltaTime * zoomDampening);

        //set camera position: a zoom step moves it along its view by the change in distance
        targetPosition += transform.forward * (distance - currentDistance);
        distance = currentDistance;

        //	normal W,A,S,D viewport controls
        if (Input.GetKey(KeyCode.W))
        {
            // Moves are per frame, not per second: 0.2 per frame gives 12 units/s at 60 fps.
            targetPosition += transform.forward * movementSpeed;
        }

        if (Input.GetKey(KeyCode.A))
        {
            targetPosition -= transform.right * movementSpeed;
        }

        if (Input.GetKey(KeyCode.S))
        {
            targetPosition -= transform.forward * movementSpeed;
        }

        if (Input.GetKey(KeyCode.D))
        {
            targetPosition += transform.right * movementSpeed;
        }

        if (Input.GetKey(KeyCode.Q))
        {
            targetPosition -= transform.up * movementSpeed;
        }

        if (Input.GetKey(KeyCode.E))
        {
            targetPosition += transform.up * movementSpeed;
        }

        if (Input.GetMouseButton(1))
        {
            // The cursor is hidden only while the right button is held.
            Cursor.visible = false;
            targetRotationY += Input.GetAxis("Mouse X") * rotationSpeed;
            targetRotationX -= Input.GetAxis("Mouse Y") * rotationSpeed;

            targetRotation = Quaternion.Euler(targetRotationX, targetRotationY, 0);
        }
        else
        {
            Cursor.visible = true;
        }

        // Each frame closes (1 - smoothness) of the remaining gap: 60% at 0.4; a smoothness of 1
        // would freeze the camera.
        transform.position = Vector3.Lerp(transform.position, targetPosition, 1.0f - smoothness);
        transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, 1.0f - smoothness);
    }

    /// <summary>
    /// Wraps at most one turn, and only outside ±360, before clamping.
    /// </summary>
    static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }
}
