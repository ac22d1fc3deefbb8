/*
 * Plays background music through one AudioSource and sound effects through a fresh prefab instance
 * per call, both loaded from Resources and parented under this object. On/off flags live in GLOBAL
 * and map to volume 1 or 0. Turning music off blocks new PlayBGM calls, and turning effects off
 * blocks PlaySFX and mutes tracked effects. Every effect instance is appended to sfxObjects, and a
 * coroutine started in Awake sweeps that list once a second to destroy finished ones.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using ELNOVO.Global;

namespace ELNOVO.Manager
{
	public class SoundMgr : MonoBehaviour
	{
		public static SoundMgr Inst = null;

		public AudioSource bgmAudio = null;
		public GameObject bgmObject;
		public AudioSource sfxAudio = null;
		public GameObject sfxObject;

		// Values for each Audio Source
		private float bgmVolume = 1.0f;
		private float sfxVolume = 1.0f;
	    public LinkedList<GameObject> sfxObjects;

		// Resources path
	    private readonly string bgmPath = "Sound/BGM/";
	    private readonly string bgmObjPath = "Sound/BGM/BGM_Object";
	    private readonly string sfxPath = "Sound/SFX/";
	    private readonly string sfxObjPath = "Sound/SFX/SFX_Object";

		private string bgName;
		
		void Awake()
		{
			Inst = this;
            // The list must exist before the sweep starts, because StartCoroutine runs the body up
            // to its first yield immediately.
            sfxObjects = new LinkedList<GameObject>();
            StartCoroutine( checkForFinishedSFX() );
		}
		
		// Start Intro BGM 
		public void Init()
		{
			Debug.Log("Sound Manager Init()");

			SetBGM_ON(GLOBAL.bBGM);
			SetSFX_ON(GLOBAL.bSFX);
		}

        private System.Collections.IEnumerator checkForFinishedSFX()
        {
            while( true )
            {
                if (sfxObjects.First != null)
                {
                    LinkedListNode<GameObject> currentNode;
                    // The next node is read before any removal, so unlinking the current node does
                    // not cut the walk short.
                    LinkedListNode<GameObject> nextNode = sfxObjects.First;
                    while (nextNode != null)
                    {
                        currentNode = nextNode;
                        var currentAudioSource = currentNode.Value.GetComponent<AudioSource>();
                        nextNode = currentNode.Next;

                        // Current AudioSource has been destroyed or finished playing.
                        if( currentAudioSource == null )
                        {
                            Destroy( currentNode.Value );
                            sfxObjects.Remove( currentNode );
                        }
                        else if (currentAudioSource.clip != null && currentAudioSource.isPlaying == false)
                        {
                            Destroy(currentNode.Value);
                            sfxObjects.Remove(currentNode);
                        }

                    }
                }

                // Because the sweep runs once a second, a finished effect object can linger for up
                // to about a second.
                yield return new WaitForSeconds(1.0f);
            }
        }

		public void SetBGM_ON(bool _isOn) // 배경음 ON/OFF
		{
			GLOBAL.bBGM = _isOn;
			// Volume is binary: true gives 1.0 and false gives 0.0, and a BGM source that does not
			// exist yet picks the value up later in PlayBGM.
			bgmVolume = GLOBAL.bBGM ? 1.0f : 0.0f;
			if(null != bgmAudio)
			{
				bgmAudio.volume = bgmVolume;
			}
		}
		
		public void SetSFX_ON(bool _isOn) // SFX ON/OFF
		{
			GLOBAL.bSFX = _isOn;
			sfxVolume = GLOBAL.bSFX ? 1.0f : 0.0f;
		 
            // Only effects still tracked are updated; new ones take sfxVolume when PlaySFX creates
            // them.
            for (LinkedListNode<GameObject> nextNode = sfxObjects.First; nextNode != null; nextNode = nextNode.Next )
            {
                var acource = nextNode.Value.GetComponent<AudioSource>();
                if (acource != null)
                {
                    acource.volume = sfxVolume;
                }
            }
		}




        public void PlayBGM(string _name, bool _bChange = false)
        {
            if ( _name.Length < 1 )
            {
                return;
            }

            if ( !GLOBAL.bBGM )
            {
                return;
            }

            if ( null == bgmAudio )
            {
                bgmObject = Instantiate(Resources.Load(bgmObjPath)) as GameObject;
                bgmAudio = bgmObject.GetComponent<AudioSource>();
            }
            else
            {
                // An existing track keeps playing unless _bChange is set, so repeated calls with
                // the same or another name are ignored.
                if ( bgmAudio.isPlaying && !_bChange )
                {
                    return;
                }
            }
            
            // The name 12345 reuses the previous bgName, so PlayBGM("Title") followed by
            // PlayBGM("12345", true) restarts Sound/BGM/Title.
            if ( !_name.Equals( "12345" ) )
            {
                bgName = _name;
            } 

            AudioClip bgClip = Resources.Load(bgmPath + bgName) as AudioClip;
            bgmAudio.volume = bgmVolume;
            bgmAudio.clip = bgClip;
            bgmAudio.loop = true;
            bgmAudio.Play();

            bgmObject.transform.parent = gameObject.transform;
        }
        public void StopBGM()
        {
            if ( null != bgmAudio )
            {
                bgmAudio.Stop();
                // Once the destroy takes effect, bgmAudio compares equal to null under Unity's
                // object equality, so the next PlayBGM builds a new music object.
                Destroy( bgmObject );
            }
        }


		public void PlaySFX(string _name)
		{
            if ( _name.Length < 1 )
            {
                return;
            }

            if ( !GLOBAL.bSFX )
            {
                return;
            }

				GameObject SFX_Object = Instantiate(Resources.Load(sfxObjPath)) as GameObject;
				AudioSource sfxSource = SFX_Object.GetComponent<AudioSource>();

				// Load from Resources
				AudioClip sfxClip = Resources.Load(sfxPath + _name) as AudioClip;

				sfxSource.volume = sfxVolume;
				sfxSource.clip = sfxClip;
				sfxSource.loop = false;
				sfxSource.PlayOneShot(sfxSource.clip);
				
				 SFX_Object.transform.parent = gameObject.transform;

            sfxObjects.AddLast( SFX_Object );

        }
	}
			
	
}
