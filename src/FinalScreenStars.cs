/*
 * Reveals the first count result stars one by one after a one-second wait, giving each its own
 * sound, scale-in tween and particle emission.
 */
using System.Collections;
using UnityEngine;

public class FinalScreenStars : MonoBehaviour
{
    public static FinalScreenStars instance;

    public GameObject[] starImages;

    public ParticleEmitter[] starParticles;

    private void Awake()
    {
        instance = this;
    }

    internal IEnumerator AnimateStars(int count)
    {
        yield return new WaitForSeconds(1f);

        // count must not exceed the lengths of the star image, particle and sound arrays, and
        // stars appear 0.6 seconds apart.
        for (int i = 0; i < count; i++)
        {
            SoundFxManager.instance.starFillingSounds[i].Play();
            starImages[i].SetActive(true);
            iTween.ScaleFrom(starImages[i], Vector3.zero, 0.4f);
            starParticles[i].emit = true;

            yield return new WaitForSeconds(0.6f);
        }
    }
}
