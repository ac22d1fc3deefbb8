namespace ELNOVO.util
{
    /// <summary>
    /// 화면 캡처 방식. (ScreenCapture 참고)
    /// </summary>
    public enum CaptureMethod
    {
        /// <summary>
        /// Asynch values capture in a coroutine at end of frame. Synch values finish inside the
        /// call.
        /// </summary>
        AppCapture_Asynch,
        AppCapture_Synch,
        ReadPixels_Asynch,
        ReadPixels_Synch,
        RenderToTex_Asynch,
        RenderToTex_Synch
    }
}
