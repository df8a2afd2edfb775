/*
 * Plays jump, sand-fall and mud clips as one-shots on one shared AudioSource set in the inspector.
 */
using UnityEngine;

public class activateSounds : MonoBehaviour
{
    public AudioSource audio;
    public AudioClip jumpSound;
    public AudioClip fallSand;
    public AudioClip mudSound;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void JumpSound()
    {
        audio.PlayOneShot(jumpSound);
    }

    public void FallSound()
    {
        audio.PlayOneShot(fallSand);
    }

    public void MudSound()
    {
        audio.PlayOneShot(mudSound);
    }

    public void MudSoundStop()
    {
        // Stop halts every one-shot on this source, not only the mud clip.
        audio.Stop();
    }

    void Update()
    {

    }
}
