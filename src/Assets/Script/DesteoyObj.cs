/*
 * Exposes a public method that destroys the GameObject this component is attached to.
 */
using UnityEngine;

public class DesteoyObj : MonoBehaviour
{
    public void DestroyObjeckt()
    {
        Destroy(gameObject);
    }
}
