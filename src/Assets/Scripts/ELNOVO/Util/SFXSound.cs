using System.Collections;
using UnityEngine;

namespace ELNOVO.util
{
    /// <summary>
    /// 효과음 사용 관리 클래스.
    /// 음원은 한번에 한개만 플레이하는 제약 조건을 가짐.
    /// </summary>
    public class SFXSound : MonoBehaviour
    {
        AudioSource sfxSource;
        bool isPlay = false;
        public void Play()
        {
            StartCoroutine(StartCheck());

        }

        public void Stop()
        {
            sfxSource.Stop(); //음원 재생 정지.

            Destroy(this.gameObject); //게임 오브젝트 해제
        }


        IEnumerator StartCheck()
        {
            // Waits one frame before arming the end check, so the AudioSource has a frame to start
            // playing.
            yield return null;
            isPlay = true;
            sfxSource = GetComponent<AudioSource>(); //음원 재생 컴포넌트 지정.
        }

        void Update()
        {
            // isPlay keeps the unassigned source from being read until StartCheck runs.
            if (isPlay && !sfxSource.isPlaying) //음원 재생 종료시 지우기.
            {
                Destroy(this.gameObject); //게임 오브젝트 해제
            }
        }
    }
}
