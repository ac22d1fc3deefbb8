/*
 * Captures the screen as a Texture2D or a PNG file using one of several CaptureMethod strategies.
 * These are Unity's built-in screenshot, ReadPixels from the current frame, or rendering cameras
 * into a screen-sized RenderTexture and reading it back. Whole-screen, aspect-cropped and
 * explicit-rect variants exist. The Save methods call the Get methods and encode the result, while
 * the asynchronous variants run as coroutines that wait for the end of the frame. Inst, set in
 * Awake, gives a static handle, and the static tempFileCount keeps temporary file names distinct.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

namespace ELNOVO.util
{
    // ReSharper disable once InconsistentNaming
    public class ScreenCapture : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake, so it stays null until an instance has awakened. With several
        /// instances, the last one to awaken wins.
        /// </summary>
        public static ScreenCapture Inst = null;
        void Awake()
        {

            Inst = this;
        }
        /* 캡처 방식별 특징 & 주의사항
        * AppCapture_Synch           - 동기식이며 UI도 찍히지만, 걸리는 시간이 상당히 길고(일반 앱에서 사용 불가능한 수준), Android는 지원하지 않음
        * ReadryPixels_Asynch        - 비동기식이며 UI도 찍히며, 나머지 캡처 방식들보다 가장 빠르다. 단, Update에서 썼던 결과물이 다음 업데이트 전까지 사라짐
        * ReadryPixels_Synch        - 동기식이며 UI도 찍히지만, 딜레이가 조금 발생
        * RenderToTex_Asynch        - 비동기식이며 COL을 사용해도 UI는 찍히지 않는다. Update에서 썼던 결과물이 다음 업데이트 전까지 사라짐
        * RenderToTex_Synch         - 동기식이며 COL을 사용하면 UI가 찍히지 않는다. 거의 O(1)의 시간으로 빠르지만, 약간의 딜레이가 발생
        * 
        * COL: CanvasOverlayMode로, Overlay라고 표시되어 있는 이유로 인해 Screen Space - Overlay 라고 설명하겠다.
        * Update: Screen Space - Camera 혹은 World space란 이유로 인해 Screen Space - Overlay 방식이 아닌 다른 Canvas방식
        */
        public void SaveScreenshot(CaptureMethod method, string filePath)
        {
            // AppCapture_Asynch hands the path to Unity's screenshot call and returns at once.
            // Unity writes the file, not this method.
            if (method == CaptureMethod.AppCapture_Asynch)
            {
                UnityEngine.ScreenCapture.CaptureScreenshot(filePath);
                return;
            }
            else if (method == CaptureMethod.AppCapture_Synch)
            {
                Texture2D tex = GetScreenshot(CaptureMethod.AppCapture_Synch);

                byte[] bytes = tex.EncodeToPNG();
                File.WriteAllBytes(filePath, bytes);
                return;
            }
            else if (method == CaptureMethod.ReadPixels_Asynch)
            {
                // Coroutine variants return before the file is written.
                StartCoroutine(SaveScreenshot_ReadPixelsAsynch(filePath));
                return;
            }
            else if (method == CaptureMethod.ReadPixels_Synch)
            {
                Texture2D tex = GetScreenshot(CaptureMethod.ReadPixels_Synch);

                byte[] bytes = tex.EncodeToPNG();
                File.WriteAllBytes(filePath, bytes);
                // ReadPixels_Synch frees its texture after encoding.
                Destroy(tex);
                return;
            }
            else if (method == CaptureMethod.RenderToTex_Asynch)
            {
                StartCoroutine(SaveScreenshot_RenderToTexAsynch(filePath));
                return;
            }
            else
            {
                // Reached by RenderToTex_Synch and by any method not matched above.
                Texture2D tex = GetScreenshot(CaptureMethod.RenderToTex_Synch);
                byte[] bytes;

                bytes = tex.EncodeToPNG();

                File.WriteAllBytes(filePath, bytes);
            }
        }

        /// <summary>
        /// Waits for the end of the frame so ReadPixels sees the finished frame, including UI, then
        /// encodes one frame later.
        /// </summary>
        IEnumerator SaveScreenshot_ReadPixelsAsynch(string filePath)
        {
            yield return new WaitForEndOfFrame();

            Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
            tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);

            // Encoding and the file write are deferred by one frame after the pixel read.
            yield return 0;
            byte[] bytes = tex.EncodeToPNG();
            File.WriteAllBytes(filePath, bytes);
            Destroy(tex);
        }

        IEnumerator SaveScreenshot_RenderToTexAsynch(string filePath)
        {
            yield return new WaitForEndOfFrame();

            // Screen-sized target with a 24-bit depth buffer, so each camera can depth-test while
            // rendering into it.
            RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 24);
            Texture2D screenShot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);

            // Every camera renders into the same target in Camera.allCameras order, so later
            // cameras draw over earlier ones. targetTexture is reset so each camera returns to
            // drawing on screen.
            foreach (Camera cam in Camera.allCameras)
            {
                cam.targetTexture = rt;
                cam.Render();
                cam.targetTexture = null;
            }
            // ReadPixels reads from the active render texture, so rt must be active during the
            // read and is cleared afterwards.
            RenderTexture.active = rt;
            screenShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            Camera.main.targetTexture = null;
            RenderTexture.active = null;

            Destroy(rt);

            yield return 0;
            byte[] bytes = screenShot.EncodeToPNG();
            File.WriteAllBytes(filePath, bytes);
        }

        /// <summary>
        /// Only ReadPixels_Synch and RenderToTex_Synch are handled; any other method writes
        /// nothing.
        /// </summary>
        public void SaveAspectedScreenshot(CaptureMethod method, string filePath, float _aspectRatio, Camera[] _targetCams = null)
        {
            if (method == CaptureMethod.ReadPixels_Synch)
            {
                Texture2D tex = GetPartialScreenshot(CaptureMethod.ReadPixels_Synch, _aspectRatio, _targetCams);
                byte[] bytes = tex.EncodeToPNG();
                File.WriteAllBytes(filePath, bytes);
                Destroy(tex);
            }
            else if (method == CaptureMethod.RenderToTex_Synch)
            {
                Texture2D tex = GetPartialScreenshot(CaptureMethod.RenderToTex_Synch, _aspectRatio, _targetCams);
                byte[] bytes = tex.EncodeToPNG();
                File.WriteAllBytes(filePath, bytes);
            }
        }

        public Texture2D GetScreenshot(CaptureMethod method)
        {
            if (method == CaptureMethod.AppCapture_Synch)
            {
                // The temp file name comes from the TEMP environment variable plus the static
                // counter, so successive captures use different files: screenshotBuffer0.png,
                // screenshotBuffer1.png, and so on.
                string tempFilePath = Environment.GetEnvironmentVariable("TEMP") + "/screenshotBuffer" + tempFileCount + ".png";
                ++tempFileCount;

                UnityEngine.ScreenCapture.CaptureScreenshot(tempFilePath);

                WWW www = new WWW("file://" + tempFilePath.Replace(Path.DirectorySeparatorChar.ToString(), "/"));
                Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);

                // Spins until the load finishes, blocking the calling thread until then.
                while (!www.isDone) { }
                www.LoadImageIntoTexture(tex);

                // The temp file is deleted once its pixels are in the texture.
                File.Delete(tempFilePath);
                tex.Apply();

                return tex;
            }
            else if (method == CaptureMethod.ReadPixels_Synch)
            {
                Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);

                tex.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
                tex.Apply();

                return tex;
            }
            else if (method == CaptureMethod.RenderToTex_Synch)
            {
                RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 24);
                Texture2D screenShot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);

                foreach (Camera cam in Camera.allCameras)
                {
                    cam.targetTexture = rt;
                    cam.Render();
                    cam.targetTexture = null;
                }
                RenderTexture.active = rt;
                screenShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
                Camera.main.targetTexture = null;
                RenderTexture.active = null;

                Destroy(rt);
                screenShot.Apply();

                return screenShot;
            }

            // Methods without a synchronous path here, such as the asynchronous ones, return null.
            return null;
        }

        /// <summary>
        /// Crops the screen to the largest centred area with the given width-to-height aspect.
        /// Example: 1920x1080 with 4/3 gives width (int)(1080 * 1.333) = 1440 and x = (1920 - 1440)
        /// / 2 = 240. 1080x1920 with 0.75 gives height 1440 and y = 240. An equal aspect keeps the
        /// full screen.
        /// </summary>
        public Texture2D GetPartialScreenshot(CaptureMethod method, float _aspectRatio, Camera[] _targetCams = null)
        {
            float screenAspect = (float)Screen.width / (float)Screen.height;
            Rect areaToCapture = new Rect(0, 0, Screen.width, Screen.height);

            if (screenAspect > _aspectRatio)
            {
                int correctedWidth = (int)(Screen.height * _aspectRatio);
                // An odd leftover margin is made even by shrinking the crop by one pixel, so both
                // margins are equal. Width 1921 with a 1440 crop leaves 481, so the crop becomes
                // 1439 and x becomes 241.
                if ((Screen.width - correctedWidth) % 2 == 1) --correctedWidth;
                areaToCapture.x = (Screen.width - correctedWidth) / 2;
                areaToCapture.width = correctedWidth;
            }
            else if (screenAspect < _aspectRatio)
            {
                int correctedHeight = (int)(Screen.width / _aspectRatio);
                if ((Screen.height - correctedHeight) % 2 == 1) --correctedHeight;
                areaToCapture.y = (Screen.height - correctedHeight) / 2;
                areaToCapture.height = correctedHeight;
            }

            if (method == CaptureMethod.ReadPixels_Synch)
            {
                // Reads the cropped area straight from the current frame into a texture of the
                // crop size.
                Texture2D tex = new Texture2D((int)areaToCapture.width, (int)areaToCapture.height, TextureFormat.RGB24, false);

                tex.ReadPixels(areaToCapture, 0, 0);
                tex.Apply();

                return tex;
            }
            else if (method == CaptureMethod.RenderToTex_Synch)
            {
                RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 24);
                Texture2D screenShot = new Texture2D((int)areaToCapture.width, (int)areaToCapture.height, TextureFormat.RGB24, false);
                // Renders only the given cameras when supplied, otherwise every camera in
                // Camera.allCameras. The target is screen-sized so the crop coordinates line up.
                if (_targetCams != null)
                {
                    foreach (Camera cam in _targetCams)
                    {
                        cam.targetTexture = rt;
                        cam.Render();
                        cam.targetTexture = null;
                    }
                }
                else
                {
                    foreach (Camera cam in Camera.allCameras)
                    {
                        cam.targetTexture = rt;
                        cam.Render();
                        cam.targetTexture = null;
                    }
                }

                int width = (int)areaToCapture.width;
                int height = (int)areaToCapture.height;

                Texture2D texture = new Texture2D(width, height, TextureFormat.RGB24, false);
                RenderTexture.active = rt;
                // Reads the crop rect from rt and writes it at the texture's origin.
                texture.ReadPixels(areaToCapture, 0, 0);
                RenderTexture.active = null;
                texture.Apply();

                return texture;

            }

            return null;
        }

        /// <summary>
        /// Captures an explicit screen-space rect, which must fit inside Screen.width by
        /// Screen.height because that is the size of the render texture it is read from.
        /// ShareManager passes its capture camera here.
        /// </summary>
        public Texture2D GetPartialScreenshot(CaptureMethod method, Rect _areaToCapture, Camera _targetCams = null)
        {


            float screenAspect = (float)Screen.width / (float)Screen.height;
            if (method == CaptureMethod.ReadPixels_Synch)
            {
                Texture2D tex = new Texture2D((int)_areaToCapture.width, (int)_areaToCapture.height, TextureFormat.RGB24, false);

                tex.ReadPixels(_areaToCapture, 0, 0);
                tex.Apply();

                return tex;
            }
            else if (method == CaptureMethod.RenderToTex_Synch)
            {
                RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 24);
                Texture2D screenShot = new Texture2D((int)_areaToCapture.width, (int)_areaToCapture.height, TextureFormat.RGB24, false);
                if (_targetCams != null)
                {
                    Debug.Log("not null");
                    int iTempCnt = 0;
                    iTempCnt++;
                    // Only the single given camera renders, so its culling mask alone decides what
                    // appears in the shot.
                    _targetCams.targetTexture = rt;
                    _targetCams.Render();
                    _targetCams.targetTexture = null;
                    Debug.Log("iTempCnt:" + iTempCnt);
                }
                else
                {
                    Debug.Log("null");
                    int iTempCnt = 0;
                    iTempCnt++;
                    // Without a camera, Camera.main is rendered instead.
                    Camera cam = Camera.main;
                    cam.targetTexture = rt;
                    cam.Render();
                    cam.targetTexture = null;
                    Debug.Log("iTempCnt:" + iTempCnt);
                }
                RenderTexture.active = rt;
                screenShot.ReadPixels(_areaToCapture, 0, 0);
                RenderTexture.active = null;

                Destroy(rt);
                // Apply uploads the read pixels so the texture can be drawn.
                screenShot.Apply();

                return screenShot;
            }

            return null;
        }

        /// <summary>
        /// Static, so the counter is shared by all instances. It is only ever incremented, which
        /// keeps temp file names distinct while the app runs.
        /// </summary>
        static int tempFileCount = 0;
    }
}
