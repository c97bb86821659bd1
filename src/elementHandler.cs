using System.Collections;
using UnityEngine;

/// <summary>
/// A radar blip that removes itself after its time.
/// </summary>
public class elementHandler : MonoBehaviour
{
    public void Init(float seconds)
    {
        StartCoroutine(coroDestroy(seconds));
    }

    IEnumerator coroDestroy(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        Destroy(gameObject);
    }
}
