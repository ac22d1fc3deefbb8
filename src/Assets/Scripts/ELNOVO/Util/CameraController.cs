/*
 * Shows the default webcam feed on the object tagged Player by assigning a new WebCamTexture as
 * its material's main texture and playing it.
 */
using UnityEngine;

namespace ELNOVO.util
{
    public class CameraController : MonoBehaviour
    {
        public WebCamTexture mCamera;
        public GameObject plane;


        void Start()
        {
            Debug.Log("Script has been started");
            plane = GameObject.FindWithTag("Player");

            // Access the plane's material

            mCamera = new WebCamTexture();
            plane.GetComponent<Renderer>().material.mainTexture = mCamera;
            mCamera.Play();
        }

        void Update()
        {


        }
    }

}
