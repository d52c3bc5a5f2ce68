using UnityEngine;

public class ExpanderInput : MonoBehaviour
{

    /// <summary>
    /// The normal of the plane the game takes place.
    /// </summary>
    public Vector3 gamePlaneNormal = -Vector3.forward;
    /// <summary>
    /// The direction the expander expands along. Perpendicular to gamePlaneNormal.
    /// </summary>
    public Vector3 expandAxis = Vector3.right;
    /// <summary>
    /// The transform of the expander cube.
    /// </summary>
    public Transform cube;
    /// <summary>
    /// True if left and right input locations should be determined relative to the cube's transform.
    /// False if locations should be determined in screen space.
    /// </summary>
    public bool inputRelativeToCube;

    /// <summary>
    /// The cube's initial scale.
    /// </summary>
    public Vector3 baseScale = Vector3.one;
    /// <summary>
    /// The maximum length an expanded edge of the expander cube can be.
    /// </summary>
    public float maxSize = 10f;
    /// <summary>
    /// The sensitivity of user input.
    /// </summary>
    public float sensitivity = 1f;

    [System.Serializable]
    private class EdgeInfo
    {
        public int currentFingerId;
        public float lastInputPosition;
        public float direction;

        public EdgeInfo(float direction)
        {
            this.direction = direction;
            currentFingerId = InvalidFingerId;
        }
    }

    private float GetInputPosition(Vector3 screenInputPosition)
    {
        if (inputRelativeToCube)
        {
            Ray ray = Camera.main.ScreenPointToRay(screenInputPosition);

            Plane gamePlane = new Plane(gamePlaneNormal, Vector3.zero);

            float hitDistance;
            if (gamePlane.Raycast(ray, out hitDistance))
            {
                Vector3 hitPoint = ray.origin + ray.direction * hitDistance;

                // Get a vector from the block to the hit point.
                Vector3 blockToHitPoint = hitPoint - cube.position;

                // If we take the hit point vector and project it onto the vector
                // that the block expands along then we get how far along the
                // expanded edge of the block that the hit point is.
                float hitPointFromBlockOnExpandAxis = Vector3.Dot(blockToHitPoint, expandAxis);

                return hitPointFromBlockOnExpandAxis;
            }
            else
            {
                Debug.LogError("Input out of bounds! Is your camera looking above the game plane?");
                return float.MaxValue;
            }
        }
        else
        {
            return Camera.main.ScreenToViewportPoint(screenInputPosition).x;
        }
    }

    private EdgeInfo GetEdgeForPosition(float inputPosition)
    {
        if (inputPosition < (inputRelativeToCube ? 0f : 0.5f))
        {
            return m_leftEdge;
        }
        else
        {
            return m_rightEdge;
        }
    }

    private EdgeInfo GetEdgeForFingerId(int fingerId)
    {
        if (m_leftEdge.currentFingerId == fingerId)
        {
            return m_leftEdge;
        }
        else if (m_rightEdge.currentFingerId == fingerId)
        {
            return m_rightEdge;
        }
        else
        {
            return null;
        }
    }

    private void HandlePress(Vector3 screenInputPosition, int fingerId)
    {
        float inputPosition = GetInputPosition(screenInputPosition);
        EdgeInfo edge = GetEdgeForPosition(inputPosition);

        // Only listen to edge input if edge isn't already controlled by a touch.
        if (edge != null && edge.currentFingerId == InvalidFingerId)
        {
            edge.currentFingerId = fingerId;
            edge.lastInputPosition = inputPosition;
        }
    }

    private void HandleDrag(Vector3 screenInputPosition, int fingerId)
    {
        EdgeInfo edge = GetEdgeForFingerId(fingerId);
        if (edge != null)
        {
            float inputPosition = GetInputPosition(screenInputPosition);
            float inputDelta = inputPosition - edge.lastInputPosition;

            // Apply sensitivity.
            inputDelta *= sensitivity;

            m_size += inputDelta * edge.direction;

            if (m_size < 0)
            {
                // We moved backwards. You know what that means.
                m_moveDelta += m_size * edge.direction;
                m_size = 0;
            }
            else if (m_size > maxSize)
            {
                m_size = maxSize;
            }

            edge.lastInputPosition = inputPosition;

            m_moveDelta += inputDelta * 0.5f;
        }
    }

    private void HandleRelease(int fingerId)
    {
        EdgeInfo edge = GetEdgeForFingerId(fingerId);
        if (edge != null)
        {
            edge.currentFingerId = InvalidFingerId;
        }
    }

    private void UpdateInput()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                HandlePress(touch.position, touch.fingerId);
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                HandleDrag(touch.position, touch.fingerId);
            }
            else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                HandleRelease(touch.fingerId);
            }
        }
    }

    private void UpdateCube()
    {
        Vector3 position = cube.position;
        position += expandAxis * m_moveDelta;
        cube.position = position;

        cube.localScale = baseScale + expandAxis * m_size;

        m_moveDelta = 0f;
    }

    private void Update()
    {
        UpdateInput();
        UpdateCube();
    }

    private const int InvalidFingerId = -1;

    private EdgeInfo m_leftEdge;
    private EdgeInfo m_rightEdge;
    private float m_size;
    private float m_moveDelta;

    private void Awake()
    {
        m_size = 0;
        m_leftEdge = new EdgeInfo(-1f);
        m_rightEdge = new EdgeInfo(1f);
    }
}
