/*
 * Deactivates its object time seconds after every enable. CancelInvoke first drops any pending
 * call, so re-enabling restarts the countdown.
 */
using UnityEngine;

public class AutoDisable : MonoBehaviour
{
    public float time;
    private void OnEnable()
    {
        CancelInvoke();
        Invoke("disable", time);
    }

    private void Update()
    {

    }

    private void disable()
    {
        gameObject.SetActive(false);
    }
}
