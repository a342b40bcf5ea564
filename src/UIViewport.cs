/*
 * Each LateUpdate, fits this camera's viewport to the screen box spanned by two world-space corner
 * transforms, as seen through a source camera that defaults to the main camera. The orthographic
 * size scales with the box height. The camera is disabled while the top-left corner is inactive,
 * and nothing changes if either corner is unassigned.
 */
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
            if (topLeft.gameObject.activeInHierarchy)
            {
                Vector3 topLeftOnScreen = sourceCamera.WorldToScreenPoint(topLeft.position);
                Vector3 bottomRightOnScreen = sourceCamera.WorldToScreenPoint(bottomRight.position);
                // Viewport rects are normalized with y measured from the bottom, so bottomRight
                // supplies the y origin. For example, corners at (100,500) and (300,200) on an
                // 800x1000 screen give x 0.125, y 0.2, width 0.25 and height 0.3.
                Rect rect = new Rect(topLeftOnScreen.x / Screen.width, bottomRightOnScreen.y / Screen.height, (bottomRightOnScreen.x - topLeftOnScreen.x) / Screen.width, (topLeftOnScreen.y - bottomRightOnScreen.y) / Screen.height);
                // With fullSize 1 and height 0.3 the size is 0.3, so world units per pixel match a
                // full-screen camera of size fullSize.
                float orthographicSize = fullSize * rect.height;

                if (rect != mCam.rect)
                {
                    mCam.rect = rect;
                }

                if (mCam.orthographicSize != orthographicSize)
                {
                    mCam.orthographicSize = orthographicSize;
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
