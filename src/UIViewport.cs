using UnityEngine;

[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;

    public Transform topLeft;

    public Transform bottomRight;

    public float fullSize = 1f;

    private Camera mCam;

    private void Start()
    {
        mCam = GetComponent<Camera>();

        if (sourceCamera == null)
        {
            sourceCamera = Camera.main;
        }
    }

    private void LateUpdate()
    {
        if (topLeft != null && bottomRight != null)
        {
            // Deactivating the top-left marker turns this camera off.
            if (topLeft.gameObject.activeInHierarchy)
            {
                Vector3 vector = sourceCamera.WorldToScreenPoint(topLeft.position);
                Vector3 vector2 = sourceCamera.WorldToScreenPoint(bottomRight.position);
                // Screen y grows upward, so height is the top marker's y minus the bottom's.
                // Example: a 1000x500 screen with markers at (100,400) and (600,150) gives rect
                // (0.1, 0.3, 0.5, 0.5).
                Rect rect = new Rect(vector.x / Screen.width, vector2.y / Screen.height, (vector2.x - vector.x) / Screen.width, (vector.y - vector2.y) / Screen.height);
                // Orthographic size scales with the viewport's height fraction, so a half-height
                // viewport uses half of fullSize.
                float num = fullSize * rect.height;

                if (rect != mCam.rect)
                {
                    mCam.rect = rect;
                }

                if (mCam.orthographicSize != num)
                {
                    mCam.orthographicSize = num;
                }

                mCam.enabled = true;
            }
            else
            {
                mCam.enabled = false;
            }
        }
    }
}
