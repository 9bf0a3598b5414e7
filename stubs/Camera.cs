using System;

// Stand-in for UnityEngine.Camera (the Unity engine is not here; nothing is drawn): a perspective
// projection from the camera's transform.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public int pixelWidth = 1280;
        public int pixelHeight = 720;

        /// <summary>
        /// Screen pixels from the bottom left, and the depth in front of the camera as z.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 view = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float focal = pixelHeight / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360);
            return new Vector3(pixelWidth / 2f + view.x * focal / view.z, pixelHeight / 2f + view.y * focal / view.z, view.z);
        }
    }
}
