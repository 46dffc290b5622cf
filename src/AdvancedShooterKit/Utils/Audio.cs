/*
 * Plays a clip at a world position on a temporary, fully 3D AudioSource object, which is destroyed
 * once the clip's length has elapsed.
 */
using UnityEngine;

namespace AdvancedShooterKit.Utils
{
    internal static class Audio
    {
        internal static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            GameObject go = new GameObject("OneShotSound");
            go.transform.position = position;
            AudioSource aSource = (AudioSource)go.AddComponent(typeof(AudioSource));
            aSource.playOnAwake = false;
            // A spatial blend of 1 makes the sound fully positional.
            aSource.spatialBlend = 1.0f;
            aSource.minDistance = 5.15f;
            aSource.PlayOneShot(clip);
            Object.Destroy(go, clip.length);
        }
    }
}
