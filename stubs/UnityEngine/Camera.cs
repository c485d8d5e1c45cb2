// Stand-in for the Unity engine (UnityEngine): Camera (perspective and orthographic projection), Screen and Input (mouse, fed by the player's device). Written for this project; not Unity's code.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float aspect => (float)Screen.width / Screen.height;

        // The first enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Camera camera in Object.FindObjectsOfType<Camera>())
                    if (camera != null && camera.enabled && camera.gameObject.activeInHierarchy && camera.gameObject.tag == "MainCamera")
                        return camera;
                return null;
            }
        }

        // Half the view's height at one unit in front of the camera (perspective), or in world units (orthographic).
        private float HalfHeight(float depth) =>
            orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * depth;

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = HalfHeight(local.z);
            float halfWidth = halfHeight * aspect;
            return new Vector3(0.5f + 0.5f * local.x / halfWidth, 0.5f + 0.5f * local.y / halfHeight, local.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position) =>
            new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);

        // position.z is the distance in front of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 v = ScreenToViewportPoint(position);
            float halfHeight = HalfHeight(v.z);
            float halfWidth = halfHeight * aspect;
            Vector3 local = new Vector3((v.x - 0.5f) * 2f * halfWidth, (v.y - 0.5f) * 2f * halfHeight, v.z);
            return transform.position + transform.rotation * local;
        }

        // The ray starts on the near plane under the screen point.
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 direction = orthographic ? transform.forward : origin - transform.position;
            return new Ray(origin, direction);
        }
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
    }

    public static class Input
    {
        private static bool _Held;
        private static bool _Down;
        private static bool _Up;

        public static Vector3 mousePosition { get; private set; }

        // Only the left button (0) exists on the device.
        public static bool GetMouseButtonDown(int button) => button == 0 && _Down;
        public static bool GetMouseButton(int button) => button == 0 && _Held;
        public static bool GetMouseButtonUp(int button) => button == 0 && _Up;

        // The pointer's state for the coming frame; a press or release is reported for one frame.
        internal static void SetMouse(Vector3 screenPosition, bool pressed)
        {
            mousePosition = new Vector3(screenPosition.x, screenPosition.y, 0f);
            if (pressed && !_Held) _Down = true;
            if (!pressed && _Held) _Up = true;
            _Held = pressed;
        }

        // Called by the player after each frame.
        internal static void EndFrame()
        {
            _Down = false;
            _Up = false;
        }
    }
}
