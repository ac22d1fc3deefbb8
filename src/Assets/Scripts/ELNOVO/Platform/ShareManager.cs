/*
 * Builds a share poster from the current job's image and localized texts, captures part of the
 * screen through a dedicated camera into GLOBAL.ScreenShot, and hands it as a PNG to the Android
 * activity for sharing. A share call with type 0 records the target in iType and starts a
 * coroutine that waits 0.1 s, captures via makePostImage, then calls ShareSC. Any other type
 * shares the texture already stored. makePostImage0 captures the Capture2 layer over a wider area
 * without sharing. Capturing goes through ScreenCapture.Inst, so that component must have awakened
 * first.
 */
using System.Collections;
using System.Collections.Generic;
using ELNOVO.Global;
using ELNOVO.util;
using UnityEngine;
using UnityEngine.UI;

namespace ELNOVO.Platform
{
	public class ShareManager : MonoBehaviour
	{
        /// <summary>
        /// Gives static access to the instance assigned in Awake.
        /// </summary>
        public static ShareManager Inst;

        /// <summary>
        /// Layout resolution the capture sizes are tuned for. The screen's ratio to it scales
        /// _baseCaptureExtent; for example, a 1080-wide screen gives 1080 / 750 = 1.44.
        /// </summary>
        public float referenceWidth = 750f;

        public float referenceHeight = 1136f;

        /// <summary>
        /// Half-width and half-height of the capture area at the reference resolution.
        /// makePostImage doubles both, while makePostImage2 triples the width.
        /// </summary>
        private Vector2 _baseCaptureExtent = new Vector2(250, 350);

        /// <summary>
        /// Camera rendered for the capture. Its culling mask is switched to the Capture or Capture2
        /// layer before each shot, so only that layer appears in the image.
        /// </summary>
        public Camera captureTargetCamera;

        public GameObject gImgParent;

        public Text tJobName;

        public Text tJobDescription;

        /// <summary>
        /// Job image instance currently under gImgParent, kept so the next poster can destroy it
        /// first.
        /// </summary>
        GameObject gJobImg;
        public GameObject gJobImg2;

        public GameObject[] gTitle;
        /// <summary>
        /// Last captured poster, the same texture that is stored in GLOBAL.ScreenShot.
        /// </summary>
        public Texture2D _tex;
        /// <summary>
        /// Share target set by the share methods (0, 1 or 2). It is passed to the Android Share
        /// call and picks the analytics event.
        /// </summary>
        int iType = 0;
        int iShareType = 0;
        void Awake()
        {
            Inst = this;
        }


        void Start()
        {
        }
        /// <summary>
        /// Waits 0.1 s after the share request, then builds and captures the poster before sharing.
        /// The capture must finish before ShareSC encodes GLOBAL.ScreenShot.
        /// </summary>
        IEnumerator delay()
        {

            yield return new WaitForSeconds(0.1f);
            makePostImage();
            ShareSC();
        }



    
        /// <summary>
        /// Encodes GLOBAL.ScreenShot as a PNG into share.png under the persistent data path,
        /// overwriting any earlier file. It then calls the current Android activity's Share method
        /// with that path and iType. The UnityPlayer lookup only works in an Android player.
        /// Afterwards, analytics reports iType 0 and 1 with their own events and anything else as a
        /// native share.
        /// </summary>
        void ShareSC()
        {
            string sPath = System.IO.Path.Combine(Application.persistentDataPath, "share.png");
            System.IO.File.WriteAllBytes(sPath, GLOBAL.ScreenShot.EncodeToPNG());

            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("Share", new object[] { sPath, iType });

            if (iType == 0)
                Analytics.Inst.onShareToFacebook();
            else if (iType == 1)
                Analytics.Inst.onShareToTwitter();
            else
                Analytics.Inst.onShareToNative();
        }
       

        /// <summary>
        /// With 0, the poster is rebuilt and captured before sharing. Any other value shares the
        /// texture already in GLOBAL.ScreenShot, such as one made by makePostImage0.
        /// </summary>
        public void shareToFacebook(int _iShareType = 0)
        {
            iType = 0;
            if (_iShareType == 0)
                makePostImage1(_iShareType);
            else
                ShareSC();
        }

        public void shareToTwitter(int _iShareType = 0)
        {
            iType = 1;
            if (_iShareType == 0)
                makePostImage1(_iShareType);
            else
                ShareSC();
        }

        /// <summary>
        /// Same flow as the other share methods with iType 2, which ShareSC reports as a native
        /// share.
        /// </summary>
        public void shareGeneric(int _iShareType = 0)
        {
                
            iType = 2;
            if (_iShareType == 0)
                makePostImage1(_iShareType);
            else
                ShareSC();
        }

        /// <summary>
        /// Stores the share type and defers the capture to the delay coroutine, so the shot is
        /// taken at least 0.1 s later rather than in the calling frame.
        /// </summary>
        void makePostImage1(int _iShareType)
        {
            iShareType = _iShareType;
            StartCoroutine(delay());

        }
        /// <summary>
        /// Starts the alternative capture path: clears the stored shot, switches the camera to the
        /// Capture2 layer and captures after 0.3 s. It does not share.
        /// </summary>
        public void makePostImage0()
        {
            StartCoroutine(delay2());
        }
        IEnumerator delay2()
        {
            // Cleared first, so the previous poster is gone until the new capture is stored.
            GLOBAL.ScreenShot = null;
            captureTargetCamera.cullingMask = LayerMask.GetMask("Capture2");
            yield return new WaitForSeconds(0.3f);
            makePostImage2();
        }

        /// <summary>
        /// Captures an area three half-extents wide and two tall, centred at 70% (slideshow) or 60%
        /// of screen height. On 1080x1920: wRatio 1.44, hRatio ≈1.690, extent ≈(360, 591.5), centre
        /// (540, 1152). The rect is then x 0, y ≈560.5, 1080 wide and ≈1183 tall.
        /// </summary>
        public void makePostImage2()
        {
            float wRatio = Screen.width / referenceWidth;
            float hRatio = Screen.height / referenceHeight;
            float moveRatio = hRatio;
            // The 0.42 height is overwritten by the branch below.
            Vector2 captureCenter = new Vector2(Screen.width / 2.0f, Screen.height * 0.42f);
            // Width scales by the smaller ratio so the area fits both axes, while height follows
            // the height ratio alone.
            Vector2 captureExtent = new Vector2(_baseCaptureExtent.x * Mathf.Min(wRatio, hRatio), _baseCaptureExtent.y * moveRatio);

            if (GLOBAL.bSlideShow)
                captureCenter.y = Screen.height * 0.7f;
            else
                captureCenter.y = Screen.height * 0.6f;

            
            Rect posterArea = new Rect(captureCenter.x - captureExtent.x * 3.0f / 2.0f, captureCenter.y - captureExtent.y, captureExtent.x * 3.0f, captureExtent.y * 2.0f);
            
            Debug.Log("makePostImage:" + posterArea);
            GLOBAL.ScreenShot = util.ScreenCapture.Inst.GetPartialScreenshot(CaptureMethod.RenderToTex_Synch, posterArea, captureTargetCamera);
            _tex = GLOBAL.ScreenShot;

        }
        /// <summary>
        /// Builds and captures the share poster. It loads the current job's image, fills the title
        /// and description texts for the locale, then captures a rect twice the extent centred at
        /// 42% of screen height, with the camera limited to the Capture layer. On 1080x1920 that
        /// rect is x 180, y ≈214.9, 720 by ≈1183.
        /// </summary>
        public void makePostImage()
        {
            float wRatio = Screen.width / referenceWidth;
            float hRatio = Screen.height / referenceHeight;
            float moveRatio = hRatio;
            Vector2 captureCenter = new Vector2(Screen.width / 2.0f, Screen.height * 0.42f);
            Vector2 captureExtent = new Vector2(_baseCaptureExtent.x * Mathf.Min(wRatio, hRatio), _baseCaptureExtent.y * moveRatio);

            captureTargetCamera.cullingMask = LayerMask.GetMask("Capture");

            // Destroys the previous job image so repeated shares don't stack several images under
            // gImgParent.
            if (gJobImg != null) { Destroy(gJobImg); gJobImg = null; }
            // The job enum value indexes every name and description table below, so each table
            // needs one entry per job.
            gJobImg = util.Utils.LoadPrefabJobImg(gImgParent, (int)GLOBAL.MyJob);

           
            // Each locale enables one title object: index 0 for Korean, 1 for Japanese and 2 for
            // every other locale. Any locale not listed falls through to the _CH tables.
            if (GLOBAL.sLocale.Equals("Korean"))
            {
                gTitle[0].SetActive(true);
                tJobName.text = DEFINE.JOB_NAME[(int)GLOBAL.MyJob];
                tJobDescription.text = DEFINE.JOB_DISCRIPTION[(int)GLOBAL.MyJob];
            }
            else if (GLOBAL.sLocale.Equals("Russian"))
            {
                gTitle[2].SetActive(true);
                tJobName.text = DEFINE.JOB_NAME_RU[(int)GLOBAL.MyJob];
                tJobDescription.text = DEFINE.JOB_DISCRIPTION_RU[(int)GLOBAL.MyJob];
            }
            else if (GLOBAL.sLocale.Equals("Japanese"))
            {
                gTitle[1].SetActive(true);
                // Japanese switches both texts to a font loaded from Resources. The other branches
                // leave the font as it is.
                tJobName.font = Resources.Load<Font>("Font/Japaness");
                tJobDescription.font = Resources.Load<Font>("Font/Japaness");
                tJobName.text = DEFINE.JOB_NAME_JP[(int)GLOBAL.MyJob];
                tJobDescription.text = DEFINE.JOB_DISCRIPTION_JP[(int)GLOBAL.MyJob];
            }
            else if (GLOBAL.sLocale.Equals("German"))
            {
                gTitle[2].SetActive(true);
                tJobName.text = DEFINE.JOB_NAME_DE[(int)GLOBAL.MyJob];
                tJobDescription.text = DEFINE.JOB_DISCRIPTION_DE[(int)GLOBAL.MyJob];
            }
            else if (GLOBAL.sLocale.Equals("Portuguese"))
            {
                gTitle[2].SetActive(true);
                tJobName.text = DEFINE.JOB_NAME_PT[(int)GLOBAL.MyJob];
                tJobDescription.text = DEFINE.JOB_DISCRIPTION_PT[(int)GLOBAL.MyJob];
            }
            else if (GLOBAL.sLocale.Equals("Spanish"))
            {
                gTitle[2].SetActive(true);
                tJobName.text = DEFINE.JOB_NAME_ES[(int)GLOBAL.MyJob];
                tJobDescription.text = DEFINE.JOB_DISCRIPTION_ES[(int)GLOBAL.MyJob];
            }
            else if (GLOBAL.sLocale.Equals("English"))
            {
                gTitle[2].SetActive(true);
                tJobName.text = DEFINE.JOB_NAME_EN[(int)GLOBAL.MyJob];
                tJobDescription.text = DEFINE.JOB_DISCRIPTION_EN[(int)GLOBAL.MyJob];
            }
            else
            {
                gTitle[2].SetActive(true);
                tJobName.text = DEFINE.JOB_NAME_CH[(int)GLOBAL.MyJob];
                tJobDescription.text = DEFINE.JOB_DISCRIPTION_CH[(int)GLOBAL.MyJob];
            
            }

            // Centred rect of twice the extent. Rect takes its corner first, so x and y subtract
            // one extent from the centre.
            Rect posterArea = new Rect(captureCenter.x - captureExtent.x, captureCenter.y - captureExtent.y, captureExtent.x * 2.0f, captureExtent.y * 2.0f);
            
            Debug.Log("makePostImage:" + posterArea);
            // The rect goes to the Rect overload, which renders only captureTargetCamera into a
            // screen-sized render texture and reads the rect back.
            GLOBAL.ScreenShot = util.ScreenCapture.Inst.GetPartialScreenshot(CaptureMethod.RenderToTex_Synch, posterArea, captureTargetCamera);
            _tex = GLOBAL.ScreenShot;
        }
			
	}

}
