/*
 * While active in the hierarchy, this component rotates its GameObject by SpinValues Euler degrees
 * each frame, so the spin speed follows the frame rate.
 */
using UnityEngine;

public class Spinner : MonoBehaviour
{
    public Vector3 SpinValues = new Vector3(0, 3, 3);

    private void Start()
    {
    }

    private void Update()
    {
        if (this.gameObject.activeInHierarchy)
        {
            this.gameObject.transform.Rotate(SpinValues);
        }
    }
}
