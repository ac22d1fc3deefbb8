/*
 * Keeps this object alive across scene loads and targets 60 frames per second.
 */
using UnityEngine;
namespace ELNOVO.util
{
    public class Dontdestroy : MonoBehaviour
    {
       
        void Awake()
        {
           
            DontDestroyOnLoad(this.gameObject);
            Application.targetFrameRate = 60;
          

        }
    }
}
